/*
 * Keeps a tally for each resource type; a type never added reads as zero, so two Adds of 1 give 2.
 */
using System.Collections.Generic;

public class PlayerResources
{
    private readonly Dictionary<ResourceType, int> _resources = new();

    public void Add(ResourceType type, int count)
    {
        _resources[type] = GetCount(type) + count;
    }

    public int GetCount(ResourceType type) => _resources.GetValueOrDefault(type);
}
