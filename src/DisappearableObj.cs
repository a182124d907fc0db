/*
 * Makes a clicked sprite vanish and reveals follow-up objects, with optional particles, animation
 * and sound. A click first checks GameController, then turns off the collider and emits particles.
 * It then either plays the disappear animation or calls Disappeare at once. Disappeare hides every
 * child renderer and enables the collider and renderer of each object in activateNextObjs. Reset
 * restores the states captured in Awake.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class DisappearableObj : MonoBehaviour
{
    public const string TAG = "DisappearableObj";
    const string DISAPPEARE_ANIM = "Disappeare";

    public GameObject[] activateNextObjs;

    Animator _animator;
    ParticleSystem _particleSystem;
    SpriteRenderer[] _spriteRenderers;
    Collider2D _collider2D;
    bool _defaultSpriteRendererState;
    bool _defaultColliderState;

    private void Awake()
    {
        // The tag is forced at runtime, so the Inspector value is ignored.
        tag = TAG;
        _animator = GetComponent<Animator>();
        _particleSystem = GetComponent<ParticleSystem>();
        _spriteRenderers = GetComponentsInChildren<SpriteRenderer>();
        _collider2D = GetComponent<Collider2D>();

        // Only the root renderer's state is recorded, and Reset applies it to every child
        // renderer.
        _defaultSpriteRendererState = GetComponent<SpriteRenderer>().enabled;
        if (_collider2D)
        {
            _defaultColliderState = _collider2D.enabled;
        }
    }

    private void OnMouseDown()
    {
        if (!GameController.instance.CanInteractWithGame())
        {
            return;
        }
        if (_collider2D)
        {
            // Disabled first so further clicks cannot start the effect again.
            _collider2D.enabled = false;
        }
        if (_particleSystem)
        {
            _particleSystem.time = 0f;
            _particleSystem.Emit(1000);
        }
        if (_animator)
        {
            _animator.Play(DISAPPEARE_ANIM);
        }
        else
        {
            // Without an Animator, the object disappears in the same frame as the click.
            Disappeare();
        }
        // Assumes an AudioSource on this object.
        GetComponent<AudioSource>().Play();
    }

    public void Disappeare()
    {
        foreach (SpriteRenderer renderer in _spriteRenderers)
        {
            renderer.enabled = false;
        }

        foreach(GameObject obj in activateNextObjs)
        {
            Collider2D col = obj.GetComponent<Collider2D>();
            if (col)
            {
                col.enabled = true;
            }
            SpriteRenderer renderer = obj.GetComponent<SpriteRenderer>();
            if (renderer)
            {
                renderer.enabled = true;
            }
        }
    }

    public void Reset()
    {
        foreach (SpriteRenderer renderer in _spriteRenderers)
        {
            renderer.enabled = _defaultSpriteRendererState;
        }

        if (_collider2D)
        {
            _collider2D.enabled = _defaultColliderState;
        }
        if (_animator)
        {
            // Plays the animator state "Empty", which replaces any disappear state that was
            // playing.
            _animator.Play("Empty");
        }
    }
}
