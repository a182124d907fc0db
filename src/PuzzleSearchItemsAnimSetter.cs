/*
 * Sets the GameController puzzle's canInterract flag to true when AnimationStopped is called.
 */
using UnityEngine;

public class PuzzleSearchItemsAnimSetter : MonoBehaviour
{
    public void AnimationStopped()
    {
        GameController.instance.puzzleScript.canInterract = true;
    }
}
