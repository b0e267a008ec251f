/*
 * Runs the custom night setup screen. Start loads the four AI levels from PlayerPrefs and raises
 * the saved night to at least 7. The public add and min methods change a level by one, and Update
 * clamps each level to 0 to 20 and writes it to every linked text. A or joystick button 0 saves
 * and starts the night, and B or button 3 saves and returns to the menu. Levels 1, 9, 8, 7 show an
 * image and sound instead, then go back to the menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class customNightSelect : MonoBehaviour
{
	[Header("text that shows the AI levels")]
    public Text[] bonnieAmountText;
    public Text[] chicaAmountText;
    public Text[] freddyAmountText;
    public Text[] foxyAmountText;

    [Header("AI levels")]
    public float bonnieAmount;
    public float chicaAmount;
    public float freddyAmount;
    public float foxyAmount;

    [Header("check wich night")]
    public float wichNight;

    [Header("golden freddy easter egg")]
    public AudioSource goldenScream;
    public GameObject goldenImage;
    public GameObject[] toDisable;
	
    // Start is called before the first frame update
    void Start()
    {
        GC.Collect();
        if (PlayerPrefs.HasKey("bonnieDif"))
        {
            bonnieAmount = PlayerPrefs.GetFloat("bonnieDif");
        }

        if (PlayerPrefs.HasKey("chicaDif"))
        {
            chicaAmount = PlayerPrefs.GetFloat("chicaDif");
        }

        if (PlayerPrefs.HasKey("freddyDif"))
        {
            freddyAmount = PlayerPrefs.GetFloat("freddyDif");
        }

        if (PlayerPrefs.HasKey("foxyDif"))
        {
            foxyAmount = PlayerPrefs.GetFloat("foxyDif");
        }

        if (PlayerPrefs.HasKey("wichNight"))
        {
            wichNight = PlayerPrefs.GetFloat("wichNight");
        }

        // Any saved night of 6 or below is replaced by 7 and saved, e.g. 5 becomes 7, while 8
        // would stay 8.
        if (wichNight <= 6)
        {
            wichNight = 7;
            PlayerPrefs.SetFloat("wichNight", wichNight);
            PlayerPrefs.Save();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Clamping runs before saving and drawing in this same Update, so a level pushed to 21 or
        // -1 by a button is stored and shown as 20 or 0.
        if (bonnieAmount >= 20)
        {
            bonnieAmount = 20;
        }
        else if (bonnieAmount <= 0)
        {
            bonnieAmount = 0;
        }

        if (chicaAmount >= 20)
        {
            chicaAmount = 20;
        }
        else if (chicaAmount <= 0)
        {
            chicaAmount = 0;
        }

        if (freddyAmount >= 20)
        {
            freddyAmount = 20;
        }
        else if (freddyAmount <= 0)
        {
            freddyAmount = 0;
        }

        if (foxyAmount >= 20)
        {
            foxyAmount = 20;
        }
        else if (foxyAmount <= 0)
        {
            foxyAmount = 0;
        }

        // Both keys save first, so the chosen levels are stored whether the night starts, the
        // easter egg plays or the player goes back.
        if (Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.Joystick1Button0))
        {
            saveValues();
            startNight();
        }
        else if (Input.GetKeyDown(KeyCode.B) || Input.GetKeyDown(KeyCode.Joystick1Button3))
        {
            saveValues();
            goBack();
        }
        updateText();
    }

    void updateText()
    {
        // Every Text in an array gets the same value, so one level can be shown in several places.
        foreach (Text t in bonnieAmountText)
        {
            t.text = bonnieAmount.ToString();
        }

        foreach (Text t in chicaAmountText)
        {
            t.text = chicaAmount.ToString();
        }

        foreach (Text t in freddyAmountText)
        {
            t.text = freddyAmount.ToString();
        }

        foreach (Text t in foxyAmountText)
        {
            t.text = foxyAmount.ToString();
        }
    }

    //Buttons
    public void addBonnie()
    {
        bonnieAmount++;
    }

    public void minBonnie()
    {
        bonnieAmount--;
    }

    public void addChica()
    {
        chicaAmount++;
    }

    public void minChica()
    {
        chicaAmount--;
    }

    public void addFreddy()
    {
        freddyAmount++;
    }

    public void minFreddy()
    {
        freddyAmount--;
    }

    public void addFoxy()
    {
        foxyAmount++;
    }

    public void minFoxy()
    {
        foxyAmount--;
    }

    void saveValues()
    {
        PlayerPrefs.SetFloat("bonnieDif", bonnieAmount);
        PlayerPrefs.SetFloat("chicaDif", chicaAmount);
        PlayerPrefs.SetFloat("freddyDif", freddyAmount);
        PlayerPrefs.SetFloat("foxyDif", foxyAmount);
        PlayerPrefs.Save();
    }

    void startNight()
    {
        // Only this exact combination, Bonnie 1, Chica 9, Freddy 8 and Foxy 7, skips loading
        // showNight.
        if (bonnieAmount == 1 && chicaAmount == 9 && freddyAmount == 8 && foxyAmount == 7)
        {
            StartCoroutine(showGolden());
        }
        else
        {
            SceneManager.LoadScene("showNight");
        }
    }

    void goBack()
    {
        SceneManager.LoadScene("MainMenu");
    }

    IEnumerator showGolden()
    {
        goldenImage.SetActive(true);
        goldenScream.Play();
        // Null entries are skipped, so the array can hold empty slots.
        foreach(GameObject t in toDisable)
        {
            if (t != null)
            {
                t.SetActive(false);
            }
        }
        // The image and sound play for 8 seconds before the menu loads; showNight is not loaded on
        // this path.
        yield return new WaitForSeconds(8);
        SceneManager.LoadScene("MainMenu");
    }


}
