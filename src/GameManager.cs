/*
 * Holds the game state through the static instance. It tracks IDLE or PAUSE in gameState, freezes
 * and resumes Unity time, and asks WindowManager to show the tutorial, pause and result windows.
 * pauseGame saves the current state so that restoreGame can return to it, while restartGame and
 * continueGame force IDLE. Delayed steps use Invoke with method names given as strings.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class GameManager : MonoBehaviour
{
    public static GameManager instance
    {
        get;
        set;
    }

    public GameState gameState;
    
    public bool doingTutorial;

    private GameState previousGameState;

    private bool isFirstDead = true;

    public GameObject dummyEnemy;

    public AudioClip bgm;

    private void Awake()
    {
        // The first GameManager to wake keeps the static slot, and later ones leave it unchanged.
        // PrefManager.instance and WindowManager.instance must already be set when this runs.
        if (instance == null)
        {
            instance = GetComponent<GameManager>();
        }

        if (PrefManager.instance.getIntValue("didTutorial").Equals(0))
        {
            WindowManager.instance.show(WindowManager.TUTORIAL);
        }
    }

    private void Start()
    {
        SoundManager.instance.bgmAudioSource.clip = bgm;
        SoundManager.instance.playBgm();
    }

    private void ifDidNotDoVisualGuideThenDontStartGame()
    {
        bool didVisualGuide = ObscuredPrefs.GetInt("didVisualGuide") == 1 ? true : false;

        if(!didVisualGuide)
        {
            dummyEnemy.SetActive(false);
            startGame(3.5f);  
        }
    }

    public void startGame(float after = 0)
    {
        if(after.Equals(0f))
        {
            startGameIdle();   
        }
        else
        {
            // Invoke looks the method up by its name and counts scaled time. Renaming
            // startGameIdle breaks the call, and the delay does not advance while Time.timeScale
            // is 0.
            Invoke("startGameIdle", after);
        }        
    }

    private void startGameIdle()
    {
        gameState = GameState.IDLE;
    }

    public void pauseGame(bool withoutPauseWindow = false)
    {
        // A second pauseGame before restoreGame records PAUSE here, so the later restoreGame
        // returns to PAUSE.
        previousGameState = gameState;
        gameState = GameState.PAUSE;
        Time.timeScale = 0;

        if(!withoutPauseWindow)
        {
            WindowManager.instance.show(WindowManager.PAUSE);    
        }        
    }

    public void restartGame(bool isHideAll = true)
    {
        gameState = GameState.IDLE;
        Time.timeScale = 1;

        if (isHideAll)
        {
            WindowManager.instance.hideAll();
        }
    }

    public void restoreGame(bool isHideAll = false)
    {
        gameState = previousGameState;
        Time.timeScale = 1;

        if (isHideAll)
        {
            WindowManager.instance.hideAll();
        }
    }

    public void endGame()
    {
        gameState = GameState.PAUSE;
        SoundManager.instance.playEffect(GlobalConstants.SOUND_DEAD);
        // Time is resumed so that the 0.9 s Invoke below can elapse; gameState stays PAUSE until a
        // window action changes it.
        Time.timeScale = 1;

        Invoke("showProperWindow", 0.9f);
    }

    public void onGameSceneChange()
    {
        
    }

    private void showProperWindow()
    {
        WindowManager.instance.show(WindowManager.RESULT);
    }

    public void continueGame()
    {
        WindowManager.instance.hideAll();
        gameState = GameState.IDLE;
    }

    public bool isGameStateIdle()
    {
        if(gameState.Equals(GameState.IDLE))
        {
            return true;
        }

        return false;
    }

    public void onOneMoreChanceRewardVideoEnd()
    {
        continueGame();
    }

    public void onCoinRewardVidioEnd()
    {
        CoinManager.instance.addRandomCoin();
    }

    void OnApplicationPause(bool pauseStaus)
    {
        
    }
}
