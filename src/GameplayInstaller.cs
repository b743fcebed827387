/*
 * Binds the scene's gameplay services into its container: the DayCycleService instance set on it,
 * one shared AlienService, BedService and PlayerResources, and factories that clone the alien and
 * broken-alien prefabs on every Create. The service and the three prefab fields must be set before
 * InstallBindings runs, because the bindings capture their values then.
 */
using UnityEngine;
using Zenject;

public class GameplayInstaller : MonoInstaller
{
    [SerializeField] private DayCycleService _dayCycleService;
    [SerializeField] private FleeingAlien _fleeingAlienPrefab;
    [SerializeField] private FlyingAlien _flyingAlienPrefab;
    [SerializeField] private AlienBroken _alienBrokenPrefab;

    public override void InstallBindings()
    {
        Container.Bind<DayCycleService>().FromInstance(_dayCycleService);
        Container.Bind<AlienService>().AsSingle();
        Container.Bind<BedService>().AsSingle();
        Container.Bind<PlayerResources>().AsSingle();
        Container.BindFactory<FleeingAlien, FleeingAlien.Factory>().FromComponentInNewPrefab(_fleeingAlienPrefab);
        Container.BindFactory<FlyingAlien, FlyingAlien.Factory>().FromComponentInNewPrefab(_flyingAlienPrefab);
        Container.BindFactory<AlienBroken, AlienBroken.Factory>().FromComponentInNewPrefab(_alienBrokenPrefab);
        CultureFactoriesInstaller.Install(Container);
    }
}
