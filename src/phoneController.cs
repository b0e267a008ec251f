using UnityEngine;

/// <summary>
/// Plays the phone call for the saved night; nights outside 1 to 5 play no call.
/// </summary>
public class phoneController : MonoBehaviour
{
    //All different phone call audio sources
    [Header("All phone calls")]
    public AudioSource phoneCallOne;
    public AudioSource phoneCallTwo;
    public AudioSource phoneCallThree;
    public AudioSource phoneCallFour;
    public AudioSource phoneCallFive;

    //float for checking wich night the player is on
    [Header("Checks wich night")]
    public float wichNight;

    void Start()
    {
        // With no saved night, wichNight keeps its Inspector value.
        if (PlayerPrefs.HasKey("wichNight"))
        {
            wichNight = PlayerPrefs.GetFloat("wichNight");
        }

        startCall();
    }

    void startCall()
    {
        //Statements for every night, different audio is playing, but only once
        if(wichNight == 1)
        {
            phoneCallOne.Play();
        }
        if (wichNight == 2)
        {
            phoneCallTwo.Play();
        }
        if (wichNight == 3)
        {
            phoneCallThree.Play();
        }
        if (wichNight == 4)
        {
            phoneCallFour.Play();
        }
        if (wichNight == 5)
        {
            phoneCallFive.Play();
        }
    }

    void disableThis()
    {
        this.GetComponent<phoneController>().enabled = false;
    }
}
