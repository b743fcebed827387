/*
 * Runs a two-state raid. It first heads for a random bed; when that state reports arrival, it sets
 * IsOnGarden and switches to running back to its spawn point, where it destroys its own
 * GameObject. Update ticks the current state, and SwitchState exits the old state before entering
 * the new one.
 */
using Zenject;

public class FleeingAlien : AlienBase
{
    [Inject] private BedService _bedService;

    private IFleeingAlienState _state;

    public override AlienType Type => AlienType.Fleeing;

    private void Start()
    {
        var runToSpawn = new RunToSpawnFleeingAlienState(_navMeshAgent, _spawnPoint);
        runToSpawn.Performed += () => Destroy(gameObject);
        var runToBed = new RunToBedFleeingAlienState(_navMeshAgent, _bedService);
        runToBed.SetBed(_bedService.GetRandomBed());
        runToBed.Performed += bed =>
        {
            _isOnGarden.Value = true;
            SwitchState(runToSpawn);
        };
        SwitchState(runToBed);
    }

    private void Update()
    {
        _state.Tick();
    }

    private void SwitchState(IFleeingAlienState state)
    {
        _state?.Exit();
        _state = state;
        _state.Enter();
    }

    public class Factory : PlaceholderFactory<FleeingAlien> { }
}
