/// <summary>
/// Counts aliens registered through AddAlien and listens to each one's Death. When the count falls
/// back to zero it ends the night, so with four added, the fourth Death ends it. The wave sizes
/// pass straight through from GameConfig.
/// </summary>
public class AlienService
{
    private readonly GameConfig _gameConfig;
    private readonly DayCycleService _dayCycleService;
    private int _aliveCount;

    public AlienService(GameConfig gameConfig, DayCycleService dayCycleService)
    {
        _gameConfig = gameConfig;
        _dayCycleService = dayCycleService;
    }

    public int CountFleeingAlienInWave => _gameConfig.CountFleeingAlienInWave;
    public int CountFlyingAlienInWave => _gameConfig.CountFlyingAlienInWave;

    public void AddAlien(AlienBase alien)
    {
        _aliveCount++;
        alien.Death += OnDeath;
    }

    private void OnDeath(AlienBase alien)
    {
        if (--_aliveCount == 0) _dayCycleService.EndNight();
    }
}
