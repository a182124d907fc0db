/*
 * Small scene animation helpers: EyeFlashlight plays its flashlight state after a set delay, Fire
 * plays one of three numbered fire states, and MillRotate spins its object about Z.
 */
using UnityEngine;

public class EyeFlashlight : MonoBehaviour {
    public float delayBeforeStart;

    void Start() {
        StartCoroutine(Delay());
    }

    System.Collections.IEnumerator Delay() {
        yield return new WaitForSeconds(delayBeforeStart);
        GetComponent<Animator>().Play("flashlight");
    }
}

public class Fire : MonoBehaviour {
    [Range(1, 3)]
    public int fireAnumNumber;

    void Start() {
        GetComponent<Animator>().Play("fire" + fireAnumNumber);
    }
}

public class MillRotate : MonoBehaviour {
    /// <summary>
    /// Degrees per second; multiplied by deltaTime so the speed does not depend on frame rate.
    /// </summary>
    public float rotateSpeed = -15f;

    Vector3 _rotateVector;

    void Start() {
        _rotateVector = new Vector3(0, 0, rotateSpeed);
    }

    void Update() {
        transform.Rotate(_rotateVector * Time.deltaTime);
    }
}
