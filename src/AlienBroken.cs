/*
 * Marker component; its nested Factory clones the broken-alien prefab whenever it is bound.
 */
using UnityEngine;
using Zenject;

public class AlienBroken : MonoBehaviour
{
    public class Factory : PlaceholderFactory<AlienBroken> { }
}
