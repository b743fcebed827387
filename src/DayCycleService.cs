/*
 * Counts daytime in Update and switches to night once the count reaches _dayDuration, raising
 * NightStarted. Only EndNight brings day back, which resets the count and raises NightEnded.
 */
using System;
using UnityEngine;

public class DayCycleService : MonoBehaviour
{
    [SerializeField] private float _dayDuration = 60f;

    private float _dayTime;

    public bool IsDay { get; private set; } = true;

    public event Action NightStarted;
    public event Action NightEnded;

    private void Update()
    {
        // Time accumulates only by day; at 0.1 s a frame, the default 60 s takes about 600 frames.
        if (!IsDay || (_dayTime += Time.deltaTime) < _dayDuration) return;

        IsDay = false;
        NightStarted?.Invoke();
    }

    public void EndNight()
    {
        IsDay = true;
        _dayTime = 0f;
        NightEnded?.Invoke();
    }
}
