using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform player;
    public float camSpeed = 10f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = (Vector2)transform.position + (Vector2)(player.position - transform.position).normalized*camSpeed;
    }
}
