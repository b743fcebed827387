/*
 * Assembles one playable night in the headless engine and drives it from start to finish. Boot
 * wipes the world and builds the project container from a fresh GameConfig and a hidden
 * loading-screen prefab. It then registers two scene builders: an empty one at index 0 and
 * BuildGame at index 1. BuildGame makes the gameplay container and fills Game, Beds and Bath, so
 * those fields hold nothing useful until scene 1 has loaded. Main and the tests read those fields
 * afterwards and advance time through Run.
 */
using R3;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using Zenject;
using Object = UnityEngine.Object;

// The host's part and the player's input for one night.
public static class Scenes
{
    public static DiContainer Project, Game;
    public static GameConfig Config;
    public static Bed[] Beds;
    public static MutagenBath Bath;

    public static void Boot()
    {
        Engine.Reset();
        Config = ScriptableObject.CreateInstance<GameConfig>();
        Project = Install(new(), Add<ProjectInstaller>().Set("_gameConfig", Config).Set("_loadingScreen", Engine.Prefab().AddComponent<LoadingScreen>()));
        SceneManager.BuildList.AddRange([() => { }, BuildGame]);
    }

    /// <summary>
    /// Steps frames of 0.1 s, at most 9999 of them (about 1000 s of game time), then reports the
    /// predicate once more, so false means the limit ran out.
    /// </summary>
    public static bool Run(Func<bool> until)
    {
        for (var i = 0; i < 9999 && !until(); i++) Engine.Frame(0.1f);
        return until();
    }

    static void BuildGame()
    {
        // This must be installed before anything else in the scene is added, because each
        // Add<T>(Game) injects at once and needs DayCycleService, BedService and AlienService
        // bound. Game is a child of Project, so GameConfig and other missing bindings resolve from
        // Project.
        Game = Install(new(Project), Add<GameplayInstaller>().Set("_dayCycleService", Add<DayCycleService>()).Set("_fleeingAlienPrefab", Alien<FleeingAlien>())
            .Set("_flyingAlienPrefab", Alien<FlyingAlien>()).Set("_alienBrokenPrefab", Engine.Prefab().AddComponent<AlienBroken>()));
        Add<FleeingAlienSpawner>(Game).Set("_spawnPoints", new[] { Point(10), Point(0, 10) });
        Add<FlyingAlienSpawner>(Game).Set("_spawnPoints", new[] { Point(-10) });
        Beds = [Add<Bed>(Game), Add<Bed>(Game)];
        Bath = Add<MutagenBath>(Game).Set("_vfx", new GameObject());
        Bath.Set("_audioSource", Bath.gameObject.AddComponent<AudioSource>());
    }

    static DiContainer Install(DiContainer container, MonoInstaller installer)
    {
        // Injecting first gives the installer the Container field that InstallBindings uses.
        container.Inject(installer);
        installer.InstallBindings();
        return container;
    }

    static T Add<T>(DiContainer container = null) where T : Component
    {
        var component = new GameObject().AddComponent<T>();
        container?.Inject(component);
        return component;
    }

    static Transform Point(float x, float z = 0) => new GameObject().transform.Set("position", new Vector3(x, 0, z));

    static T Alien<T>() where T : AlienBase
    {
        var prefab = Engine.Prefab();
        return prefab.AddComponent<T>().Set("_navMeshAgent", prefab.AddComponent<NavMeshAgent>()).Set("_sfxSplashAlien", Engine.Prefab());
    }

    static int Main()
    {
        Boot();
        Engine.Frame(0.1f);
        var screen = Project.Resolve<LoadingScreen>();
        screen.ShowAndLoadNext();
        Run(() => !screen.gameObject.activeSelf);
        Console.WriteLine($"Scene {SceneManager.GetActiveScene().buildIndex} loaded");
        var day = Game.Resolve<DayCycleService>();
        var resources = Game.Resolve<PlayerResources>();
        day.NightStarted += () => Console.WriteLine($"Night: {Config.CountFleeingAlienInWave} fleeing, {Config.CountFlyingAlienInWave} flying aliens");
        Bath.Interacted += () => Console.WriteLine($"Bio trash taken: {resources.GetCount(ResourceType.BioTrash)} in all");
        foreach (var bed in Beds) bed.Plant();
        Run(() => !day.IsDay);
        foreach (var alien in Object.FindObjectsOfType<AlienBase>())
        {
            alien.IsOnGarden.Where(on => on).Subscribe(_ => Console.WriteLine($"{alien.Type} alien reached the garden"));
            alien.Death += _ => Console.WriteLine($"{alien.Type} alien gone");
        }
        while (Object.FindObjectsOfType<FlyingAlien>() is [var flying, ..]) flying.TakeDamage(20f, flying.transform.position);
        if (Run(() => day.IsDay)) Console.WriteLine("The night ends");
        Bath.CanInteract();
        if (Bath.IsInteractable) Bath.Interact();
        // Exit code 0 only when the bath handed over at least one BioTrash.
        return resources.GetCount(ResourceType.BioTrash) > 0 ? 0 : 1;
    }
}
