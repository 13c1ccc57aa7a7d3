/*
 * Spawns one of two prefabs where the player digs: a Space press caught in Update is passed to the
 * physics step by FixedUpdate, and OnTriggerStay2D then spawns on a collider tagged "found" and
 * disables that collider.
 */
using UnityEngine;

public class Digging : MonoBehaviour
{
    public GameObject human1;
    public GameObject human2;
    private bool digPressed;
    private bool digNow;

    void Update()
    {
        // The |= keeps a press from any frame until the next FixedUpdate clears it.
        digPressed |= Input.GetKeyDown(KeyCode.Space);
    }

    void FixedUpdate()
    {
        digNow = digPressed;
        digPressed = false;
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        Debug.Log("hit " + other);
        if (other.gameObject.CompareTag("found"))
        {
            if (digNow)
            {
                GameObject toSpawn = null;
                // Integer arguments give 0 to 9, so 0 to 5 picks human2 and 6 to 9 picks human1.
                float rand = Random.Range(0, 10);
                Debug.Log(rand);
                if (rand <= 5)
                {
                    toSpawn = human2;
                }
                else if (rand >= 6)
                {
                    toSpawn = human1;
                }

                Instantiate(toSpawn, other.transform.position, Quaternion.identity);
                other.enabled = false;
                Debug.Log("found");
            }
        }
    }
}
