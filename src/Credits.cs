/*
 * Scrolls a credits text upward at a steady rate after a one-second pause. Start fills the text
 * and records its anchored position as the reset point. ShowCredits snaps the text back there and
 * starts the scroll coroutine, and HideCredits stops that coroutine and snaps back again. Both
 * public methods depend on Start having run first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Credits : MonoBehaviour
{
    /// <summary>
    /// Scroll rate in UI units per second; the coroutine multiplies it by the frame time.
    /// </summary>
    const float TEXT_SPEED = 50f;
    /// <summary>
    /// Anchored Y at which scrolling ends and the text is held.
    /// </summary>
    const float MAX_TEXT_POS_Y = 1350f;
    const string CREDITS = " \n \n \n \n" +
        "       <b>Иван-царевич и Серый волк</b>\n" +
        "\n\n" +
        "Игра разработана в студии <b>BrilaNixStudio</b>." +               
        "\n\n\n\n" +        

        "Художник, голос за кадром: Соколова Анна \n" +
        "Программист: Орлов Дмитрий \n" +
        "\n" +
        "Музыка и звуки взяты со следующих ресурсов: \n" +
        "opengameart.org \n" +
        "Пользователи: \n" +
        "Ivo Martens, \n" +
        "pixeltone,  \n" +
        "loopsmith, \n" +
		"Dan Fairweather (chiptune-studio.example), \n" +
        "yYSoundCellarYy \n" +
        "\n" +
        "freesound.org \n" +
        "Пользователи: \n" +
        "waveform_ann, \n" +
        "Ben_K, \n" +
        "clickforge, \n" +
        "ambientia, \n" +
        "studiofoley, \n" +
        "humtone\n" +
        "\n\n\n\n" +
        "\n\n\n\n" +
        "\n\n" +
        ":) games@studio.example";

    [SerializeField]
    Text creditsText;
    Vector3 _startTextPos;

    IEnumerator _showCreditsCor;

    void Start()
    {
        creditsText.text = CREDITS;
        // Recorded once, so every later show or hide returns the text to this layout position.
        _startTextPos = creditsText.rectTransform.anchoredPosition;
    }

    public void ShowCredits()
    {
        creditsText.rectTransform.anchoredPosition = _startTextPos;
        // The enumerator is kept so HideCredits can stop this exact coroutine.
        _showCreditsCor = ShowCreditsCor();
        StartCoroutine(_showCreditsCor);
    }

    IEnumerator ShowCreditsCor()
    {
        yield return new WaitForSeconds(1f);

        // The position is tracked in a local float. With a start Y of 0, the text reaches 1350
        // after 27 seconds (1350 / 50), plus the first one-second wait.
        float tmpY = _startTextPos.y;
        while (tmpY < MAX_TEXT_POS_Y)
        {
            yield return null;

            tmpY += TEXT_SPEED * Time.deltaTime;
            creditsText.rectTransform.anchoredPosition = new Vector2(_startTextPos.x, tmpY);
        }
        // The last step can go past the limit, so the position is set to exactly MAX_TEXT_POS_Y.
        creditsText.rectTransform.anchoredPosition = new Vector2(_startTextPos.x, MAX_TEXT_POS_Y);
    }

    public void HideCredits()
    {
        StopCoroutine(_showCreditsCor);
        _showCreditsCor = null;
        creditsText.rectTransform.anchoredPosition = _startTextPos;
    }
}
