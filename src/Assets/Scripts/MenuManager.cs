/*
 * Drives the main menu scene. It switches between the main menu and level-selection panels,
 * unlocks level buttons from saved progress, toggles global audio and loads level scenes. Start
 * clears the Pause, GameOver and LevelClear keys. It then hides each lock whose number is at most
 * the saved "Level" value, which GameManager raises when a level is cleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
    public GameObject mainMenu, levelselectionpanel;
    public int Currentlevel;
    public int sound;
    public GameObject soundbutton;
    public Sprite soundon, soundoff;
    public GameObject lockLevel1, locklevel2, locklevel3, locklevel4, locklevel5, locklevel6;
    public GameObject Level0, Level1, level2, level3, level4, level5, level6;
    // Use this for initialization
    void Start()
    {
        PlayerPrefs.SetInt("Pause", 0);
        PlayerPrefs.SetInt("GameOver", 0);
        PlayerPrefs.SetInt("LevelClear", 0);
        PlayerPrefs.Save();

       
        // A missing "Level" key reads as 0, so every lock stays visible; a saved 3 hides locks 1
        // to 3 and leaves 4 to 6 shown.
        if (PlayerPrefs.GetInt("Level") >= 1)
        {
            lockLevel1.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level") >= 2)
        {
            locklevel2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level") >= 3)
        {
            locklevel3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level") >= 4)
        {
            locklevel4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level") >= 5)
        {
            locklevel5.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level") >= 6)
        {
            locklevel6.SetActive(false);
        }
    }
    public void soundlogic()
    {
        // sound == 1 means audio is muted, so this press unmutes it. The saved "sound" key uses
        // the opposite meaning: 1 for on, 0 for off.
        if (sound == 1)
        {
            AudioListener.pause = false;
            sound = 0;
            soundbutton.GetComponent<Image>().sprite = soundon;
            PlayerPrefs.SetInt("sound", 1);
            PlayerPrefs.Save();

        }
        else
        {
            sound = 1;
            // AudioListener.pause silences all audio in the game, not just this scene.
            AudioListener.pause = true;
            soundbutton.GetComponent<Image>().sprite = soundoff;
            PlayerPrefs.SetInt("sound", 0);
            PlayerPrefs.Save();
        }
    }
    //MAinmenu buttons
    // Update is called once per frame
    void Update()
    {
        // Escape, which Unity also reports for the Android back button, quits only while the main
        // menu panel is showing.
        if (mainMenu.activeSelf && Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }


    public void play()
    {
        mainMenu.SetActive(false);
        levelselectionpanel.SetActive(true);
    }
    public void MoreApps()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
    }
    public void ShareApps()
    {
        // Opens the same store page as MoreApps.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
    }
    public void Exit()
    {
        Application.Quit();
    }

    //LevelSelectionsButtons

    public void startLevel0()
    {
        // The level's GameManager.Start sets Pause back to 0 once the scene loads.
        PlayerPrefs.SetInt("Pause", 1);
        Application.LoadLevel(1);

    }
    public void startLevel1()
    {
        PlayerPrefs.SetInt("Pause", 1);
        // Each startLevel handler loads the scene one index above its level number, because index
        // 0 holds this menu.
        Application.LoadLevel(2);
       

    }
    public void startLevel2()
    {
        PlayerPrefs.SetInt("Pause", 1);
        Application.LoadLevel(3);
    }
    public void startLevel3()
    {
        PlayerPrefs.SetInt("Pause", 1);
        Application.LoadLevel(4);
    }
    public void startLevel4()
    {
        PlayerPrefs.SetInt("Pause", 1);
        Application.LoadLevel(5);
    }
    public void startLevel5()
    {
        PlayerPrefs.SetInt("Pause", 1);
        Application.LoadLevel(6);
    }
    public void startLevel6()
    {
        PlayerPrefs.SetInt("Pause", 1);
        Application.LoadLevel(7);
    }

    //Back to main menu
    public void Backlevel()
    {
        // Reverses play(), bringing the main menu back.
        levelselectionpanel.SetActive(false);
        mainMenu.SetActive(true);
    }
}
