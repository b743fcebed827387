/*
 * Spawns a wave on every NightStarted: method injection subscribes Spawn, and Spawn takes its
 * count from the subclass and creates each alien through the factory.
 */
using UnityEngine;
using Zenject;

public abstract class AlienSpawner<T> : MonoBehaviour where T : AlienBase
{
    [SerializeField] private Transform[] _spawnPoints;

    [Inject] protected AlienService _alienService;

    protected PlaceholderFactory<T> _alienFactory;

    protected abstract int GetCountAliens();

    [Inject]
    private void Init(DayCycleService dayCycleService)
    {
        dayCycleService.NightStarted += Spawn;
    }

    private void Spawn()
    {
        // Points are reused round-robin, so two aliens on one point both start there, and two
        // aliens on two points take one each; an empty point array fails on the modulo.
        for (int i = 0; i < GetCountAliens(); i++)
            _alienFactory.Create().SetSpawnPoint(_spawnPoints[i % _spawnPoints.Length]);
    }
}
