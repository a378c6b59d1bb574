/*
 * Runs one level's session. It manages a countdown timer, a static health value, and the gameplay,
 * pause, game-over and level-clear panels. Update counts the time down while isgaming is true and
 * turns an expired timer or health at or below zero into isgameover. It also shows the matching
 * end panel. Button handlers pause, resume, restart or change scene, and they set Time.timeScale
 * to 0 or 1 to freeze or resume play.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{

    public GameObject gamePlayDialodge;
    public GameObject gameOverDialodge;
    public GameObject pauseMenuDialodge;
    public GameObject levelClearDialodge;
    public int LevelNum;
    public Text timeTxt;
    public float timeValue;
    public bool isgaming;
    public bool isgameover;
    public bool isLevelClear;
    public GameObject parkingSign;
    /// <summary>
    /// Static, so any script can change health without a reference to this object; Start sets it
    /// back to 100 each time a level scene starts.
    /// </summary>
    public static int playerHealth;
    public Image healthImage;
    // Use this for initialization
    void Start()
    {
        playerHealth = 100; 
        gamePlayDialodge.SetActive(true);
        isgaming = true;
        gameOverDialodge.SetActive(false);
        pauseMenuDialodge.SetActive(false);
        levelClearDialodge.SetActive(false);
        isgameover = false;
        PlayerPrefs.SetInt("Pause", 0);
        PlayerPrefs.SetInt("GameOver", 0);
        PlayerPrefs.SetInt("LevelClear", 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (isgaming)
        {
            // Pause, game over and level clear set isgaming to false and timeScale to 0, so the
            // clock holds still.
            timeValue -= Time.deltaTime;
        }
        // Shows minutes, whole seconds and tenths, with no zero padding. For example, 125.37 shows
        // " 2:5:3": 125.37/60 gives 2, 125.37%60 gives 5.37 and so 5, and 1253.7 gives 1253, which
        // %10 turns into 3.
        timeTxt.text = " " + (int)(timeValue / 60) + ":" + (int)(timeValue % 60) + ":" + (int)(timeValue * 10) % 10;
        // isLevelClear is set outside this class; while it stays true, LevelComplete runs again
        // every frame.
        if (isLevelClear)
        {
            parkingSign.SetActive(false);
            this.LevelComplete();
        }
        if (isgameover)
        {
            GameOver();
        }
        // The flag set here is only acted on by the isgameover check on the next frame.
        if (timeValue<=0)
        {
            isgameover = true;
        }
        if(playerHealth<=0)
        {
            isgameover = true;
        }
        Checkinghealth();
    }
    public void pause()
    {
        pauseMenuDialodge.SetActive(true);
        gamePlayDialodge.SetActive(false);
        isgaming = false;
        Time.timeScale = 0;
        PlayerPrefs.SetInt("Pause", 1);
    }
    public void Checkinghealth()
    {
        // Only exact multiples of ten from 10 to 100 change the bar. Any other value, such as 95
        // or 0, leaves the previous fill in place.
        if (playerHealth == 100)
        {
            healthImage.fillAmount = 1f;
        }
        else if(playerHealth == 90)
        {
            healthImage.fillAmount = .9f;
        }
        else if (playerHealth == 80)
        {
            healthImage.fillAmount = .8f;
        }
        else if (playerHealth == 70)
        {
            healthImage.fillAmount = .7f;
        }
        else if (playerHealth == 60)
        {
            healthImage.fillAmount = .6f;
        }
        else if (playerHealth == 50)
        {
            healthImage.fillAmount = .5f;
        }
        else if (playerHealth == 40)
        {
            healthImage.fillAmount = .4f;
        }
        else if (playerHealth == 30)
        {
            healthImage.fillAmount = .3f;
        }
        else if (playerHealth == 20)
        {
            healthImage.fillAmount = .2f;
        }
        else if (playerHealth == 10)
        {
            healthImage.fillAmount = .1f;
        }
    }
    public void resume()
    {
        pauseMenuDialodge.SetActive(false);
        gamePlayDialodge.SetActive(true);
        isgaming = true;
        Time.timeScale = 1;
    }
    public void Restart()
    {
        isLevelClear = false;
        isgameover = false;
        isgaming = true;
        Time.timeScale = 1;
        // Reloads the current scene by index, so the timer starts again from its scene value.
        Application.LoadLevel(Application.loadedLevel);
        PlayerPrefs.SetInt("GameOver", 1);
    }
    public void GameOver()
    {

        gameOverDialodge.SetActive(true);
        gamePlayDialodge.SetActive(false);
        isgaming = false;
        Time.timeScale = 0;
    }
    public void LevelComplete()
    {
        // "Level" holds the highest level number cleared and only ever rises. A missing key reads
        // as 0, so clearing level 3 after level 5 leaves 5.
        if (LevelNum > PlayerPrefs.GetInt("Level"))
        {
            PlayerPrefs.SetInt("Level", LevelNum);
        }

        levelClearDialodge.SetActive(true);
        gamePlayDialodge.SetActive(false);
        isgaming = false;
        Time.timeScale = 0;
    }
    public void Next()
    {
        PlayerPrefs.SetInt("LevelClear", 1);
        isLevelClear = false;
        Time.timeScale = 1;
        // Assumes the following level is the next scene index in build order.
        Application.LoadLevel(Application.loadedLevel + 1);
    }
    public void RestartGame()
    {
        isLevelClear = false;
        Time.timeScale = 1;
        Application.LoadLevel(1);
    }
    public void Menu()
    {
        Application.LoadLevel(0);
        Time.timeScale = 1;
        timeValue = 33333;
        isLevelClear = false;
    }

}
