/*
 * Spawner for flying aliens: it supplies their factory and reads the per-wave count from the alien
 * service.
 */
using UnityEngine;
using Zenject;

public class FlyingAlienSpawner : AlienSpawner<FlyingAlien>
{
    [Inject]
    public void InitFactory(FlyingAlien.Factory alienFactory)
    {
        _alienFactory = alienFactory;
    }

    protected override int GetCountAliens() => _alienService.CountFlyingAlienInWave;
}
