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
        // MoveTowards never overshoots, so the camera closes at most camSpeed units per second on
        // XY.
        Vector2 step = Vector2.MoveTowards(transform.position, player.position, camSpeed*Time.deltaTime);
        // Keep the camera's own z so it stays in front of the sprites.
        transform.position = new Vector3(step.x, step.y, transform.position.z);
    }
}
