/*
 * Hidden-object puzzle. Awake links each item back to this puzzle and records its default scale.
 * StartAction resets every item, restores its scale and visibility, removes leftover particle
 * children and shuffles the order. With a GUI, only the current item's collider is enabled and its
 * name is shown; without one, all items can be found in any order. ItemSearched disables the found
 * item, plays praise, and either shows the win sequence or advances to the next item.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class PuzzleSearchItems : AbstractPuzzle {

	public List<GameObject> searchItems = null;
	Dictionary<GameObject, Vector2> _allObjStartPos;
	Dictionary<GameObject, Vector3> _objsDefaultScale;
	int _currentSearchItemIndex;

	protected override void Awake() {
		base.Awake();

		_allObjStartPos = new Dictionary<GameObject, Vector2>();
		_objsDefaultScale = new Dictionary<GameObject, Vector3>();

		foreach (GameObject item in searchItems) {
			item.GetComponent<SearchedItem>().parentController = this;
			_objsDefaultScale.Add(item, item.transform.localScale);
		}
	}

	/// <summary>
	/// Left empty: no TaskText lookup is done, and the item name goes into the GUI's "Text" child
	/// instead.
	/// </summary>
	protected override void InitTaskTextAndSpeech() {
	}

	protected override void StartAction() {
		_currentSearchItemIndex = 0;
		canInterract = false;
		// Cleared first so re-adding the same items on a restart does not throw on duplicate keys.
		_allObjStartPos.Clear ();

		foreach (GameObject item in searchItems) {
			_allObjStartPos.Add(item, item.transform.localPosition);
			item.GetComponent<SearchedItem> ().Reset ();
			item.GetComponent<Collider2D> ().enabled = (puzzleGui == null);
			var r = item.GetComponent<Renderer> ();
			r.transform.localScale = _objsDefaultScale[item];
			r.enabled = true;
			if (item.GetComponentInChildren<ParticleSystem>() != null) {
				Destroy(item.GetComponentInChildren<ParticleSystem>().gameObject);
			}
		}

		Utils.Shuffle(searchItems);

		if (puzzleGui) {
			SetCurrentSearchItem();
		}
	}

	public override bool IsPuzzleFinished() {
		return searchItems.All(item => !item.GetComponent<SearchedItem>().isActive);
	}

	public void ItemSearched(SearchedItem searchedItem) {
		searchedItem.GetComponent<Collider2D>().enabled = false;
		ObjectBehaviour.ActObject(searchedItem.gameObject);
		
		PlayGoodBoySpeech();

		if (_puzzleGuiAnimator) {
			_puzzleGuiAnimator.Play("WordFadeOut");
		}

		if (IsPuzzleFinished()) {
			ShowWinnerAction();
		} else if (puzzleGui) {
			StartCoroutine(ChangeSearchItems());
		}
	}

	IEnumerator ChangeSearchItems() {
		yield return null; // Коротенькая задержка перед сменой (чтобы успел проигрываться анимация)
		canInterract = false;
		// Waits until canInterract is set back to true elsewhere before moving to the next item.
		while (!canInterract) { // Если предыдущая анимация все еще не закончилась - ждем
			yield return null;
		}

		_currentSearchItemIndex++;
		
		SetCurrentSearchItem();

		canInterract = false;
		
		if (_puzzleGuiAnimator) {
			_puzzleGuiAnimator.Play("WordFadeIn");
		}
	}

	void SetCurrentSearchItem()	{
		GameObject currentItem = searchItems[_currentSearchItemIndex];
		currentItem.GetComponent<Collider2D>().enabled = true;
		puzzleGui.transform.Find("Text").GetComponent<Text>().text = currentItem.GetComponent<SearchedItem>().searchName;
	}
	
	public void PronounceCurrentItemWord () {
		if (!canInterract) {
			return;
		}
		// Each item needs an AudioSource holding its word.
		searchItems[_currentSearchItemIndex].GetComponent<AudioSource>().Play();
	}

}
