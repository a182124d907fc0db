using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Spot-the-difference puzzle: each DiffItem pairs a spot on the left image with one on the right,
/// and finding either spot marks both and lights one star.
/// </summary>
public class PuzzleSpotDifference : AbstractPuzzle
{

	const string TAG_FIND_ANIM = "FindSpotAnim";

	public GameObject leftImage;
	public GameObject rightImage;
	public Transform topStarPosition;
	public Transform bottomStarPosition;
	public DiffItem[] diffItems;

	GameObject[] _diffStars;

	int _spottedItemsCount;


	protected override void Awake ()
	{
		base.Awake ();
		Init ();
	}

	/// <summary>
	/// Runs from Awake, so the items, their find animations and the stars exist before StartAction
	/// resets them.
	/// </summary>
	void Init ()
	{
		//разбор входящих параметров
		//попытаемся получить ссылку картинки
		foreach (DiffItem diffItem in diffItems) {
			// An unset image is taken as the parent of the first item that has a spot on that
			// side.
			if (!leftImage) {
				GameObject item = diffItem.leftItem;
				if (item) {
					leftImage = item.transform.parent.gameObject;
				}
			}

			if (!rightImage) {
				GameObject item = diffItem.rightItem;
				if (item) {
					rightImage = item.transform.parent.gameObject;
				}
			}

			//обе картинки найдены - перебор можно прекратить
			if (leftImage && rightImage) {
				// Both images are known, so the remaining items need not be checked.
				break;
			}
		}

		//загрузим анимацию и добавим ее в каждый item
		UnityEngine.Object findSpotAnimRes = Resources.Load ("Prefabs/Puzzle/" + TAG_FIND_ANIM);
		//пройдем по элементам
		foreach (DiffItem diffItem in diffItems) {
			GameObject leftItem = diffItem.leftItem;
			GameObject rightItem = diffItem.rightItem;
			Vector2 itemPos;

			//если левый найден
			if (leftItem) {
				// A missing counterpart is created at the same local position under the other
				// image, so both spots share coordinates.
				itemPos = leftItem.transform.localPosition;

				//если правого нет
				//создадим правый
				if (!rightItem) {
					// The created object gets no collider here, so ActivateFindItem relies on one
					// being added elsewhere or on the item already having one.
					rightItem = new GameObject (leftItem.name + "_added");
					rightItem.transform.SetParent (rightImage.transform);
					rightItem.transform.localScale = Vector2.one;
					diffItem.rightItem = rightItem;
				}
				rightItem.transform.localPosition = itemPos;
			}

			//если был найден правый
			else {
				// Reached when leftItem is missing; this assumes rightItem is set, since an item
				// with neither spot throws here.
				itemPos = rightItem.transform.localPosition;
				//создадим левый
				leftItem = new GameObject (rightItem.name + "_added");
				leftItem.transform.SetParent (leftImage.transform);
				leftItem.transform.localScale = Vector2.one;
				diffItem.leftItem = leftItem;
				leftItem.transform.localPosition = itemPos;
			}

			//добавим анимации
			PrepareItem (leftItem, findSpotAnimRes, this);
			PrepareItem (rightItem, findSpotAnimRes, this);
		}

		float topY = topStarPosition.localPosition.y;
		float bottomY = bottomStarPosition.localPosition.y;

		Transform parentT = topStarPosition.transform.parent;

		// Stars are spread evenly from top to bottom; with 5 items and topY 2, bottomY -2, the gap
		// is 1 and the stars sit at 2, 1, 0, -1, -2.
		int itemsCount = diffItems.Length;

		//отступ между звездами
		float gap = (topY - bottomY) / (itemsCount - 1);

		//загрузим префаб
		UnityEngine.Object diffStarRes = Resources.Load ("Prefabs/Puzzle/SpotDiffGuiStar");
		//массив ссылок звезд
		_diffStars = new GameObject[itemsCount];
		//начнем создание и позиционирование звезд
		for (int i = 0; i < itemsCount; i++) {
			// A star that fails to instantiate leaves a null slot, which ResetPuzzle and ItemFound
			// would then dereference.
			GameObject star = Instantiate (diffStarRes) as GameObject;
			if (star) {
				//сделаем перемещения
				//поключим к родитлю
				star.transform.SetParent (parentT);
				//позиционируем
				star.transform.localPosition = new Vector2 (0, topY - i * gap);
				//запомним ссылку
				_diffStars [i] = star;
			}
		}
	}

