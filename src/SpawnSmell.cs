using System.Collections.Generic;
using UnityEngine;

public class SpawnSmell : MonoBehaviour
{
    public GameObject stench;
    public Color defaultColor;
    public void Spawn(List<Vector3> smells)
    {
        foreach (Vector3 smell in smells)
        {
            
            Vector2 pos2D = new Vector2(smell.x, smell.y);
            GameObject thisSmell = stench;
            thisSmell.GetComponent<SpriteRenderer>().color = new Color(defaultColor.r, defaultColor.g, defaultColor.b, smell.z);
            Instantiate(thisSmell, new Vector3(pos2D.x, pos2D.y, 11), Quaternion.identity);
        }
    }
}
