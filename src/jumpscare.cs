/*
 * Shows a jumpscare chosen by the saved wichJumpScare, which must be a valid index into
 * jumpscares, by giving that animator controller to jumpScareFrame. Update then counts down before
 * loading the dead scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public class jumpscare : MonoBehaviour
{
    [Header("sees wich jumpscares to display on the canvas image")]
    public int wichJumpScare;

    [Header("image to display on")]
    public Animator jumpScareFrame;

    [Header("Animator controller that gets changed based on number")]
    public RuntimeAnimatorController[] jumpscares;

    [Header("how much frames it takes to go to next scene")]
    public float amountOfReplays = 5f;

    void Start()
    {
        GC.Collect();
        Resources.UnloadUnusedAssets();
        if (PlayerPrefs.HasKey("wichJumpScare"))
        {
            wichJumpScare = PlayerPrefs.GetInt("wichJumpScare");
        }
        jumpScare();
    }

    void jumpScare()
    {
        //choose jumpscare
        jumpScareFrame.runtimeAnimatorController = jumpscares[wichJumpScare];
    }

    void Update()
    {
        // Each frame whose playbackTime is at or below 0 uses up one replay; starting from 5, five
        // such frames count down and the sixth loads dead.
        if(jumpScareFrame.playbackTime <= 0)
        {
            if(amountOfReplays <= 0)
            {
                SceneManager.LoadScene("dead");
              
            }
            else
            {
                amountOfReplays--;
            }
        }
    }
}
