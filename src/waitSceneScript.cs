using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

/// <summary>
/// One script for several transition scenes; the Inspector flag that is set picks which sequence
/// Start runs.
/// </summary>
public class waitSceneScript : MonoBehaviour
{
    //Lets the script know what kind of scene it is on
    [Header("important booleans that see wich kind of scene")]
    public bool newsPaperScene;
    public bool showNightScene;
    public bool endOfNightScene;
    public bool deathScene;
    public bool theEndScene;
    public bool powerOutScene;

    //floats that take data from no longer active scenes
    [Header("float variables")]
    public float wichNight;
    public float sixNight;
    public float customNight;
    public int wichEnding;
    public int wichJumpScare;

    //for displaying the night number
    [Header("text to display night on")]
    public Text nightText;

    //flat for the amount of wait time
    public float waitTime;

    //sources from other scene needed
    [Header("Audio sources in scene")]
    public AudioSource hum;
    public AudioSource jingle;
    public AudioSource finalHum;

    [Header("freddy eye flashing")]
    public Animator freddyFlash;

    // Start is called before the first frame update
    void Start()
    {
        System.GC.Collect();

        if (newsPaperScene)
        {
            waitTime = 10;
            StartCoroutine(newsPaper());
        }
        if (showNightScene)
        {
            waitTime = 5;
            getNightInfo();
            StartCoroutine(showNight());
        }
        if (endOfNightScene)
        {
            waitTime = 10;
            getNightInfo();
            getExtraInfo();
            StartCoroutine(endOfNight());
        }
        if (theEndScene)
        {
            waitTime = 60;
            StartCoroutine(endOfGame());
        }
        if (deathScene)
        {
            waitTime = 8;
            StartCoroutine(startupMenu());
        }
        if (powerOutScene)
        {
            waitTime = 10;
            StartCoroutine(powerOut());
        }
    }

    //Loads scene showNight
    IEnumerator newsPaper()
    {
        yield return new WaitForSeconds(waitTime);

        SceneManager.LoadScene("showNight");
    }

    //grabs the necessary variables from scripts
    void getNightInfo()
    {
        if (PlayerPrefs.HasKey("wichNight"))
        {
            wichNight = PlayerPrefs.GetFloat("wichNight");
        }

    }

    void getExtraInfo()
    {
        if (PlayerPrefs.HasKey("sixNight"))
        {
            sixNight = PlayerPrefs.GetFloat("sixNight");
        }

        if (PlayerPrefs.HasKey("customNight"))
        {
            customNight = PlayerPrefs.GetFloat("customNight");
        }
    }

    //Checks cases for what to do at the end of the night, going to main menu after no requiements are met
    IEnumerator endOfNight()
    {
        // Night 7 is the cap: finishing nights 1 to 6 saves the next night, while finishing night
        // 7 saves nothing new.
        if(wichNight < 7) //increases night only if 7 is not reached, else challenges
        {
            wichNight++;

            PlayerPrefs.SetFloat("wichNight", wichNight);
            PlayerPrefs.Save();
        }
        // Tested after the increment, so clearing night 5 unlocks night 6 and clearing night 6
        // unlocks night 7.
        if(wichNight == 6)
        {
            sixNight = 1;

            PlayerPrefs.SetFloat("sixNight", sixNight);
            PlayerPrefs.Save();
        }
        else if (wichNight == 7)
        {
            customNight = 1;

            PlayerPrefs.SetFloat("customNight", customNight);
            PlayerPrefs.Save();
        }

        yield return new WaitForSeconds(waitTime);

        // Below 6 continues to the next night; reaching 6 plays ending 0, and reaching 7 plays
        // ending 1, including every later clear of night 7.
        if (wichNight < 6)
        {
            SceneManager.LoadScene("showNight");
        }
        else if (wichNight >= 6)
        {
            if (wichNight == 6)
            {
                wichEnding = 0;

                PlayerPrefs.SetInt("wichEnding", wichEnding);
                PlayerPrefs.Save();
                SceneManager.LoadScene("gameEnd");
            }
            else if (wichNight == 7)
            {
                wichEnding = 1;

                PlayerPrefs.SetInt("wichEnding", wichEnding);
                PlayerPrefs.Save();
                SceneManager.LoadScene("gameEnd");
            }
            else
            {
                SceneManager.LoadScene("MainMenu");
            }
        }
    }

    //Load back main menu after end of game
    IEnumerator endOfGame()
    {
        yield return new WaitForSeconds(waitTime);

        SceneManager.LoadScene("MainMenu");
    }

    //Loads good night scene
    IEnumerator showNight()
    {
        nightText.text = "Night " + wichNight.ToString();

        yield return new WaitForSeconds(waitTime);

        SceneManager.LoadScene("game");
    }

    IEnumerator powerOut()
    {
        hum.Play();

        // waitTime is used twice here, so the sequence lasts 10 + 10 + 5 = 25 s before the
        // jumpscare.
        yield return new WaitForSeconds(waitTime);

        jingle.Play();
        freddyFlash.enabled = true;

        yield return new WaitForSeconds(waitTime);

        jingle.Pause();
        freddyFlash.enabled = false;

        yield return new WaitForSeconds(5);

        // Saved so the jumpscare scene knows which scare to play.
        wichJumpScare = 2;

        PlayerPrefs.SetInt("wichJumpScare", wichJumpScare);
        PlayerPrefs.Save();

        SceneManager.LoadScene("jumpscare");
    }

    IEnumerator startupMenu()
    {
        yield return new WaitForSeconds(waitTime);

        SceneManager.LoadScene("MainMenu");
    }
}
