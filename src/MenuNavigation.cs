/*
 * Runs the main menu. Start loads the saved night and the two unlock flags from PlayerPrefs, keeps
 * the night within 1 to 5 and draws the menu. Update moves cursorPos over four entries and calls
 * updateText to redraw them and pull the cursor back off locked ones. It calls select to load the
 * chosen scene. Holding Q and W, or two joystick buttons, wipes the saved progress and reloads
 * this menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuNavigation : MonoBehaviour
{
    [Header("Text that changes based on cursor pos")]
    public Text NewGameText;
    public Text ContinueText;
    public Text SixNightText;
    public Text CustomNightText;

    [Header("Cursor position number")]
    public float cursorPos;

    [Header("checks wich night")]
    public float wichNight;

    [Header("Checks if 6th/custom night are unlocked")]
    public float sixNight;
    public float costumNight;

    [Header("amount of stars gotten")]
    public float starAmount;

    [Header("Colors to change text to")]
    public Color available;
    public Color unAvailable;

    [Header("scripts combined/needeed")]
    public stars starScript;

    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.HasKey("wichNight"))
        {
            wichNight = PlayerPrefs.GetFloat("wichNight");
        }
        if (PlayerPrefs.HasKey("sixNight"))
        {
            sixNight = PlayerPrefs.GetFloat("sixNight");
        }
        if (PlayerPrefs.HasKey("customNight"))
        {
            costumNight = PlayerPrefs.GetFloat("customNight");
        }

        // Keeps the saved night within 1 to 5 and writes it back only when it changed; a saved 6
        // from the 6th night becomes 5, so Continue resumes at night 5.
        if (wichNight <= 0)
        {
            wichNight = 1;
            updateText();
            PlayerPrefs.SetFloat("wichNight", wichNight);
            PlayerPrefs.Save();

        }
        else if (wichNight > 5)
        {
            wichNight = 5;
            updateText();
            PlayerPrefs.SetFloat("wichNight", wichNight);
            PlayerPrefs.Save();

        }
        cursorPos = 1;
        updateText();

    }


    /// <summary>
    /// Redraws all four entries, marking the cursor's entry with a leading &gt;&gt; and the others
    /// with two spaces so the labels stay aligned; Continue shows the night number only while
    /// selected.
    /// </summary>
    void updateText()
    {

        if (cursorPos == 1)
        {
            NewGameText.color = available;
            NewGameText.text = ">>New Game";
        }
        else
        {
            NewGameText.color = available;
            NewGameText.text = "  New Game";
        }

        if (cursorPos == 2)
        {
            ContinueText.color = available;
            ContinueText.text = ">>Continue <b>" + wichNight.ToString() + "</b>";
        }
        else
        {
            ContinueText.color = available;
            ContinueText.text = "  Continue";
        }

        if (cursorPos == 3)
        {
            if(sixNight == 1)
            {
                SixNightText.color = available;
                SixNightText.text = ">>6th Night";
            }
            else
            {
                // The 6th night is locked, so the cursor is pushed back to Continue; this is how
                // the down key stops short of a locked entry, e.g. cursor 2, down gives 3, then it
                // snaps back to 2.
                cursorPos = 2;
                ContinueText.text = ">>Continue <b>" + wichNight.ToString() + "</b>";
            }

        }
        else
        {
            SixNightText.text = "  6th Night";
        }

        // Runs after the cursor handling, so a locked entry ends up in the unavailable colour
        // whatever the branch above did.
        if(sixNight == 0)
        {
                SixNightText.color = unAvailable;
                SixNightText.text = "  6th Night";
        }

        if (cursorPos == 4)
        {
            if (costumNight == 1)
            {
                CustomNightText.color = available;
                CustomNightText.text = ">>Custom Night";
            }
            else
            {
                // Custom night is locked, so the cursor falls back to 3 and the 6th Night label
                // gets the marker.
                cursorPos = 3;
                SixNightText.text = ">>6th Night";
            }

        }
        else
        {
            CustomNightText.text = "  Custom Night";
        }

        if (costumNight == 0)
        {
            CustomNightText.color = unAvailable;
            CustomNightText.text = "  Custom Night";
        }
    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyDown moves one step per press; the bounds stop the cursor at 1 and 4, and
        // updateText deals with locked entries.
        if(Input.GetKeyDown(KeyCode.Joystick1Button8) || Input.GetKeyDown(KeyCode.UpArrow))
        {
            if(cursorPos > 1)
            {
                cursorPos--;
                updateText();
            }
        }
        else if (Input.GetKeyDown(KeyCode.Joystick1Button10) || Input.GetKeyDown(KeyCode.DownArrow))
        {
            if (cursorPos < 4)
            {
                cursorPos++;
                updateText();
            }
        }

        if (Input.GetKeyDown(KeyCode.Joystick1Button0) || Input.GetKeyDown(KeyCode.A))
        {
            select();
        }

        // GetKey is checked every frame, so holding both buttons keeps calling clearData until the
        // menu scene reloads.
        if(Input.GetKey(KeyCode.Joystick1Button8) && Input.GetKey(KeyCode.Joystick1Button3))
        {
            clearData();
        }
        if (Input.GetKey(KeyCode.Q) && Input.GetKey(KeyCode.W))
        {
            clearData();
        }

    }

    /// <summary>
    /// Resets night, unlocks and stars in PlayerPrefs, then reloads the menu so Start runs again
    /// with the reset values.
    /// </summary>
    void clearData()
    {
        wichNight = 1;
        sixNight = 0;
        costumNight = 0;
        starAmount = 0;
        PlayerPrefs.SetFloat("wichNight", wichNight);
        PlayerPrefs.SetFloat("sixNight", sixNight);
        PlayerPrefs.SetFloat("customNight", costumNight);
        PlayerPrefs.SetFloat("starAmount", starAmount);
        PlayerPrefs.Save();

        Debug.Log("cleared all data!");
        SceneManager.LoadScene("MainMenu");
    }




    void select()
    {
        if(cursorPos == 1)
        {
            // New Game restarts from night 1, saving that only when a later night was stored, and
            // opens with the newspaper scene.
            if(wichNight > 1)
            {
                wichNight = 1;
                PlayerPrefs.SetFloat("wichNight", wichNight);
                PlayerPrefs.Save();
            }
            SceneManager.LoadScene("newsPaper");
        }

        if (cursorPos == 2)
        {
            // Night 1 still begins with the newspaper; any later night goes straight to showNight.
            if (wichNight == 1)
            {
                SceneManager.LoadScene("newsPaper");
            }
            else
            {
                SceneManager.LoadScene("showNight");
            }
        }

        // These two entries work once unlocked, whatever night is saved.
        if (cursorPos == 3 && sixNight == 1)
        {
            // The 6th night is played by storing 6 as the current night before loading showNight.
            wichNight = 6;
            PlayerPrefs.SetFloat("wichNight", wichNight);
            PlayerPrefs.Save();
            SceneManager.LoadScene("showNight");
        }

        if (cursorPos == 4 && costumNight == 1)
        {
            SceneManager.LoadScene("customNight");
        }
    }
}
