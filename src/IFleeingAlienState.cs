/// <summary>
/// Lifecycle that a FleeingAlien drives: Enter on switch-in, Tick every Update, Exit on switch-out.
/// </summary>
public interface IFleeingAlienState
{
    void Enter();
    void Tick();
    void Exit();
}
