using UnityEngine;

public class VariableSmell : MonoBehaviour
{
    private SpriteRenderer renderer;
    private Transform player;
    // Start is called before the first frame update
    void Start()
    {
        // Needs exactly the Movement object in the scene when this starts.
        player = FindObjectOfType<Movement>().transform;
        renderer = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Cubing makes fade-off steep: 2 units gives alpha 0.125, 3 units about 0.037.
        float distance = Mathf.Pow(Vector2.Distance(transform.position, player.position), 3);
        Color color = renderer.color;
        // Within 1 unit alpha is left at its last value, so it never exceeds 1.
        if (distance >= 1)
        {
            renderer.color = new Color(color.r, color.g, color.b, 1/distance);
        }
    }
}
