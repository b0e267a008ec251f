using UnityEngine;

/// <summary>
/// Awards up to three stars from saved progress and shows them.
/// </summary>
public class stars : MonoBehaviour
{
    //stars that show up after meeting requirements
    [Header("stars that show up")]
    public GameObject star1;
    public GameObject star2;
    public GameObject star3;

    //amount of stars the player has
    [Header("amount of stars gotten")]
    public float starAmount;

    //Checks if the player has beat the necessary nights
    [Header("check for requirements")]
    public float wichNight;
    public float sixNight;
    public float customNight;

    public void Start()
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
            customNight = PlayerPrefs.GetFloat("customNight");
        }

        // Stars are worked out from progress before the saved total is read, so the shown value is
        // always the one just saved, never an older one.
        addStars();

        if (PlayerPrefs.HasKey("starAmount"))
        {
            starAmount = PlayerPrefs.GetFloat("starAmount");
        }

        if(starAmount > 0)
        {
            setStars();
        }
    }

    //Stars that display depending on requirements, can get up to 3 stars
    void addStars()
    {
        // One star for reaching night 5, two with night 6 unlocked as well, three with night 7
        // unlocked too; each check needs the one before it.
        if (wichNight >= 5)
        {
            starAmount = 1;
        }
        if (wichNight >= 5 && sixNight == 1)
        {
            starAmount = 2;
        }
        if (wichNight >= 5 && sixNight == 1 && customNight == 1)
        {
            starAmount = 3;
        }

        PlayerPrefs.SetFloat("starAmount", starAmount);
        PlayerPrefs.Save();
    }

    void setStars()
    {
        if(starAmount >= 1) { star1.SetActive(true); }
        if (starAmount >= 2) { star2.SetActive(true); }
        if (starAmount >= 3) { star3.SetActive(true); }
    }
}
