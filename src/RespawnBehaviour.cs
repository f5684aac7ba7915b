/*
 * Returns an object to a saved pose when it drops below RespawnHeight or collides with something
 * tagged TeleportArea or NotTeleport, then raises OnWrapperRespawn with its wrapper.
 * SaveRespawnTransform must run first, or respawn requests are ignored. Awake caches the rigidbody
 * and wrapper that Respawn uses.
 */
using Varwin;
using Varwin.Public;
using UnityEngine;
using Evvavo.PlatformAdapter;
using Varwin.PlatformAdapter.ObjectInteraction;

public class RespawnBehaviour : MonoBehaviour
{
    public delegate void WrapperRespawnHandler(Wrapper respawnable);
    
    public event WrapperRespawnHandler OnWrapperRespawn;

    /// <summary>
    /// Defaults to 0; Update checks world Y against it every frame, so y = -0.5 with height 0 calls
    /// Respawn.
    /// </summary>
    public float RespawnHeight
    {
        get;
        set;
    }

    private Vector3 _startPosition = Vector3.zero;
    private Quaternion _startRotation = Quaternion.identity;

    /// <summary>
    /// Makes Respawn return early, so the object is not moved to the default origin pose before a
    /// save.
    /// </summary>
    private bool _respawnDataInitialized = false;

    private InteractObject _interactObject;
    private Rigidbody _rb;
    private Wrapper _thisWrapper;

    public void SaveRespawnTransform()
    {
        _startPosition = transform.position;
        _startRotation = transform.rotation;

        _respawnDataInitialized = true;
    }

    private void Awake()
    {
        _rb = GetComponentInChildren<Rigidbody>();
        _thisWrapper = gameObject.GetWrapper();
    }

    private void Update()
    {
        if (transform.position.y < RespawnHeight)
        {
            Respawn();
        }
    }

    private void OnCollisionEnter(Collision col)
    {
        if (!col.gameObject.CompareTag("TeleportArea") && !col.gameObject.CompareTag("NotTeleport"))
        {
            return;
        }

        Respawn();
    }

    private void Respawn()
    {
        // Looked up once and cached; a failed lookup is retried on the next call.
        if (_interactObject is null)
            _interactObject = InputAdapter.Instance.ObjectInteraction.Object.GetFrom(gameObject);

        if (_interactObject is null)
        {
           return;
        }

        // A held object is skipped, even below the height.
        if (_interactObject.IsGrabbed())
        {
            return;
        }

        if (!_respawnDataInitialized)
        {
            return;
        }

        // Clearing both velocities keeps the body from carrying its fall momentum into the reset
        // pose.
        _rb.velocity = Vector3.zero;
        _rb.angularVelocity = Vector3.zero; 

        transform.position = _startPosition;
        transform.rotation = _startRotation;

        OnWrapperRespawn?.Invoke(_thisWrapper);
    }
}
