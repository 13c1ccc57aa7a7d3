/*
 * Builds a wandering scent trail between two points and hands it to SpawnSmell on the same
 * GameObject. Start picks the endpoints from the debug Transforms or inside the min/max boxes.
 * Generate then walks from pos1 toward pos2 in noisy steps of about scentSpacing. It collects each
 * point in smells with z set to 1, which SpawnSmell uses as alpha.
 */
using System.Collections.Generic;
using UnityEngine;

public class PathGen : MonoBehaviour
{
    public bool positionDebugEnabled;
    public Transform pos1Debug;
    public Transform pos2Debug;

    public float scentSpacing;
    public float goalRadius;
    public float directionUpdateTiming;
    public float deviationUpdateTiming;
    private Vector2 pos1;
    private Vector2 pos2;
    List<Vector3> smells = new List<Vector3>();

    public float maxDynamicNoiseDeviationX;
    public float maxDynamicDirectionDeviationX;
    public float maxDynamicNoiseDeviationY;
    public float maxDynamicDirectionDeviationY;

    public Vector2 pos1Max;
    public Vector2 pos1Min;
    public Vector2 pos2Max;
    public Vector2 pos2Min;
    
    void Start()
    {
        if (positionDebugEnabled)
        {
            pos1 = pos1Debug.position;
            pos2 = pos2Debug.position;
        }
        else
        {
            pos1 = new Vector2(Random.Range(pos1Min.x, pos1Max.x), Random.Range(pos1Min.y, pos1Max.y));
            pos2 = new Vector2(Random.Range(pos2Min.x, pos2Max.x), Random.Range(pos2Min.y, pos2Max.y));
        }
        Generate();
    }

    public void Generate()
    {
        Vector2 progressPosition = pos1;

        Vector2 direction = progressPosition;
        smells.Add(To3D(pos1,1));
        float lifetime = 100000;
        float distanceToGoal = 999 ;
        float progressUntilDirUpdate = 0;
        float progressUntilDeviationUpdate = 0;
        // The walk ends when a step lands within goalRadius of pos2, or after 100000 steps.
        // Because distanceToGoal starts at 999, the first step runs whenever goalRadius is below
        // that.
        while (distanceToGoal > goalRadius && lifetime > 0)
        {

            //periodic Updates
            //Direction update
            lifetime--;
            // For a timing T, the direction is re-aimed on steps 1, 1+T, 1+2T and so on. With T of
            // 3, the counter goes 0, 1, 2, resets at 3, and aims on steps 1, 4 and 7.
            if (progressUntilDirUpdate >= directionUpdateTiming)
            {
                progressUntilDirUpdate = 0;
            }
            if (progressUntilDirUpdate <= 0)
            {
                direction = (pos2 - progressPosition).normalized*scentSpacing;
            }
            progressUntilDirUpdate++;

            //Deviation update
            if (progressUntilDeviationUpdate >= deviationUpdateTiming)
            {
                progressUntilDeviationUpdate = 0;
            }
            if (progressUntilDeviationUpdate <= 0)
            {
                // On a step where both updates fall due, this bend is applied after the re-aim.
                direction = DistortPosition2D(direction, maxDynamicDirectionDeviationX, maxDynamicDirectionDeviationY);
            }
            progressUntilDeviationUpdate++;

            //actual action
            progressPosition += DistortPosition2D(direction,maxDynamicNoiseDeviationX, maxDynamicNoiseDeviationY);
            distanceToGoal = Vector2.Distance(progressPosition, pos2);
            smells.Add(To3D(progressPosition,1));
        }
        if (lifetime <= 0)
        {
            Debug.Log("prosess Timed out ");
        }
        Debug.Log("runs");
        smells.Add(To3D(pos2, 1));
        // Because smells is a field, a further Generate call appends to it and spawns the earlier
        // points again.
        this.GetComponent<SpawnSmell>().Spawn(smells);
    }

    private Vector3 To3D(Vector2 pos2D, float otherAxe)
    {
        
        return new Vector3(pos2D.x, pos2D.y, otherAxe);
    }

    private Vector2 DistortPosition2D(Vector2 position, float maxDynamicDeviationX, float maxDynamicDeviationY)
    {
        // Random.Range with reversed bounds still returns a value between them, giving an offset
        // in [-max, max]; a max of 0 leaves that axis unchanged.
        return new Vector2(position.x + Random.Range(maxDynamicDeviationX, -maxDynamicDeviationX), position.y + Random.Range(maxDynamicDeviationY, -maxDynamicDeviationY));
    }
}
