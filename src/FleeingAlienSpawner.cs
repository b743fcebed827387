/*
 * Spawner for fleeing aliens: it supplies their factory and reads the per-wave count from the
 * alien service.
 */
using UnityEngine;
using Zenject;

public class FleeingAlienSpawner : AlienSpawner<FleeingAlien>
{
    [Inject]
    public void InitFactory(FleeingAlien.Factory alienFactory)
    {
        _alienFactory = alienFactory;
    }

    protected override int GetCountAliens() => _alienService.CountFleeingAlienInWave;
}
