/*
 * Stores named resource counts: a name never added reads as zero, and adding or consuming creates
 * its entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResourceManager : MonoBehaviour
{
    private Dictionary<string, int> resources = new Dictionary<string, int>();

    private void Awake()
    {
        ServiceLocator.Instance.Register<ResourceManager>(this);
    }

    public void AddResource(string resourceName, int amount)
    {
        resources[resourceName] = GetResourceAmount(resourceName) + amount;
    }

    public int GetResourceAmount(string resourceName)
    {
        return resources.TryGetValue(resourceName, out int amount) ? amount : 0;
    }

    // Callers check first that the amount can be paid.
    public void ConsumeResource(string resourceName, int amount)
    {
        // The count may go below zero, e.g. consuming 600 of 500 stores -100.
        resources[resourceName] = GetResourceAmount(resourceName) - amount;
    }
}
