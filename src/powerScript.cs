using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using System;

/// <summary>
/// Drains one percent of battery every changingDrainTime seconds; higher usage levels shorten that
/// interval.
/// </summary>
public class powerScript : MonoBehaviour
{
    //The image of the sprite of the current usage level
    [Header("what the usage will be displayed on")]
    public Image usageBar;

    //All power usage images
    [Header("Usage bars")]
    public Sprite Usage_1;
    public Sprite Usage_2;
    public Sprite Usage_3;
    public Sprite Usage_4;
    public Sprite Usage_5;

    //All floats for power left & usage (1-5)
    [Header("float variables for usage/power left")]
    public float usageLevel = 1;
    public float batteryLevel = 100;

    //Text displaying power remaining
    [Header("Text to display battery level")]
    public Text batteryLevelText;

    //2 timers for loops and draining being different over time, starts the same
    public float constantDrainTime;
    public float changingDrainTime;

    //grabbing scripts and playing off them
    [Header("scripts/gameobjects needed/combined")]
    public GameController gameController;
    public officeController offController;

    //Checks wich night the player is on, use later to adjust drainage to be harder
    [Header("checks wich night")]
    public float wichNight;

    void Start()
    {
        wichNight = gameController.wichNight;

        UpdateText();
        changeUsage();
        StartCoroutine(drainerChanging());
    }

    /// <summary>
    /// At zero power the power-out scene is loaded. Usage is held at a minimum of 1 so the lowest
    /// drain rate still applies.
    /// </summary>
    private void Update()
    {
        //If battery drains, check if =/< 0, and load next scene
        if (batteryLevel <= 0)
        {
            batteryLevel = 0;
            SceneManager.LoadScene("powerOut");
        }
        if (usageLevel <= 1)
        {
            usageLevel = 1;
        }
    }

    /// <summary>
    /// The interval is read again at each pass, so a usage change takes effect after the wait
    /// already running has finished.
    /// </summary>
    IEnumerator drainerChanging()
    {
        //different timer that changes with every usage update
        yield return new WaitForSeconds(changingDrainTime);

        batteryLevel -= 1;
        UpdateText();

        StartCoroutine(drainerChanging());
    }

    //displays current battery level in text
    void UpdateText()
    {
        batteryLevelText.text = "Power left: " + batteryLevel.ToString() + "%";
    }

    //changes max time for the changingDrainTime coroutine, usage level depending
    public void changeUsage()
    {
        // Level 1 depends on the night, e.g. 9.6 s per percent on night 1 gives 100 * 9.6 = 960 s
        // of power; nights outside 1 to 7 keep the previous interval.
        if (usageLevel == 1)
        {
            usageBar.sprite = Usage_1;

            switch (wichNight)
            {
                case 1:
                    changingDrainTime = 9.6f;
                    break;
                case 2:
                    changingDrainTime = 9.0f;
                    break;
                case 3:
                    changingDrainTime = 8.4f;
                    break;
                case 4:
                    changingDrainTime = 7.8f;
                    break;
                case 5:
                    changingDrainTime = 7.3f;
                    break;
                case 6:
                    changingDrainTime = 7.0f;
                    break;
                case 7:
                    changingDrainTime = 6.8f;
                    break;
            }
        }

        // Each level halves the interval: 4.8, 2.4, 1.2, 0.6 s per percent, so level 5 empties a
        // full battery in 60 s.
        if (usageLevel == 2)
        {
            usageBar.sprite = Usage_2;
            changingDrainTime = 4.8f;
        }
        if (usageLevel == 3)
        {
            usageBar.sprite = Usage_3;
            changingDrainTime = 2.4f;
        }
        if (usageLevel == 4)
        {
            usageBar.sprite = Usage_4;
            changingDrainTime = 1.2f;
        }
        if (usageLevel == 5)
        {
            usageBar.sprite = Usage_5;
            changingDrainTime = 0.6f;
        }
    }
}
