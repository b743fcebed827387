/*
 * Runs the game headless through the Scenes helpers, stepping frames by hand or through Run, and
 * checks whole flows. These cover a night's waves and how the night ends, the bath's daily bio
 * trash, mutagen spending and BOX, and loading through the project's loading screen. Each test
 * rebuilds the world with Boot, so no objects carry over between tests.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Scenes;

public class GameTests
{
    static T[] All<T>() => UnityEngine.Object.FindObjectsOfType<T>();

    static Vector3[] Positions<T>() where T : Component => All<T>().Select(c => c.transform.position).ToArray();

    /// <summary>
    /// Loading scene 1 runs BuildGame at once, which fills Game, Beds and Bath before the day
    /// service is resolved.
    /// </summary>
    static DayCycleService LoadGame()
    {
        Boot();
        SceneManager.LoadSceneAsync(1);
        return Game.Resolve<DayCycleService>();
    }

    [Fact]
    public void NightSpawnsWavesThatRaidPlantedBedsDieOnceShotAndEndsWithItsLastAlien()
    {
        var day = LoadGame();
        var endings = 0;
        // Adds one per ending plus one for each alien still active, so a final total of 1 means a
        // single ending with no aliens left.
        day.NightEnded += () => endings += 1 + All<AlienBase>().Length;
        Run(() => !day.IsDay);
        Assert.Equal([new(10, 0, 0), new(0, 0, 10)], Positions<FleeingAlien>());
        // Both flyers share the single spawn point at x = -10, because the spawner reuses points
        // round-robin.
        Assert.Equal([new(-10, 0, 0), new(-10, 0, 0)], Positions<FlyingAlien>());
        var alien = All<FleeingAlien>()[0];
        // Fifty frames of 0.1 s at the agent's default speed of 3.5 cover 17.5 units, more than
        // the 10 to the beds at the origin.
        for (var i = 0; i < 50; i++) Engine.Frame(0.1f);
        Assert.True(alien.transform.position.Length() < 0.5f);
        Assert.False(alien.IsOnGarden.CurrentValue);
        foreach (var bed in Beds) bed.Plant();
        Assert.True(Run(() => !All<FleeingAlien>().Any()) && alien.IsOnGarden.CurrentValue);
        Assert.InRange(Vector3.Distance(new(10, 0, 0), alien.transform.position), .1f, .5f);
        var flying = All<FlyingAlien>()[0];
        var deaths = 0;
        flying.Death += _ => deaths++;
        // The test expects 49 to leave the flyer alive, the next 1 to produce one AlienBroken at
        // its position, and a further hit to add no second Death.
        flying.TakeDamage(49f, default);
        Assert.Empty(All<AlienBroken>());
        flying.TakeDamage(1f, default);
        flying.TakeDamage(1f, default);
        Assert.Equal([flying.transform.position], Positions<AlienBroken>());
        All<FlyingAlien>()[0].TakeDamage(50f, default);
        // Killing the last flyer must bring day back, with exactly one ending.
        Assert.True(Run(() => day.IsDay) && deaths == 1 && endings == 1);
    }

    [Fact]
    public void BathBanksEachMorningAndHandsOverWholeUnitsByDayWhenSwitchedOn()
    {
        var day = LoadGame();
        var vfx = new GameObject();
        Bath.Set("_bioTrashPerDay", 1.5f).Set("_vfx", vfx);
        var offers = 0;
        Bath.CanTakeBioTrash += () => offers++;
        Engine.Frame(0.1f);
        day.EndNight();
        Assert.False(Bath.IsInteractable || !vfx.activeSelf);
        Bath.CanInteract();
        Assert.True(Bath.IsInteractable);
        Bath.Interact();
        Assert.False(Bath.IsInteractable || vfx.activeSelf);
        day.EndNight();
        Bath.Interact();
        day.EndNight();
        day.EndNight();
        // With 1.5 banked per morning, four mornings and two hand-overs, the test expects three
        // units taken, three CanTakeBioTrash raises, and the bath still interactable.
        Assert.Equal((3, 3, true), (Game.Resolve<PlayerResources>().GetCount(ResourceType.BioTrash), offers, Bath.IsInteractable));
        Bath.CantInteract();
        // The cast lets Use be called even when it comes from the interface's default body.
        Assert.False(Bath.IsInteractable || ((IInteractable)Bath).Use(null));
        Bath.CanInteract();
        Run(() => !day.IsDay);
        Assert.False(Bath.IsInteractable);
    }

    [Fact]
    public void PlayerMutagensSpendOneAtATimeAndTheBoxRefusesEveryTool()
    {
        var mutagens = new PlayerMutagens();
        var left = -1;
        mutagens.Used += count => left = count;
        // Use with nothing stored fails and raises no Used, so left keeps -1.
        Assert.Equal((false, -1), (mutagens.Use(), left));
        mutagens.Add();
        mutagens.Add();
        Assert.Equal((true, 1), (mutagens.Use(), left));
        Assert.False(new GameObject().AddComponent<BOX>().Use(null));
    }

    [Fact]
    public void ProjectContextShowsOneLoadingScreenWhileItLoadsTheGameSceneWithItsCrops()
    {
        Boot();
        var screen = Assert.Single(All<LoadingScreen>());
        Assert.Equal((screen, screen, Config), (Project.Resolve<LoadingScreen>(), Project.Resolve<LoadingScreen>(), Project.Resolve<GameConfig>()));
        Engine.Frame(0.1f);
        Assert.False(screen.gameObject.activeSelf);
        screen.ShowAndLoadNext();
        Assert.True(screen.gameObject.activeSelf);
        var game = Game;
        Engine.Frame(0.1f);
        screen.ShowAndLoadNext();
        Engine.Frame(0.1f);
        // Game is still the same container, so BuildGame did not run a second time.
        Assert.Equal((false, 1, game), (screen.gameObject.activeSelf, SceneManager.GetActiveScene().buildIndex, Game));
        // Two null steps keep the screen up for one frame, and it hides on the next.
        screen.Show(Enumerable.Repeat<object>(null, 2).GetEnumerator());
        Engine.Frame(0.1f);
        Assert.True(screen.gameObject.activeSelf);
        Engine.Frame(0.1f);
        Assert.False(screen.gameObject.activeSelf);
        // Every type whose name ends in Culture must resolve its nested Factory from the gameplay
        // container and create an instance of itself; dynamic reaches Create without naming each
        // factory type.
        foreach (var crop in typeof(CornCulture).Assembly.GetTypes().Where(type => type.Name.EndsWith("Culture")))
            Assert.IsType(crop, ((dynamic)game.Resolve(crop.GetNestedType("Factory"))).Create());
    }
}
