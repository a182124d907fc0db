/*
 * Serializable settings for one reaction of a clickable object: animation and sound names with
 * their delays, and the objects whose colliders the reaction switches.
 */
using System;
using UnityEngine;

[Serializable]
public class ClickableEvent
{
    public string animName;

    public string audioFileName;

    public float animDelay;

    public float audioDelay;

    public GameObject[] objects4activate;

    [HideInInspector]
    public GameObject eventObject;

    public void Objects4activateSetActive(bool isActive)
    {
        foreach (GameObject o4a in objects4activate)
        {
            o4a.GetComponent<Collider2D>().enabled = isActive;
        }
    }
}
