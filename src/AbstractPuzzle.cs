/*
 * Base class for the mini-game puzzles. Awake finds the shared win panel, tags the speech sources,
 * caches the GUI animator, loads the praise clips and sets up the task text. GameController calls
 * StartPuzzle when a mini-game chapter begins and StopPuzzle when it is left. Each subclass fills
 * in StartAction and IsPuzzleFinished, and the win sequence runs through ShowWinnerAction. The win
 * panel, its animator, the delay, the praise AudioSource and the clip array are static, so all
 * puzzle instances share them and each Awake overwrites them.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public abstract class AbstractPuzzle : MonoBehaviour {

    public GameObject puzzleGui;
    public AudioSource introSpeech;
    public AudioSource winSpeech;
    public AudioSource taskSpeech;
    public AudioSource itemSound;

    /// <summary>
    /// Holds the running win sequence so StopPuzzle can cut it off part-way.
    /// </summary>
    IEnumerator showWinCoroutine;


    protected Animator _puzzleGuiAnimator;
    protected Text taskText;

    /// <summary>
    /// Static and looked up by name, so every puzzle drives the same panel.
    /// </summary>
    static GameObject _puzzleWinPanel;
    protected static Animator _puzzleWinPanelAnimator;

    [HideInInspector]

    public bool puzzleRunning;

    /// <summary>
    /// Set true at the end of StartPuzzle and false in StopPuzzle; gates PronounceCurrentTask and
    /// the subclasses' click handling.
    /// </summary>
    [HideInInspector]
    public bool canInterract;

    static WaitForSeconds _nextBtnTimeDelay;

    protected virtual void Awake() {
        // GameObject.Find returns only active objects, so the panel must be active at this point
        // or the next line throws.
        _puzzleWinPanel = GameObject.Find("PuzzleWinPanel");
        _puzzleWinPanelAnimator = _puzzleWinPanel.GetComponent<Animator>();
        _nextBtnTimeDelay = new WaitForSeconds(2f);

        if (introSpeech) {
            introSpeech.gameObject.tag = "Speech";
        }
        if (winSpeech) {
            winSpeech.gameObject.tag = "Speech";
        }
        if (taskSpeech) {
            taskSpeech.gameObject.tag = "Speech";
        }
        if (puzzleGui) {
            _puzzleGuiAnimator = puzzleGui.GetComponent<Animator>();
        }
        // Each puzzle adds its own AudioSource, but the static field keeps only the one added by
        // the puzzle that woke last.
        _audioSrc = gameObject.AddComponent<AudioSource>();
        _goodBoySpeeches = Resources.LoadAll<AudioClip>("Speech/good_boy");

        // Runs last in Awake; the base version needs puzzleGui and a "TaskText" child under it.
        InitTaskTextAndSpeech();

    }

    static AudioSource _audioSrc;
    static AudioClip[] _goodBoySpeeches;
    /// <summary>
    /// Nullable so the first call has no previous clip to avoid; for example, with 3 clips and 1
    /// played last, draws of 1 are repeated until 0 or 2 comes up.
    /// </summary>
    private int? _lastGoodBoySpeechIndex;

    protected void PlayGoodBoySpeech() {
        // Draws again until the clip differs from the last one when there is another clip; with no
        // clips Range returns 0 and the indexing throws.
        var randomIndex = Random.Range(0, _goodBoySpeeches.Length);
        if (_lastGoodBoySpeechIndex != null && _goodBoySpeeches.Length > 1) {
            while (_lastGoodBoySpeechIndex == randomIndex) {
                randomIndex = Random.Range(0, _goodBoySpeeches.Length);
            }
        }

        _audioSrc.PlayOneShot(_goodBoySpeeches[randomIndex]);
        _lastGoodBoySpeechIndex = randomIndex;
    }

    protected virtual void InitTaskTextAndSpeech() {
        taskText
            = puzzleGui.transform.Find("TaskText").GetComponent<Text>();
    }

    void Start() {
        puzzleRunning = true;
    }
    
    public void StartPuzzle() {
        if (introSpeech) {
            introSpeech.Play();
        }
        // The panel appears 2 seconds later, while the intro speech starts at once; canInterract
        // is set after StartAction, so any value StartAction gives it is overwritten.
        StartCoroutine(ShowBottomPanel());
        StartAction();
        canInterract = true;
    }

    IEnumerator ShowBottomPanel() {
        if (_puzzleGuiAnimator) {
            yield return new WaitForSeconds(2f);
            _puzzleGuiAnimator.Play("PanelShow");
        } else {
            // Without an animator the coroutine just ends after one frame.
            yield return null;        
        }
    }

    public void StopPuzzle() {
        if (showWinCoroutine != null) {
            StopCoroutine(showWinCoroutine);
        }
        if (introSpeech) {
            introSpeech.Stop();
        }
        if (winSpeech) {
            winSpeech.Stop();
        }
        canInterract = false;
        _puzzleWinPanelAnimator.Play("HidePanel");
        DoStopActions();
    }

    /// <summary>
    /// The base version assumes puzzleGui had an Animator.
    /// </summary>
    protected virtual void DoStopActions() {
        _puzzleGuiAnimator.Play("BottomPosition");
        _puzzleWinPanelAnimator.Play("Empty");
    }
    
    public void CheckGameFinished() {
        if (IsPuzzleFinished()) {
            ShowWinnerAction();
        }
    }

    protected void ShowWinnerAction() {
        showWinCoroutine = ShowWinnerActionCoroutine();
        StartCoroutine(showWinCoroutine);
    }

    /// <summary>
    /// Timing: the panel shows at 0.8 s; with a win speech, that speech starts at 2.0 s and the
    /// next button animates at 4.0 s, otherwise at 2.8 s.
    /// </summary>
    IEnumerator ShowWinnerActionCoroutine() {
        yield return new WaitForSeconds(.8f);

        // The win panel must also carry an AudioSource and an Image.
        _puzzleWinPanel.GetComponent<AudioSource>().Play();
        _puzzleWinPanel.GetComponent<Image>().enabled = true;

        _puzzleWinPanelAnimator.Play("ShowPanel");
        if (winSpeech) {
            yield return new WaitForSeconds(1.2f);
            winSpeech.Play();
        }

        yield return _nextBtnTimeDelay;

        GameController.instance.nextBtn.GetComponent<Animator>().Play("NextBtn");
    }

    public abstract bool IsPuzzleFinished();
    protected abstract void StartAction();

    public void PronounceCurrentTask() {
        if (!canInterract) {
            return;
        }
        if (taskSpeech) {
            taskSpeech.Play();
        }
    }
}
