/*
 * Assigns the configured tag to the direct children of this object on Awake, unless the tag is
 * empty.
 */
using UnityEngine;

public class AddTag4Children : MonoBehaviour
{
    public string tag4children; // "ClickableObject"

	void Awake ()
	{
	    if (!string.IsNullOrEmpty(tag4children))
	    {
	        foreach (Transform child in transform)
	        {
	            child.tag = tag4children;
	        }
	    }
	}
}
