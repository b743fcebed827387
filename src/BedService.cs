/*
 * Keeps the registered beds and returns a random one; with none registered, the lookup throws.
 */
using System.Collections.Generic;
using UnityEngine;

public class BedService
{
    private readonly List<Bed> _beds = new();

    public void AddBed(Bed bed)
    {
        _beds.Add(bed);
    }

    public Bed GetRandomBed() => _beds[Random.Range(0, _beds.Count)];
}
