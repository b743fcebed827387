// Stand-in for UnityEngine.AI: the navmesh is the whole world; agents walk straight.
namespace UnityEngine.AI;

public class NavMeshAgent : Behaviour
{
    public float speed = 3.5f;
    public bool isStopped, updateRotation, pathPending;
    Vector3 _destination;

    public float remainingDistance => Vector3.Distance(_destination, transform.position);

    public bool SetDestination(Vector3 target)
    {
        _destination = target;
        return true;
    }

    public bool Warp(Vector3 position) => SetDestination(transform.position = position);

    void Update()
    {
        var step = speed * Time.deltaTime;
        if (!isStopped) transform.position = remainingDistance <= step ? _destination : Vector3.Lerp(transform.position, _destination, step / remainingDistance);
    }
}

public record struct NavMeshHit(Vector3 position);

public static class NavMesh
{
    public const int AllAreas = -1;

    /// <summary>
    /// Always succeeds at the source point here; Unity returns false when no navmesh point lies
    /// within maxDistance.
    /// </summary>
    public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
    {
        hit = new(sourcePosition);
        return true;
    }
}
