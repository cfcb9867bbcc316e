/*
 * Spawns a set number of copies of a source object, either at the source's position or at random
 * points in a box, and rebuilds the whole set whenever the count changes at runtime. Start creates
 * the list and the first batch. Update compares the count with the last one seen and, if they
 * differ, destroys every clone and spawns a new batch.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameObjectSpawnManager : MonoBehaviour
{
    
    public int objectCount = 10;
    
    public bool spawnAtSourcePoint = true;
    
    public GameObject sourceObject;
    
    public List<GameObject> objects;
    
    public bool respawnOnObjectCountChange = true;
    
    public bool shouldParentToSourceParent = true;
    
    /// <summary>
    /// Count at the last spawn, compared each frame with objectCount to detect a change.
    /// </summary>
    private int lastObjectCount;
    
    public Vector3 spawnBoundsMin;
    public Vector3 spawnBoundsMax;

    void Start ()
    {
        objects = new List<GameObject>();
        lastObjectCount = objectCount;
        
        SpawnObjects();
    }
        
    void Update ()
    {
        if (respawnOnObjectCountChange && lastObjectCount != objectCount)
        {
            lastObjectCount = objectCount;
            DestroyObjects();
            SpawnObjects();
        }
    }

    public void DestroyObjects()
    {
        for (int i = 0; i < objects.Count; i++)
        {
            // DestroyImmediate removes each clone at once rather than at frame end, so the respawn
            // in the same Update does not overlap the old set.
            DestroyImmediate(objects[i]);
        }
        
        objects.Clear();
        
        objects = new List<GameObject>();
    }
    
    public void SpawnObjects()
    {
        for (int i = 0; i < objectCount; i++)
        {
            Vector3 spawnPos;
            if (spawnAtSourcePoint)
            {
                spawnPos = sourceObject.transform.position;
            }
            else
            {
                spawnPos = GetRandomSpawnPos();
            }
            
            // The source itself is never moved or tracked, only its clones are, and a count of
            // zero or less spawns none.
            GameObject go = Instantiate(sourceObject, spawnPos, Quaternion.identity) as GameObject;
            if (shouldParentToSourceParent)
            {
                go.transform.parent = sourceObject.transform.parent;
            }

            objects.Add(go);
        }
    }
    
    private Vector3 GetRandomSpawnPos()
    {
        // Each axis is drawn separately between its min and max bound, so positions fill an
        // axis-aligned box.
        return new Vector3(UnityEngine.Random.Range(spawnBoundsMin.x, spawnBoundsMax.x), UnityEngine.Random.Range(spawnBoundsMin.y, spawnBoundsMax.y), UnityEngine.Random.Range(spawnBoundsMin.z, spawnBoundsMax.z));
    }
}
