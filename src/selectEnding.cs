/*
 * Shows the ending sprite chosen by index from endingScreens, using the saved wichEnding
 * preference when present, else the Inspector value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class selectEnding : MonoBehaviour
{
    public int wichEnding;
    public Sprite[] endingScreens;

    public Image endingScreen;

    private void Start()
    {
        System.GC.Collect();

        if (PlayerPrefs.HasKey("wichEnding"))
        {
            wichEnding = PlayerPrefs.GetInt("wichEnding", wichEnding);
        }

        endingScreen.sprite = endingScreens[wichEnding];
    }
}
