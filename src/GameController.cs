/*
 * Forces a garbage collection at start, then copies the saved night number from PlayerPrefs into
 * wichNight if one is stored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class GameController : MonoBehaviour
{
    [Header("Checks wich night")]
    public float wichNight;

    void Start()
    {
        GC.Collect();
        if (PlayerPrefs.HasKey("wichNight"))
        {
            wichNight = PlayerPrefs.GetFloat("wichNight");
        }
    }
}