	/// <summary>
	/// Подготовка отдельного item поиска
	/// </summary>
	/// <param name="item">GameObject - предмет</param>
	/// <param name="animPrefab">Object - анимация найденного предмета</param>
	private void PrepareItem (GameObject item, UnityEngine.Object animPrefab, PuzzleSpotDifference puzzleSpotDifference)
	{

		//инстацируем и добавим к item анимацию
		GameObject anim = Instantiate (animPrefab) as GameObject;
		// The tag is how PlayAnim later finds this child among the item's children.
		if (anim) {
			anim.tag = TAG_FIND_ANIM;//назначим тег для анимации
			anim.transform.SetParent (item.transform);
			anim.transform.position = item.transform.position;
		}
			
		//TouchResponse
		TouchResponse tr = item.AddComponent<TouchResponse> ();
		// Every spot, including a created one, reports taps back to this puzzle.
		tr.puzzleSpotDifference = puzzleSpotDifference;
	}

	protected override void StartAction ()
	{
		taskText.text = "Найди отличия между\nлевой и правой картинками";
		ResetPuzzle ();
	}

	/// <summary>
	/// Rearms every spot (collider on, not found, empty animation), clears the count and dims all
	/// stars.
	/// </summary>
	void ResetPuzzle ()
	{
		foreach (DiffItem diffItem in diffItems) {
			ActivateFindItem (diffItem.leftItem, true, "Empty");
			ActivateFindItem (diffItem.rightItem, true, "Empty");
		}
		_spottedItemsCount = 0;
		foreach (GameObject item in _diffStars) {
			item.GetComponent<Animator> ().Play ("Empty");
		}
	}

	public void ItemFound (GameObject item)
	{
		//говорим похвалу
		PlayGoodBoySpeech ();
		//ищем какой айтем есть item
		foreach (DiffItem diffItem in diffItems) {
			GameObject leftItem = diffItem.leftItem;
			GameObject rightItem = diffItem.rightItem;

			// Both spots of the pair are deactivated together, so tapping the second one
			// afterwards does nothing.
			if (leftItem.gameObject == item || rightItem.gameObject == item) {
				//запустим анимацию похвалы где один из айтемов
				ActivateFindItem (leftItem, false, TAG_FIND_ANIM);
				ActivateFindItem (rightItem, false, TAG_FIND_ANIM);

				//воспроизведем звук
				if (itemSound) {
					itemSound.Play ();
				}
				break;
			}
		}
		//отобразим похвалу
		//бежим по звездам
		_spottedItemsCount++;
		// Stars light in order from the top; the count must stay at or below the star count, which
		// holds because each pair is deactivated after its first tap.
		_diffStars [_spottedItemsCount - 1].GetComponent<Animator> ().Play ("Activate");
		//проверим не все ли собрано
		CheckGameFinished ();
	}

	void ActivateFindItem (GameObject item, bool isActive, string animationName)
	{
		// itemWasFound is the inverse of being active, and IsPuzzleFinished reads it on both
		// sides.
		item.GetComponent<TouchResponse> ().itemWasFound = !isActive;
		item.GetComponent<Collider2D> ().enabled = isActive;
		PlayAnim (item, animationName);
	}

	/// <summary>
	/// The puzzle is finished only when both spots of every pair are marked found.
	/// </summary>
	public override bool IsPuzzleFinished ()
	{
		foreach (DiffItem diffItem in diffItems) {
			TouchResponse trLeft = diffItem.leftItem.GetComponent<TouchResponse> ();
			TouchResponse trRight = diffItem.rightItem.GetComponent<TouchResponse> ();
			if (!trLeft.itemWasFound || !trRight.itemWasFound) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Only the first child tagged as the find animation is played; an item without one is left
	/// silent.
	/// </summary>
	void PlayAnim (GameObject foundedItem, string animationName)
	{
		foreach (Transform child in foundedItem.transform) {
			if (TAG_FIND_ANIM.Equals (child.tag)) {
				child.GetComponent<Animator> ().Play (animationName);
				return;
			}
		}
	}
}
