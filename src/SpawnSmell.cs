/*
 * Instantiates the stench prefab at each trail point at z 11, first writing the point's z into the
 * prefab's sprite alpha so each copy takes it.
 */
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
            
            stench.GetComponent<SpriteRenderer>().color = new Color(defaultColor.r, defaultColor.g, defaultColor.b, smell.z);
            Instantiate(stench, new Vector3(smell.x, smell.y, 11), Quaternion.identity);
        }
    }
}
