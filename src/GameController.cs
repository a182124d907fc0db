/*
 * Scene-wide singleton that drives chapter flow. Awake caches the sibling controllers, and Start
 * initialises actors, decorations and scenarios, then starts the current chapter. NextChapter
 * checks a navigation request against its guards and may send an unfinished mini-game to a skip
 * window. Otherwise NextChapterCoroutine fades in, stops the chapter, changes chapterNum, fades
 * out and starts the new chapter. StartChapter waits for an ad attempt, prepares decorations,
 * buttons, puzzle and actors, chooses the music and hands the scenario to ScenarioController.
 * PauseGame and ResumeGame freeze the time scale and pause or resume audio.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(ParallaxController))]
[RequireComponent(typeof(WindowsController))]
[RequireComponent(typeof(BackEventsProcessor))]
[RequireComponent(typeof(ActorsController))]
[RequireComponent(typeof(ScenarioController))]
[RequireComponent(typeof(DecorationController))]
public class GameController : MonoBehaviour {
	/// <summary>
	/// Audio sources on objects with this tag keep playing through PauseGame.
	/// </summary>
	public const string TAG = "GameController";

	public static GameController instance;
	public Button nextBtn;
	public Button prevBtn;
	public Button homeBtn;
	public Button pauseBtn;
	
	/// <summary>
	/// 1-based: GetCurrentScenario reads scenarios[chapterNum - 1].
	/// </summary>
	public int chapterNum;

	/// <summary>
	/// Reset to false by every StartChapter; while true, NextChapter lets an unfinished mini-game
	/// be left and ignores open windows.
	/// </summary>
	[HideInInspector]
	public bool canSkipMiniGame;

	[HideInInspector]
	public AbstractPuzzle puzzleScript;

	/// <summary>
	/// True for the whole of NextChapterCoroutine and after GoToMainMenu; blocks NextChapter
	/// (except on chapter 1) and CanInteractWithGame.
	/// </summary>
	[HideInInspector]
	public bool changingChapters;
	
	private GameObject _puzzleGui;
	
	/// <summary>
	/// Captured once in Awake; sources created later are never paused by PauseGame.
	/// </summary>
	private AudioSource[] _allAudioSources;
	private List<AudioSource> _pausedAudioSource = new List<AudioSource>();
	
	[HideInInspector]
	public DecorationController decorationController;
	
	[HideInInspector]
	public ScenarioController scenarioController;

	private BackEventsProcessor _backEventsProcessor;
	private ActorsController _actorsController;
	
	[HideInInspector]
	public bool gameRunning = true;

	public GameObject gameGuiPanel;

	private const float START_FIRST_CHAPTER_DELAY = 2.3f;

	private void Awake() {
		instance = this;
		changingChapters = false;
		_backEventsProcessor = GetComponent<BackEventsProcessor>();
		_actorsController = GetComponent<ActorsController>();
		decorationController = GetComponent<DecorationController>();
		scenarioController = GetComponent<ScenarioController>();
		_allAudioSources = FindObjectsOfType<AudioSource>();
	}

	private void Start() {
		_actorsController.InitActors();
		decorationController.InitDecorations();
		scenarioController.Init();

		// Passing true makes StartChapter read the first chapter's own keepPreviousMusic flag.
		StartCoroutine(StartChapter(true));
	}

	public void NextChapter(bool isNext) {
		int scenariosCount = scenarioController.scenarios.Count;
		AbstractScenario curScenario = GetCurrentScenario();
		
		// Ignored requests: Next on the last chapter (for example chapterNum 5 of 5), Prev on
		// chapter 1, a change already running, an open window without skip permission, or a story
		// chapter with no active scenario coroutines. The last two guards and the
		// change-in-progress guard do not apply on chapter 1.
		if (
			(isNext && chapterNum == scenariosCount) || // Кнопка "Далее", но уже последняя глава
			(!isNext && chapterNum == 1) || // Кнопка "Пред", но уже первая глава
			(chapterNum != 1 && changingChapters) || // Уже идет смена главы
			(WindowsController.instance.HasActiveWindows() && chapterNum != 1 && !canSkipMiniGame) || // Открыто стороннее окно
			(curScenario.scenatioType == AbstractScenario.Type.Chapter && scenarioController.activeCoroutines.Count == 0) // Все видео отыграли
		) return;

		// Clears the NextBtn animation that the win sequence starts.
		nextBtn.GetComponent<Animator>().Play("Empty");

		// An unfinished mini-game is paused and the skip window is shown instead of changing
		// chapter.
		if (curScenario.scenatioType == AbstractScenario.Type.MiniGame && 
            !puzzleScript.IsPuzzleFinished() && 
            !canSkipMiniGame) {
			puzzleScript.puzzleRunning = false;
			WindowsController.instance.ShowSkipMiniGameWindow(isNext);
			return;
		}

		StartCoroutine(NextChapterCoroutine(isNext));
	}

	IEnumerator NextChapterCoroutine(bool isNext) {
		changingChapters = true;
		// StopChapter runs only after the fade-in finishes, so the teardown is hidden.
		yield return StartCoroutine(WindowsController.instance.FadeInScreenCor(1f));
		StopChapter(isNext);
		if (isNext) {
			chapterNum++;
		} else {
			chapterNum--;
		}
		StartCoroutine(WindowsController.instance.FadeOutScreenCor());
		yield return StartCoroutine(StartChapter(isNext));
		changingChapters = false;
	}

	AbstractScenario GetCurrentScenario() {
		return scenarioController.scenarios[chapterNum - 1];
	}

	/// <summary>
	/// Because chapterNum is 1-based, index chapterNum is the scenario after the current one.
	/// </summary>
	AbstractScenario GetNextScenario() {
		List<AbstractScenario> scn = scenarioController.scenarios;
		bool chapterValid = (chapterNum <= scn.Count);
		return (chapterValid) ? scn[chapterNum] : null;
	}

	IEnumerator StartChapter(bool isNext) {
		yield return StartCoroutine(AdManager.instance.TryAd(chapterNum));

        AbstractScenario scenario = PrepareChapter();
		canSkipMiniGame = false;

		StartCoroutine(WindowsController.instance.FadeOutScreenCor());

		if (chapterNum == 1) {
			yield return new WaitForSeconds(START_FIRST_CHAPTER_DELAY);
		}

		AbstractScenario currentScenario = GetCurrentScenario();
		// Going forward uses the new chapter's own flag; going back uses the flag of the chapter
		// after it, the one just left; for example, moving from 4 back to 3 reads scenario 4's
		// keepPreviousMusic.
		bool keepPrevMusic = (isNext) ? currentScenario.keepPreviousMusic : GetNextScenario().keepPreviousMusic;

		if (!keepPrevMusic) {
			decorationController.StartDecorationsMusic(currentScenario.decorationMusic);
		}

		scenarioController.ProcessScenario(scenario);
	}
	
	/// <summary>
	/// Runs before chapterNum changes, so the current scenario is the one being left and the next
	/// scenario is its successor.
	/// </summary>
	void StopChapter(bool isNext) {
		scenarioController.StopScenario(chapterNum);
		bool keepPrevMusic = (isNext) ? GetNextScenario().keepPreviousMusic : GetCurrentScenario().keepPreviousMusic;
		// Before CleanDecorations, which clears currentDecoration.
		_backEventsProcessor.StopClickableEvens(decorationController.currentDecoration);

		decorationController.CleanDecorations(keepPrevMusic);

		_actorsController.CleanActors();

		// puzzleScript is not cleared here, so it still points at the most recent mini-game's
		// puzzle.
		if (puzzleScript) {
			puzzleScript.StopPuzzle();
		}

		_puzzleGui = null;
	}

	AbstractScenario PrepareChapter() {
		AbstractScenario scenario = GetCurrentScenario();

		decorationController.SetDecorationsToStartChapter(scenario);

		AbstractScenario.Type scenarioType = scenario.scenatioType;

		// The game panel is shown only for Chapter and MiniGame scenarios.
		gameGuiPanel.SetActive(
			scenarioType == AbstractScenario.Type.Chapter // Отображаем панель если текущий сценарий является историей
			|| AbstractScenario.Type.MiniGame == scenarioType // Или является мини-игрой
		);

		// Chapter 1 hides Prev, and the last chapter shows Home in place of Next.
		if (gameGuiPanel.activeSelf) {
			prevBtn.gameObject.SetActive(chapterNum != 1);
			bool isLastChapter = (chapterNum == scenarioController.scenarios.Count);
			nextBtn.gameObject.SetActive(!isLastChapter);
			homeBtn.gameObject.SetActive(isLastChapter);
		}

		// Must come after SetDecorationsToStartChapter so currentDecoration is the new one, which
		// must carry an AbstractPuzzle.
		if (scenarioType == AbstractScenario.Type.MiniGame) {
			puzzleScript = decorationController.currentDecoration.GetComponent<AbstractPuzzle>();
			_puzzleGui = puzzleScript.puzzleGui;
			if (_puzzleGui) _puzzleGui.SetActive(true);
			puzzleScript.StartPuzzle();
		}

		_actorsController.SetActorsToStartChapter(scenario);

		return scenario;
	}

	public void PlayClickableEvent(ClickableEvent cEvent) {
        if (!gameRunning) {
            return;
        }

        _backEventsProcessor.PlayClickableEvent(cEvent);
	}

	/// <summary>
	/// A time scale of 0 halts scaled WaitForSeconds and deltaTime-driven motion; only sources that
	/// were playing are recorded, so ResumeGame does not start silent ones.
	/// </summary>
	public void PauseGame() {
		Time.timeScale = 0f;	// Замораживаем время
		
		foreach (AudioSource audioSource in _allAudioSources) {
			if (TAG == audioSource.gameObject.transform.tag) {
			    continue;
			}
			if (audioSource.isPlaying) {
			    _pausedAudioSource.Add(audioSource);
			    audioSource.Pause();
			}
		}
		
		gameRunning = false;
	}

	public void ResumeGame() {
		Time.timeScale = 1f;	// Оттаиваем время
		foreach (AudioSource audioSource in _pausedAudioSource) {
			audioSource.Play();
		}
		_pausedAudioSource.Clear();
		gameRunning = true;
	}

	/// <summary>
	/// The time scale is restored because the next scene needs normal time; changingChapters blocks
	/// input while loading.
	/// </summary>
	public void GoToMainMenu() {
		Time.timeScale = 1f;	// Оттаиваем время
		changingChapters = true;
		SceneLoader.instance.LoadMainMenu();
	}

	public bool CanInteractWithGame() {
		return gameRunning
		    && !changingChapters
		    && !WindowsController.instance.HasActiveWindows();
	}

	/// <summary>
	/// Only the search-items puzzle has a per-item word to pronounce.
	/// </summary>
	public void PronounceCurrentItemWord() {
		if (puzzleScript is PuzzleSearchItems) {
			((PuzzleSearchItems)puzzleScript).PronounceCurrentItemWord();
		}
	}

	public void PronounceCurrentTask() {		
		puzzleScript.PronounceCurrentTask();
	}
}
