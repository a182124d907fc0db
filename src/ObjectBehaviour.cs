/*
 * Plays a found-object effect on a given GameObject. It retags the object, spawns particles as its
 * child, plays a sound at its position, then shrinks and grows it before hiding its renderer.
 * Every static method uses the instance set in Awake, either for its particle prefab or as the
 * coroutine host, so an instance must have woken first.
 */
using UnityEngine;
using System.Collections;

public class ObjectBehaviour : MonoBehaviour {

    public ParticleSystem partSystem;

    private const float SCALE_DELTA = 0.05f;
    public static ObjectBehaviour instance;
    static AudioClip _findSound;

    void Awake()
    {
        // The last component to run Awake becomes the one the static methods use.
        instance = this;

        _findSound = Resources.Load("FindObject") as AudioClip;
    }

    public static void ActObject(GameObject obj)
    {
        obj.tag = "Sound";

        AddPartSysAndEmit(obj);
        PlaySound(obj);

        instance.StartCoroutine(ScaleObj(obj));
    }

    public static void AddPartSysAndEmit(GameObject obj)
    {
        ParticleSystem partSysInst = Instantiate(instance.partSystem);
        // Passing false keeps the prefab's local transform, and the next line centres it on the
        // object.
        partSysInst.transform.SetParent(obj.transform, false);
        partSysInst.transform.localPosition = Vector3.zero;

        ParticleSystem parts = partSysInst.GetComponentInChildren<ParticleSystem>();
        parts.Clear();
        parts.time = 0f;
        parts.Emit(1000);
    }

    public static void PlaySound(GameObject obj)
    {
        AudioSource.PlayClipAtPoint(_findSound, obj.transform.position);
    }

    public static IEnumerator ScaleObj(GameObject obj)
    {
        float defaulfObjScale = obj.transform.localScale.x;
        // The x scale drives all three axes. From 1.0 it drops in 0.05 steps to about 0.8, then
        // rises to about 1.2.
        float smallScale = defaulfObjScale * 0.8f;
        float largeScale = defaulfObjScale * 1.2f;

        float currentObjScale = defaulfObjScale;
        while (currentObjScale > smallScale)
        {
            currentObjScale -= SCALE_DELTA;
            obj.transform.localScale = new Vector3(currentObjScale, currentObjScale, currentObjScale);
            yield return new WaitForSeconds(Time.deltaTime);
        }
        
        while (currentObjScale < largeScale)
        {
            currentObjScale += SCALE_DELTA;
            obj.transform.localScale = new Vector3(currentObjScale, currentObjScale, currentObjScale);
            yield return new WaitForSeconds(Time.deltaTime);
        }

        // Requires a Renderer on the object; the object is hidden, not destroyed.
        obj.GetComponent<Renderer>().enabled = false;
        yield return null;
    }
}
