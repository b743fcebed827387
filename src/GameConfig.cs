/*
 * Wave sizes for each night, two fleeing and two flying aliens by default.
 */
using UnityEngine;

public class GameConfig : ScriptableObject
{
    [field: SerializeField] public int CountFleeingAlienInWave { get; private set; } = 2;
    [field: SerializeField] public int CountFlyingAlienInWave { get; private set; } = 2;
}
