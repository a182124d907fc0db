/*
 * Inspector-serializable pair of a left object and its right counterpart.
 */
using System;
using UnityEngine;

[Serializable]
public class DiffItem {
	public GameObject leftItem;
	public GameObject rightItem;
}
