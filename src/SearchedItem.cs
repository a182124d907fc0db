/*
 * Clickable item of the search puzzle. Awake tags it "Speech", caches its collider and marks it
 * active. A click that the game and the parent puzzle allow marks the item found and reports it.
 */
using UnityEngine;

[RequireComponent(typeof (Collider2D))]
public class SearchedItem : MonoBehaviour {
	public string searchName;
	
	[HideInInspector]
	public bool isActive;

	[HideInInspector]
	public PuzzleSearchItems parentController;

	[HideInInspector]
	public Collider2D coll;

	void Awake() {
		tag = "Speech";
		coll = GetComponent<Collider2D>();
		Reset();
	}

	public void Reset() {
		isActive = true;
	}

	void OnMouseDown() {
		if (!GameController.instance.CanInteractWithGame() || 
            !parentController  || 
            !parentController.canInterract) {
			return;
		}

		isActive = false;
		parentController.ItemSearched(this);
	}
}
