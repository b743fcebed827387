/*
 * Damage contract carrying a hit point; the sound clip is optional.
 */
using UnityEngine;

public interface IDamageable
{
    void TakeDamage(float damage, Vector3 hitPoint, AudioClip audioClip = null);
}
