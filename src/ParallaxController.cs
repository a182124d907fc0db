/*
 * Drags the three layers of the current decoration sideways with the mouse or the first touch,
 * each at its own speed, and eases them back to their start positions after release.
 * SetCurrentDecorations finds the Back, Middle and Front children and records their start x. The
 * touch coroutine moves them while input is held, Update keeps the front layer within its limit,
 * and the return coroutine pulls them home once input stops. _needToReturnDecorations and
 * _newReturning pass state from the touch code to the return loop, and the second flag adds one
 * pause after each drag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParallaxController : MonoBehaviour
{
    /// <summary>
    /// The relative speeds of 1, 0.6 and 0.3 make nearer layers move further, which gives the depth
    /// effect.
    /// </summary>
    const float FrontLayerSpeed = 1.0f;
    const float MiddleLayerSpeed = 0.6f;
    const float BackLayerSpeed = 0.3f;
    /// <summary>
    /// Largest offset of the front layer from its start x. The middle and back limits scale by
    /// their speeds: 1.5 and 0.75.
    /// </summary>
    const float MaxDeltaX = 2.5f;
    const float ReturnSpeed = 3.0f;
    /// <summary>
    /// Created once and reused by DoDelay.
    /// </summary>
    WaitForSeconds _returningDelay = new WaitForSeconds(0.65f);
    readonly float _koeff = 0.2f; // base speed;


    GameObject _currentDecoration;
    Transform _backLayer;
    Transform _middleLayer;
    Transform _frontLayer;
    
    Vector3 _lastTouchPoition = Vector3.zero;
    Vector3 _touchMovingDelta = Vector3.zero;
    float? _touchStartPositionX = null;
    float _startFrontLayerPosX = 0f;
    float _startMiddleLayerPosX = 0f;
    float _startBackLayerPosX = 0f;
    /// <summary>
    /// Tolerance factor: the clamp in Update fires only beyond 2.5 * 1.05 = 2.625 units.
    /// </summary>
    float epsX = 1.05f;
    bool _needToReturnDecorations = false;
    bool _newReturning = false;

    void Start()
    {
        StartCoroutine(DetectTouchMovingCor());
        StartCoroutine(ReturnDecorations());
    }

    private void Update()
    {
        if (_frontLayer != null)
        {
            var frontX = _frontLayer.localPosition.x;
            // Past the margin, all three layers are set to their limits together, which keeps
            // their 1 : 0.6 : 0.3 ratio.
            if (frontX > _startFrontLayerPosX + MaxDeltaX * epsX)
            {
                SetLayerToPosition(_frontLayer, _startFrontLayerPosX + MaxDeltaX);
                SetLayerToPosition(_middleLayer, _startMiddleLayerPosX + MaxDeltaX * MiddleLayerSpeed);
                SetLayerToPosition(_backLayer, _startBackLayerPosX + MaxDeltaX * BackLayerSpeed);
            }
            if (frontX < _startFrontLayerPosX - MaxDeltaX * epsX)
            {
                SetLayerToPosition(_frontLayer, _startFrontLayerPosX - MaxDeltaX);
                SetLayerToPosition(_middleLayer, _startMiddleLayerPosX - MaxDeltaX * MiddleLayerSpeed);
                SetLayerToPosition(_backLayer, _startBackLayerPosX - MaxDeltaX * BackLayerSpeed);
            }
        }

    }

    IEnumerator DetectTouchMovingCor()
    {
        while (true)
        {
            // Runs only while a decoration with a Front layer is set, because DetectTouchMoving
            // reads _frontLayer directly.
            if (_currentDecoration != null && _frontLayer != null)
            {
                DetectTouchMoving();
            }
            yield return null;
        }
    }

    public void SetCurrentDecorations(GameObject currentDecoration)
    {
        _currentDecoration = currentDecoration;

        // FindChild looks up direct children by name. A null decoration clears all three layers,
        // and a layer that is not found keeps its old start x.
        _backLayer = _currentDecoration != null ? _currentDecoration.transform.FindChild(DecorationController.BACK_LAYER_NAME) : null;
        if (_backLayer != null)
        {
            _startBackLayerPosX = _backLayer.localPosition.x;
        }

        _middleLayer = _currentDecoration != null ? _currentDecoration.transform.FindChild(DecorationController.MIDDLE_LAYER_NAME) : null;
        if (_middleLayer != null)
        {
            _startMiddleLayerPosX = _middleLayer.localPosition.x;
        }

        _frontLayer = _currentDecoration != null ? _currentDecoration.transform.FindChild(DecorationController.FRONT_LAYER_NAME) : null;
        if (_frontLayer != null)
        {
            _startFrontLayerPosX = _frontLayer.localPosition.x;
        }
    }

    public void StopCurrentDecoration()
    {
        SetLayerToPosition(_frontLayer, _startFrontLayerPosX);
        SetLayerToPosition(_middleLayer, _startMiddleLayerPosX);
        SetLayerToPosition(_backLayer, _startBackLayerPosX);
    }

    void SetLayerToPosition(Transform layer, float positionX)
    {
        if (layer == null)
        {
            return;
        }
        Vector3 layerPos = layer.localPosition;
        layer.localPosition = new Vector3(positionX, layerPos.y, layerPos.z);
    }

    Vector3 GetTouchPosition()
    {
        // On touch devices it reads the first touch. The method is only called after IsTouched, so
        // touches[0] exists there.
        return Input.touchSupported ? ToV3(Input.touches[0].position) : Input.mousePosition;
    }

    void DetectTouchMoving()
    {
        if (IsTouched())
        {
            _needToReturnDecorations = false;

            // The first held frame only records the start point, so the layers do not jump.
            if (_touchStartPositionX == null)
            {
                Vector3 touchPosition = GetTouchPosition();
                _touchStartPositionX = touchPosition.x;
                _lastTouchPoition = touchPosition;
            }
            else
            {
                // The change since the last frame, in screen pixels.
                _touchMovingDelta = GetTouchPosition() - _lastTouchPoition;

                // Movement is allowed while the front layer is within MaxDeltaX of its start,
                // comparing absolute values, or when the drag heads back toward the start.
                // Example: start 0, front at 3, drag delta -10. The first test fails (3 > 2.5),
                // but the second allows the move.
                if (Mathf.Abs(Mathf.Abs(_frontLayer.localPosition.x) - Mathf.Abs(_startFrontLayerPosX)) <= MaxDeltaX
                    // Если слои двигаются к их сторонним границам
                    || ((_frontLayer.localPosition.x > _startFrontLayerPosX &&_touchMovingDelta.x < 0)
                        || (_frontLayer.localPosition.x < _startFrontLayerPosX && _touchMovingDelta.x > 0)))
                {

                    MoveLayer(_frontLayer, _touchMovingDelta.x * FrontLayerSpeed);
                    MoveLayer(_middleLayer, _touchMovingDelta.x * MiddleLayerSpeed);
                    MoveLayer(_backLayer, _touchMovingDelta.x * BackLayerSpeed);

                }
                _lastTouchPoition = GetTouchPosition();
                // Tells the return loop to wait once before pulling the layers back after this
                // drag.
                _newReturning = true;
            }
        }
        else
        {
            // Releasing clears the start point so the next press begins a fresh drag.
            _touchStartPositionX = null;
            _needToReturnDecorations = true;
        }
    }

    bool IsTouched()
    {
        return Input.touchSupported ? Input.touchCount > 0 : Input.GetMouseButton(0);
    }

    void MoveLayer(Component layer, float deltaX)
    {
        // The step is delta * 0.2 * frame time along the layer's own x axis. A 100-pixel drag in a
        // 0.02 s frame moves the front layer 0.4 units.
        layer.transform.Translate(new Vector3(deltaX * _koeff, 0f, 0f) * Time.deltaTime);
    }

    IEnumerator ReturnDecorations()
    {
        while (true)
        {
            // While the game disallows interaction, displaced layers stay where they are.
            if (!GameController.instance.CanInteractWithGame())
            {
                yield return null;
                continue;
            }

            if (_needToReturnDecorations)
            {
                if(_newReturning)
                {
                    // The pause lasts 0.65 s. DoDelay clears _newReturning, so later frames return
                    // without waiting.
                    yield return StartCoroutine(DoDelay());
                }                  

                // Each layer's step is scaled by its speed (front 3, middle 1.8, back 0.9 per
                // second), which keeps their ratio while they travel.
                float step = ReturnSpeed * Time.deltaTime;

                ReturnLayer(_frontLayer, _startFrontLayerPosX, FrontLayerSpeed * step);
                ReturnLayer(_middleLayer, _startMiddleLayerPosX, MiddleLayerSpeed * step);
                ReturnLayer(_backLayer, _startBackLayerPosX, BackLayerSpeed * step);
            } 
            yield return null;
        }

    }

    void ReturnLayer(Transform layer, float startPositionX, float speed)
    {
        if (layer == null)
        {
            return;
        }
        Vector3 layerPos = layer.localPosition;
        // MoveTowards never goes past the target, so a layer stops exactly at its start x.
        layer.localPosition = Vector3.MoveTowards(layerPos, new Vector3(startPositionX, layerPos.y, layerPos.z), speed);
    }

	IEnumerator DoDelay()
	{
		yield return _returningDelay;
		_newReturning = false;
	}

    Vector3 ToV3(Vector2 v2)
    {
        return new Vector3(v2.x, v2.y);
    }
}
