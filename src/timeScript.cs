using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;
using System;

/// <summary>
/// Counts hours from 12 AM, one every 85 s, raising animatronic difficulty on the way and ending
/// the night at 6 AM.
/// </summary>
public class timeScript : MonoBehaviour
{
    //tracks what hour it is
    [Header("what hour the night is on")]
    public float hour;

    //checks wich night it is
    [Header("checks wich night")]
    public float wichNight;

    //Text for displaying current hour & night
    [Header("Text to display variables on")]
    public Text hourText;
    public Text wichNightText;

    //Grabs game controller to see what night the player is on
    [Header("scripts needed/combined")]
    public GameController gameController;
    public AnimatronicAi AiScript;

    // Start is called before the first frame update
    void Start()
    {
        wichNight = gameController.wichNight;

        updateHourText();
        setNightText();
        StartCoroutine(hourTimer());
    }

    void setNightText()
    {
        wichNightText.text = "Night " + wichNight.ToString();
    }

    void updateHourText()
    {
        // Difficulty rises on entering 2, 3 and 4 AM, so Bonnie gains 3 and Chica and Foxy 2 each
        // during a night.
        switch (hour)
        {
            case 0:
                hourText.text = "12 AM";
                break;
            case 1:
                hourText.text = "1 AM";
                break;
            case 2:
                hourText.text = "2 AM";
                AiScript.bonnieDifficulty++;
                break;
            case 3:
                hourText.text = "3 AM";
                AiScript.bonnieDifficulty += 1;
                AiScript.chicaDifficulty += 1;
                AiScript.foxyDifficulty += 1;
                break;
            case 4:
                hourText.text = "4 AM";
                AiScript.bonnieDifficulty += 1;
                AiScript.chicaDifficulty += 1;
                AiScript.foxyDifficulty += 1;
                break;
            case 5:
                hourText.text = "5 AM";
                break;
            case 6:
                hourText.text = "6 AM";
                // 6 AM is reached after 6 * 85 = 510 s.
                SceneManager.LoadScene("nightEnd");
                break;
        }
    }

    //Timer for the other loop, 85 seconds for each hour uptick, starts at 12AM
    IEnumerator hourTimer()
    {
        yield return new WaitForSeconds(85);

        hour += 1;

        updateHourText();


        StartCoroutine(hourTimer());
    }

}
