using UnityEngine;

public class TouchResponse : MonoBehaviour
{
	//ссылка на пазл поиска отличий
	[HideInInspector]
	public
	PuzzleSpotDifference puzzleSpotDifference;
	//был ли найден елемент, чтобы избежать многократных вызовов при нажатии на один объект
	[HideInInspector]
	public
	bool itemWasFound = false;

	/// <summary>
	/// The itemWasFound check stops repeated taps on the same object from counting twice; taps are
	/// also ignored while the game is blocked or a window is open.
	/// </summary>
	void OnMouseDown ()
	{
		if (itemWasFound || !GameController.instance.CanInteractWithGame() || WindowsController.instance.HasActiveWindows()) {
			return;
		}
		// This is set before the callback, and the puzzle then sets it on the paired spot as well.
		itemWasFound = true;
		//распознан тап компонента
		puzzleSpotDifference.ItemFound (gameObject);
	}
}
