/*
 * Fleeing-alien state that walks the agent back to the spawn point it was built with and raises
 * Performed once the agent is within half a unit.
 */
using UnityEngine;
using UnityEngine.AI;

public class RunToSpawnFleeingAlienState : IFleeingAlienState
{
    private float _stopDistance = 0.5f;
    private NavMeshAgent _navMeshAgent;
    private Transform _spawnPoint;

    public event System.Action Performed;

    public RunToSpawnFleeingAlienState(NavMeshAgent navMeshAgent, Transform spawnPoint)
    {
        _navMeshAgent = navMeshAgent;
        _spawnPoint = spawnPoint;
    }

    public void Enter()
    {
        _navMeshAgent.updateRotation = true;
        _navMeshAgent.isStopped = false;
        _navMeshAgent.SetDestination(_spawnPoint.position);
    }

    public void Tick()
    {
        // pathPending is checked first because remainingDistance is not reliable until the path is
        // computed. Performed repeats every Tick until the state is exited.
        if (!_navMeshAgent.pathPending && _navMeshAgent.remainingDistance <= _stopDistance)
        {
            Performed?.Invoke();
        }
    }

    public void Exit()
    {
        _navMeshAgent.isStopped = true;
    }
}
