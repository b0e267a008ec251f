using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// Each 85 s the music box may start, with a chance that rises by night.
/// </summary>
public class randomMusicBox : MonoBehaviour
{
    // The RNG float
    [Header("Variable containing random generated number")]
    public double rngEffect;
    public float needed = 0f;

    //The audio source, music box audio
    [Header("Audio to play when RNG is a certain number")]
    public AudioSource musicBox;

    //Times script, referenced for night checking purposes
    [Header("scripts needed")]
    public timeScript timeScr;

    //float used for checking wich night the script is on
    [Header("variables take from other scripts")]
    public float wichNight;

    // Start is called before the first frame update
    void Start()
    {
        wichNight = timeScr.wichNight;

        initializeNeededRng();
        StartCoroutine(everyHourChecker());
    }

    //so I don't have to set this a billion times, changes based on night
    void initializeNeededRng()
    {
        // needed is the highest roll that plays the box: night 1 allows rolls 0 to 15 out of 0 to
        // 150, about 10 percent; other nights keep 0, leaving only a roll of 0.
        if (wichNight == 1)
        {
            needed = 15;
        }
        if (wichNight == 2)
        {
            needed = 30;
        }
        if (wichNight == 3)
        {
            needed = 45;
        }
        if (wichNight == 4)
        {
            needed = 60;
        }
        if (wichNight == 5)
        {
            needed = 75;
        }
    }

    //generates the random number between 0-150
    void genRandNumber()
    {
        // Rounding to a whole number makes both 0 and 150 possible, each at half the weight of the
        // other values.
        rngEffect = Math.Round(UnityEngine.Random.Range(0f, 150f));
    }

    //Checks every hour after 85 seconds has passed, if music box can play
    IEnumerator everyHourChecker()
    {
        genRandNumber();

        // Rolls happen before the wait, so each check uses the number drawn 85 s earlier.
        yield return new WaitForSeconds(85);

        if (rngEffect <= needed && !musicBox.isPlaying)
        {
            musicBox.Play();
        }

        StartCoroutine(everyHourChecker());
    }
}
