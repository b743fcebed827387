/*
 * Fleeing-alien state that sends the navmesh agent to a random point beside its assigned bed. Once
 * the agent is within half a unit, it raises Performed with that bed, but only if the bed is
 * planted. SetBed must be called before Enter.
 */
using R3;
using UnityEngine;
using UnityEngine.AI;

public class RunToBedFleeingAlienState : IFleeingAlienState
{
    private Bed _bed;
    private NavMeshAgent _navMeshAgent;
    private BedService _bedService;

    private readonly float _stopDistance = 0.5f;

    public event System.Action<Bed> Performed;
    public event System.Action RunSpawn;

    public RunToBedFleeingAlienState(NavMeshAgent navMeshAgent, BedService bedService)
    {
        _navMeshAgent = navMeshAgent;
        _bedService = bedService;
    }

    public void SetBed(Bed bed)
    {
        _bed = bed;
    }

    public void Enter()
    {
        _navMeshAgent.updateRotation = true;
        _navMeshAgent.isStopped = false;

        Vector3 approachPoint = GetRandomApproachPoint();
        _navMeshAgent.SetDestination(approachPoint);
    }

    public void Tick()
    {
        if (!_navMeshAgent.pathPending &&
            _navMeshAgent.remainingDistance <= _stopDistance)
        {
            // If the bed is not planted, nothing is raised and the check repeats every Tick. If it
            // is planted, Performed is raised every Tick until the state is exited.
            if (_bed.CurrentState is PlantedBedState)
            {
                Performed?.Invoke(_bed);
            }
        }
    }

    public void Exit()
    {
        // Stops the agent so the next state starts from rest and sets its own destination.
        _navMeshAgent.isStopped = true;
    }

    private void RunToSpawn(bool canAttack)
    {
        if (!canAttack)
        {
            RunSpawn?.Invoke();
        }
    }

    private Vector3 GetRandomApproachPoint()
    {
        Vector3 bedPos = _bed.transform.position;

        // Normalizing puts the point on a circle of radius 0.3 around the bed, not inside it. If
        // the random vector is zero, the offset is zero and the target is the bed's centre.
        Vector2 randomCircle = Random.insideUnitCircle.normalized;
        float distance = 0.3f;

        Vector3 offset = new Vector3(randomCircle.x, 0f, randomCircle.y) * distance;
        Vector3 randomPoint = bedPos + offset;

        // Snaps the point to the nearest navmesh position within 3 units, and falls back to the
        // raw point if none is found.
        if (NavMesh.SamplePosition(randomPoint, out var hit, 3f, NavMesh.AllAreas))
            return hit.position;

        return randomPoint;
    }
}
