/*
 * Memory-pair puzzle on a 2×5 grid. Start clones the card prefab ten times and lays the clones
 * out. Each StartAction shuffles five id pairs, assigns the sprites, covers every card and resets
 * the score. The second card revealed triggers CheckMatch, which greys and counts a matching pair,
 * or flips a mismatched pair back after 0.7 s.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class PuzzleMemoryCards : AbstractPuzzle {

	public const int gridRows = 2;
	public const int gridCols = 5;
	public const float offsetX = 2.5f;
	public const float offsetY = 3.3f;

	[SerializeField]
	Sprite[] images;

	[SerializeField]
	MemoryCard origCardPrefab;
	
	MemoryCard _firstRevealed;
	MemoryCard _secondRevealed;

	int _score = 0;

	Color
		DEFAULT = new Color(1f, 1f, 1f, 1f),
		GREY = new Color(.5f, .5f, .5f, 1f);

	readonly List<MemoryCard> cards = new List<MemoryCard>();
    /// <summary>
    /// Two copies of each id 0–4, one per card, so images needs at least five sprites.
    /// </summary>
    readonly int[] numbers = new[] { 0, 0, 1, 1, 2, 2, 3, 3, 4, 4 };

    static readonly WaitForSeconds UNREVEAL_DELAY = new WaitForSeconds(0.7f);

    void Start() {
		Vector3 startPos = origCardPrefab.transform.localPosition;

		for (int i = 0; i < gridCols; i++) {
			for (int j = 0; j < gridRows; j++) {
				MemoryCard card = Instantiate<MemoryCard>(origCardPrefab);
				card.transform.SetParent(gameObject.transform, false);
				card.parentPuzzle = this;

				// Example: column 2, row 1 gives x = startX + 5 and y = startY − 3.3.
				float posX = offsetX * i + startPos.x;
				float posY = -offsetY * j + startPos.y;

				card.transform.localPosition = new Vector3(posX, posY, startPos.z);
				cards.Add(card);
			}
		}
	}

	protected override void StartAction() {
		taskText.text = "Найди парные карточки";

		_score = 0;
		_firstRevealed = null;
		_secondRevealed = null;
		
		Shuffle(numbers);
		for (var cIndex = 0; cIndex < gridCols; cIndex ++) {
			for (var rIndex = 0; rIndex < gridRows; rIndex ++) {
				// rIndex * gridCols + cIndex covers 0–9 once each, so every card gets exactly one
				// entry of numbers.
				var idx = rIndex * gridCols + cIndex;
				var imageId = numbers[idx];
				cards[idx].SetCard(imageId, images[imageId]);
			}
		}

		foreach (MemoryCard card in cards) {
			card.Unreveal();
			ChangeCardColor(card, DEFAULT);
		}
    }

    public override bool IsPuzzleFinished() {
		// With 10 cards the puzzle is finished at 5 matches.
		return _score == (cards.Count / 2);
	}

    /// <summary>
    /// False while a pair is being checked, which blocks a third reveal.
    /// </summary>
    public bool canReveal {
        get { return _secondRevealed == null; }
    }

    public void CardRevealed(MemoryCard card) {
		if (_firstRevealed == null) {
			_firstRevealed = card;
		} else {
			_secondRevealed = card;
			StartCoroutine(CheckMatch());
		}
	}

    IEnumerator CheckMatch() {
		if (_firstRevealed._id
            == _secondRevealed._id) {
            PlayGoodBoySpeech();
            _score++;
			itemSound.Play();

			ChangeCardColor(_firstRevealed, GREY);
			ChangeCardColor(_secondRevealed, GREY);
			CheckGameFinished();
		} else {
			// _secondRevealed stays set during the delay, so no other card can be revealed until
			// both flip back.
			yield return UNREVEAL_DELAY;
			_firstRevealed.Unreveal();
			_secondRevealed.Unreveal();
		}

		_firstRevealed = null;
		_secondRevealed = null;
	}

	void ChangeCardColor(MemoryCard card, Color newColor) {
        card.cardImage.color = newColor;
        card.cardFace.color = newColor;
    }

    public void Shuffle<T>(T[] arr) {
        for (int i = arr.Length - 1; i > 0; i--) {
            // Range with ints excludes its max, so i + 1 lets an element stay in place.
            var n = Random.Range(0, i + 1);
            var tmp = arr[i];
            arr[i] = arr[n];
            arr[n] = tmp;
        }
    }

}
