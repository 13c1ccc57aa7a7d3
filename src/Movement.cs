/*
 * Drives the player each frame from the Horizontal and Vertical axes: it moves the Rigidbody2D,
 * turns it to face the pressed direction, keeps the paws Transform in front of it and runs the
 * walk animation only while there is input.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    public float speed;
    public Transform paws;
    private float movementX;
    private float movementY;
    private Animator animation;
    private Rigidbody2D rigid;
    // Start is called before the first frame update
    void Start()
    {
        rigid = GetComponent<Rigidbody2D>();
        animation = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        float Hinput = Input.GetAxis("Horizontal");
        float Vinput = Input.GetAxis("Vertical");

        movementX = Hinput * speed * Time.deltaTime;
        movementY = Vinput * speed * Time.deltaTime; 

        Vector2 movement = new Vector2(movementX, movementY); 
        rigid.MovePosition((Vector2)transform.position + movement);

        if (Hinput != 0)
        {
            if (Hinput < 0)
            { rigid.MoveRotation(Quaternion.Euler(0,0,90)); }
            
            else if (Hinput > 0)
            { rigid.MoveRotation(Quaternion.Euler(0, 0, -90)); }
        }
        
        // The vertical turn is requested after the horizontal one, so with diagonal input it is
        // the last rotation asked for.
        if (Vinput != 0)
        {
            if (Vinput > 0)
            { rigid.MoveRotation(Quaternion.Euler(0, 0, 0)); }

            else if (Vinput < 0)
            { rigid.MoveRotation(Quaternion.Euler(0,0,180)); }
        }

        PawsPosition(movement);

        if (Hinput != 0 || Vinput != 0)
        {
            animation.enabled = true;
            animation.Play("Doggyanim");
        }
        else
        {
            animation.enabled = false;
        }
    }

    private void PawsPosition(Vector2 movement)
    {
        // The paws go half a unit along the body's local up: at a 90 degree turn, up (0,1) becomes
        // (-1,0), so the paws sit 0.5 to the left of the body.
        paws.position =  transform.rotation *Vector3.up/2 + transform.position; 
        paws.rotation = transform.rotation; 
    }
}
