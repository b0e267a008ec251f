/*
 * Runs a character from a cove toward the office's left side. Update starts a coroutine when
 * camera 4 is viewed and the AI flags readiness. The coroutine plays a two-second run animation if
 * the character has left the cove, or waits 25 seconds while the camera is closed. It then loads
 * the jumpscare scene if the left side is open, or plays a knock, sends the character back to the
 * cove and drains battery. FoxyAlreadyRunning blocks a second run while one is under way.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class foxyRun : MonoBehaviour
{
    [Header("main frame information")]
    public int wichJumpscare;

    public bool FoxyAlreadyRunning;

    [Header("scripts needed")]
    public cameraController camController;
    public officeController offController;
    public AnimatronicAi ai;
    public GameController gameController;
    public powerScript powScript;
    public GameObject FoxyrunningAnimation;

    [Header("Audio sources")]
    public AudioSource foxyRunSound;
    public AudioSource foxyKnockSound;

    public float multiplier = 1;

    private void Update()
    {
        if (camController.wichCam == 4 && ai.foxyReady)
        {
            startRun();
            // Clearing the flag means one readiness signal starts only one coroutine chain.
            ai.foxyReady = false;
        }
    }

    public void startRun()
    {
        StartCoroutine(generateAnimation());
    }

    private IEnumerator generateAnimation()
    {
        if (camController.wichCam == 4 && ai.foxyExitedCove)
        {
            if (!FoxyAlreadyRunning)
            {
                FoxyAlreadyRunning = true;
                foxyRunSound.Play();
                FoxyrunningAnimation.SetActive(true);
                yield return new WaitForSeconds(2);
                FoxyrunningAnimation.SetActive(false);
                if (!offController.leftClosed)
                {
                    wichJumpscare = 3;
                    // Saving before LoadScene keeps the value available after the scene change.
                    PlayerPrefs.SetInt("wichJumpScare", wichJumpscare);
                    PlayerPrefs.Save();
                    SceneManager.LoadScene("jumpscare");
                    FoxyAlreadyRunning = false;
                }
                else if (offController.leftClosed)
                {
                    foxyKnockSound.Play();
                    ai.foxyPos = 0;
                    ai.updateCove();
                    // multiplier starts at 1, so the first blocked run raises it to 2 and removes
                    // 2 battery, and the next removes 3.
                    multiplier += 1;
                    powScript.batteryLevel -= 1 * multiplier;
                    FoxyAlreadyRunning = false;

                    yield break;
                }
            }
        }
        else if (camController.isClosed && (FoxyAlreadyRunning == false))
        {
            // After this wait the door is checked without checking the camera again.
            yield return new WaitForSeconds(25);
            FoxyAlreadyRunning = true;
            if (!offController.leftClosed)
            {
                wichJumpscare = 3;
                PlayerPrefs.SetInt("wichJumpScare", wichJumpscare);
                PlayerPrefs.Save();
                SceneManager.LoadScene("jumpscare");
                FoxyAlreadyRunning = false;
            }
            else if (offController.leftClosed)
            {
                foxyKnockSound.Play();
                ai.foxyPos = 0;
                ai.updateCove();
                multiplier += 1;
                powScript.batteryLevel -= 1 * multiplier;
                FoxyAlreadyRunning = false;

                yield break;
            }
        }
        // If no branch ended it, this waits a frame and starts a fresh copy to poll again, then
        // ends itself.
        yield return new WaitForEndOfFrame();
        StartCoroutine(generateAnimation());
        yield break;
    }
}
