/*
 * One card of the memory puzzle. SetCard finds the back, image and face child renderers on first
 * use, then stores the id and sprite. A click hides the back and reports the card to the parent
 * puzzle, which compares pairs and calls Unreveal to show the back again.
 */
using UnityEngine;

[RequireComponent(typeof (Collider2D))]
public class MemoryCard : MonoBehaviour {

	[HideInInspector]
	public PuzzleMemoryCards parentPuzzle;

	SpriteRenderer _cardBack;

	[HideInInspector]
	public SpriteRenderer cardImage;

	[HideInInspector]
	public SpriteRenderer cardFace;

	AudioSource _sound;

	[HideInInspector]
	public int _id;

    void Awake() {
        _sound = GetComponent<AudioSource>();
    }

    public void OnMouseDown() {
        if (!GameController.instance.CanInteractWithGame()
            || !parentPuzzle.canInterract) {
            return;
        }

        // Only a covered card can be revealed, and only while no second card is awaiting its match
        // check.
        if (_cardBack.gameObject.activeSelf && parentPuzzle.canReveal) {
			_cardBack.gameObject.SetActive(false);
			parentPuzzle.CardRevealed(this);
			_sound.Play();
		}
	}

	public void SetCard(int id, Sprite image) {
		if (!_cardBack) {
			_cardBack = transform.FindChild("card_back").GetComponent<SpriteRenderer>();
		}
		if (!cardImage) {
			cardImage = transform.FindChild("card_image").GetComponent<SpriteRenderer>();
		}
		if (!cardFace) {
			cardFace = transform.FindChild("card_face").GetComponent<SpriteRenderer>();
		}

		_id = id;
		cardImage.sprite = image;
	}

	public void Unreveal() {
		if (_cardBack) {
			_cardBack.gameObject.SetActive(true);
		}
	}

}
