/*
 * Base for an enemy that registers with the shared alien service on Awake, is placed on the
 * navmesh through SetSpawnPoint and loses health through TakeDamage. When health reaches zero, Die
 * spawns a broken copy from the factory, runs the subclass hook OnDie and destroys the object. The
 * Death event then fires from OnDestroy. Init must run before Awake, because Awake uses the
 * injected service.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using Zenject;
using R3;


public abstract class AlienBase : MonoBehaviour, IDamageable
{
    [SerializeField] protected NavMeshAgent _navMeshAgent;
    [SerializeField] protected Animator _animator;
    [SerializeField]protected float _health = 50f;
    [SerializeField] private GameObject _sfxSplashAlien;
    [Header("Audio")]
    [SerializeField] protected AudioSource _audio;

    protected Transform _spawnPoint;
    /// <summary>
    /// Subclasses write this value, and outside code only reads it through IsOnGarden.
    /// </summary>
    protected ReactiveProperty<bool> _isOnGarden = new();
    private AlienService _alienService;
    /// <summary>
    /// Makes sure the death sequence runs only once.
    /// </summary>
    private bool _isDead = false;
    private PlaceholderFactory<AlienBroken> _brokenFactory;

    public ReadOnlyReactiveProperty<bool> IsOnGarden => _isOnGarden;

    public abstract AlienType Type { get; }
    public event Action <AlienBase> Death;

    [Inject]
    private void Init(AlienService alienService, AlienBroken.Factory brokenFactory)
    {
        _alienService = alienService;
        _brokenFactory = brokenFactory;
    }

    private void Awake()
    {
        _alienService.AddAlien(this);
        _isDead = false;
    }

    public void SetSpawnPoint(Transform spawnPoint)
    {
        // The transform and the agent both move to the spawn point before the agent is enabled, so
        // the agent starts there and not at its old position.
        transform.position = spawnPoint.position;                
        _navMeshAgent.Warp(spawnPoint.position);
        _navMeshAgent.enabled = true;
        _spawnPoint = spawnPoint;
    }

    /// <summary>
    /// Наносит урон объекту и уничтожает его, когда здоровье заканчивается.
    /// </summary>
    /// <param name="damage">Сколько единиц урона получает объект.</param>
    /// <param name="hitPoint">Точка попадания.</param>
    /// <param name="audioClip">Звук попадания.</param>
    public void TakeDamage(float damage, Vector3 hitPoint, AudioClip audioClip = null)
    {
        // Hits after death are ignored, so no second broken copy is spawned if several hits land
        // before the deferred Destroy runs.
        if (_isDead) return;

        _health -= damage;

        if (audioClip != null) _audio.PlayOneShot(audioClip);
        SpawnSfx(hitPoint);

        // Starting at 50 health, hits of 20 leave 30, then 10, then -10, so the third hit kills.
        if (_health <= 0)
        {
            _isDead = true;
            Die();
        }
    }

    private void SpawnSfx(Vector3 spawnPoint)
    {
        if (_sfxSplashAlien != null)
        {
            GameObject sfx = Instantiate(_sfxSplashAlien, spawnPoint, Quaternion.identity);
            // Parenting makes the splash follow the alien, and it is removed after 2 seconds or
            // together with the alien, whichever comes first.
            sfx.transform.SetParent(transform);
            Destroy(sfx, 2);
        }
    }

    protected void Die()
    {
        SpawnBroken();
        OnDie();
        Destroy(gameObject);
    }

    protected virtual void OnDie() { }

    private void SpawnBroken()
    {
        _brokenFactory.Create().transform.SetPositionAndRotation(transform.position, transform.rotation);
    }

    private void OnDestroy()
    {
        // This fires on any destruction, such as a scene unload, and not only after Die.
        Death?.Invoke(this);
    }
}
