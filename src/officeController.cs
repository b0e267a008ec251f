/*
 * Pans the office sideways between two X limits while the camera panel is closed, and at either
 * edge toggles that side's door or light from keyboard or joystick input. Doors change state
 * through short coroutines that swap animation objects, and a lit light runs a self-restarting
 * flicker loop on the office sprite. Each closed door and lit light adds one to
 * powScript.usageLevel, followed by powScript.changeUsage, and changeButton redraws both button
 * sprites from the flags.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class officeController : MonoBehaviour
{
    //Big gameobject that holds everything
    [Header("Object that has everything attached")]
    public GameObject officeParent;

    //Main image of the office
    [Header("where the main action takes place")]
    public Image officeImage;

    //All office images as sprites
    [Header("All main office frames")]
    public Sprite normal;
    public Sprite leftLight;
    public Sprite rightLight;

    //gameobjects for the right animations on office
    [Header("Door animations on gameobjects")]
    public GameObject leftDoorClose;
    public GameObject leftDoorOpen;
    public GameObject rightDoorClose;
    public GameObject rightDoorOpen;
    public GameObject leftDoorClosed;
    public GameObject rightDoorClosed;

    //Deadzones for the left-right moving of the office, making it unable to see outside
    //These had a lot of trial and error, but they are mostly correct
    [Header("Office left-right move deadzones (carefully calculated)")]
    public float leftDeadZone_X;
    public float rightDeadZone_X;

    //Value holder that checks the position it currently is in
    [Header("Current X coördinate to see when to stop")]
    public float value_X;

    //Speed at which the office is moved left-right
    [Header("Speed to move the office's view")]
    public float speed;

    //All important booleans combined
    [Header("Important booleans")]
    public bool leftClosed;
    public bool rightClosed;
    public bool leftLightOn;
    public bool rightLightOn;
    public bool leftClosingOrOpening;
    public bool rightClosingOrOpening;
    /// <summary>
    /// Set when a light turns on and cleared when the light button is released, so the press that
    /// lit a light cannot also switch it off further down Update.
    /// </summary>
    public bool buttonheld;
    /// <summary>
    /// Each flicker cycle writes its successor's handle here, so StopCoroutine reaches the one
    /// currently running.
    /// </summary>
    Coroutine leftFlicker;
    Coroutine rightFlicker;

    //Scripts referenced together (POWER)
    [Header("scripts combined/required")]
    public powerScript powScript;
    public AnimatronicAi aiScript;
    public cameraController camController;

    //Audio sources (forgot to turn it on for a while, big mistake)
    [Header("office audio")]
    public AudioSource doorClose;
    public AudioSource lightHum;
    public AudioSource windowScare;

    //left button display images
    [Header("left button")]
    public Image leftButtonImage;
    public Sprite Button1_left;
    public Sprite Button2_left;
    public Sprite Button3_left;
    public Sprite Button4_left;



    //right button display images
    [Header("right button")]
    public Image rightButtonImage;
    public Sprite Button1_right;
    public Sprite Button2_right;
    public Sprite Button3_right;
    public Sprite Button4_right;

    // Start is called before the first frame update
    void Start()
    {
    }

    void Update()
    {
        // Panning, door and light input are ignored while the camera is open; only the release
        // check below still runs.
        if (camController.isClosed)
        {
            value_X = officeParent.transform.position.x;

            // Right input wins when both are held. The limit is checked before moving, so X can
            // pass it by up to one frame's step, e.g. speed 6 at 60 fps moves 0.1 units a frame.
            if (Input.GetKey(KeyCode.Joystick1Button9) || Input.GetKey(KeyCode.RightArrow)) 
            {
                if (value_X > rightDeadZone_X)
                {
                    officeParent.transform.Translate(Vector3.left * speed * Time.deltaTime);
                }
            }
            else if (Input.GetKey(KeyCode.Joystick1Button11) || Input.GetKey(KeyCode.LeftArrow))
            {
                if (value_X < leftDeadZone_X)
                {
                    officeParent.transform.Translate(Vector3.right * speed * Time.deltaTime);
                }
            }

            // With X strictly between the two limits, neither branch matches and the press does
            // nothing.
            if (Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.Joystick1Button0))
            {
                if (value_X >= leftDeadZone_X)
                {
                    Debug.Log("left door");
                    left();
                    // Set after left() so presses during the animation are ignored until closeLeft
                    // or openLeft clears it after its wait.
                    leftClosingOrOpening = true;
                }
                else if (value_X <= rightDeadZone_X)
                {
                    Debug.Log("right door");
                    right();
                    rightClosingOrOpening = true;
                }
            }

            if (Input.GetKeyDown(KeyCode.B) || Input.GetKeyDown(KeyCode.Joystick1Button1))
            {
                if (value_X >= leftDeadZone_X)
                {
                    if (!leftLightOn)
                    {
                        Debug.Log("left light");
                        // Only one light can be lit; disableLight switches the other off and
                        // removes its usage level.
                        if (rightLightOn)
                        {
                            disableLight();
                            rightLightOn = false;
                        }
                        leftLightOn = true;
                        buttonheld = true;
                        // A flicker loop still running from before is stopped, so only one runs.
                        if (leftFlicker != null)
                        {
                            StopCoroutine(leftFlicker);
                        }
                        // Stopping the old chain first keeps two loops from fighting over
                        // officeImage.sprite.
                        leftFlicker = StartCoroutine(leftlighton());

                        // For example, a closed left door plus this light raises usageLevel from 1
                        // to 3, which powerScript maps to 2.4 seconds per percent of battery.
                        powScript.usageLevel++;
                        powScript.changeUsage();

                        // Bonnie outside the window while the door is open plays the window scare
                        if (aiScript.bonnieOutsideDoor && !leftClosed)
                        {
                            // leftClosed turns true only after closeLeft's 0.2 second wait, so a
                            // door still closing counts as open here.
                            windowScare.Play();
                        }

                        lightHum.Play();
                    }
                }
                else if (value_X <= rightDeadZone_X)
                {
                    if (!rightLightOn)
                    {
                        Debug.Log("right light");
                        if (leftLightOn)
                        {
                            disableLight();
                            leftLightOn = false;
                        }
                        rightLightOn = true;
                        buttonheld = true;
                        if (rightFlicker != null)
                        {
                            StopCoroutine(rightFlicker);
                        }
                        rightFlicker = StartCoroutine(rightlighton());

                        powScript.usageLevel++;
                        powScript.changeUsage();

                        // Chica outside the window while the door is open plays the window scare
                        if (aiScript.chicaOutsideDoor && !rightClosed)
                        {
                            windowScare.Play();
                        }

                        lightHum.Play();
                    }
                }
                changeButton();
            }

            // A B press with no press held switches off whichever light is lit, wherever the
            // office is panned; disableLight clears both flags, so it runs only once.
            if (!buttonheld)
            {
                if (Input.GetKeyDown(KeyCode.B) || Input.GetKeyDown(KeyCode.Joystick1Button1))
                {
                    if (rightLightOn)
                    {
                        rightLightOn = false;
                        disableLight();
                    }
                    if (leftLightOn)
                    {
                        leftLightOn = false;
                        disableLight();
                    }
                }
            }
        }
        // Runs outside the camera check, so a release while the camera is open still clears
        // buttonheld.
        if (buttonheld)
        {
            if (Input.GetKeyUp(KeyCode.B) || Input.GetKeyUp(KeyCode.Joystick1Button1))
            {
                buttonheld = false;
            }
        }
    }

    /// <summary>
    /// Removes one usage level per call however many lights were lit, so callers check a light flag
    /// first. Below 1, changeUsage matches no level and leaves bar and drain time as they were,
    /// until powerScript's Update raises usageLevel back to 1.
    /// </summary>
    public void disableLight()
    {
        lightHum.Pause();
        officeImage.sprite = normal;

        powScript.usageLevel--;
        powScript.changeUsage();

        leftLightOn = false;
        rightLightOn = false;
        changeButton();

        leftLightOn = false;
        rightLightOn = false;
    }

    void left()
    {
        // The door sound plays once per accepted press; the coroutine, not this method, sets the
        // final state.
        if (!leftClosingOrOpening)
        {
            if (!leftClosed)
            {
                StartCoroutine(closeLeft());
            }
            else if (leftClosed)
            {
                StartCoroutine(openLeft());
            }
            doorClose.Play();
            leftClosingOrOpening = false;
        }
    }
    void right()
    {
        if (!rightClosingOrOpening)
        {
            if (!rightClosed)
            {
                StartCoroutine(closeRight());
            }
            else if (rightClosed)
            {
                StartCoroutine(openRight());
            }
            doorClose.Play();
            rightClosingOrOpening = false;
        }
    }

    /// <summary>
    /// After 0.2 seconds the door counts as closed and adds a usage level. The closing animation
    /// object stays active until openLeft hides it.
    /// </summary>
    IEnumerator closeLeft()
    {
        leftDoorOpen.SetActive(false);
        leftDoorClose.SetActive(true);

        yield return new WaitForSeconds(0.2f);

        leftClosed = true;
        leftDoorClosed.SetActive(true);
        powScript.usageLevel++;
        powScript.changeUsage();
        changeButton();
        leftClosingOrOpening = false;
    }

    /// <summary>
    /// Over 0.15 seconds, hides both closed-state objects, shows the opening animation, then
    /// removes the usage level the close added.
    /// </summary>
    IEnumerator openLeft()
    {
        leftDoorClosed.SetActive(false);
        leftDoorClose.SetActive(false);
        leftDoorOpen.SetActive(true);

        yield return new WaitForSeconds(0.15f);

        leftClosed = false;
        leftDoorOpen.SetActive(false);
        powScript.usageLevel--;
        powScript.changeUsage();
        changeButton();
        leftClosingOrOpening = false;
    }

    IEnumerator closeRight()
    {
        rightDoorOpen.SetActive(false);
        rightDoorClose.SetActive(true);

        yield return new WaitForSeconds(0.2f);

        rightDoorClosed.SetActive(true);
        rightClosed = true;
        powScript.usageLevel++;
        powScript.changeUsage();
        changeButton();
        rightClosingOrOpening = false;

    }

    IEnumerator openRight()
    {
        rightDoorClosed.SetActive(false);
        rightDoorClose.SetActive(false);
        rightDoorOpen.SetActive(true);

        yield return new WaitForSeconds(0.15f);

        rightClosed = false;
        rightDoorOpen.SetActive(false);
        powScript.usageLevel--;
        powScript.changeUsage();
        changeButton();
        rightClosingOrOpening = false;
    }

    /// <summary>
    /// One cycle is 0.05 + 0.2 + 0.02 + 0.3 = 0.57 seconds. The lit sprite is set only while the
    /// flag is true, so a light switched off mid-cycle stays dark.
    /// </summary>
    IEnumerator rightlighton()
    {
        //Basic loop for flickering the office light
        if (rightLightOn)
        {
            officeImage.sprite = normal;
            yield return new WaitForSeconds(0.05f);
            if (rightLightOn)
            {
                officeImage.sprite = rightLight;
            }
            yield return new WaitForSeconds(0.2f);
            officeImage.sprite = normal;
            yield return new WaitForSeconds(0.02f);
            if (rightLightOn)
            {
                officeImage.sprite = rightLight;
            }
            yield return new WaitForSeconds(0.3f);
            // The loop ends when a cycle starts with the flag false and sets the normal sprite.
            rightFlicker = StartCoroutine(rightlighton());
        }
        else
        {
            officeImage.sprite = normal;
        }
    }
    IEnumerator leftlighton()
    {
        //Basic loop for flickering the office light
        if (leftLightOn)
        {
            officeImage.sprite = normal;
            yield return new WaitForSeconds(0.05f);
            if (leftLightOn)
            {
                officeImage.sprite = leftLight;
            }
            yield return new WaitForSeconds(0.2f);
            officeImage.sprite = normal;
            yield return new WaitForSeconds(0.02f);
            if (leftLightOn)
            {
                officeImage.sprite = leftLight;
            }
            yield return new WaitForSeconds(0.3f);
            leftFlicker = StartCoroutine(leftlighton());
        }
        else
        {
            officeImage.sprite = normal;
        }
    }

    //Calls all possible statements for each button - 8 different possibilities
    void changeButton()
    {
        //Checks for 8 different boolean statements to see how button should look at the time

        if (!leftLightOn && !leftClosed)
        {
            // Sprite 1 is light off and door open, 2 both, 3 light only, 4 door closed only; every
            // combination matches a branch.
            leftButtonImage.sprite = Button1_left;
        }
        else if (leftLightOn && leftClosed)
        {
            leftButtonImage.sprite = Button2_left;
        }
        else if (leftLightOn)
        {
            leftButtonImage.sprite = Button3_left;
        }
        else if (leftClosed)
        {
            leftButtonImage.sprite = Button4_left;
        }

        ///----------

        if (!rightLightOn && !rightClosed)
        {
            rightButtonImage.sprite = Button1_right;
        }
        else if (rightLightOn && rightClosed)
        {
            rightButtonImage.sprite = Button2_right;
        }
        else if (rightLightOn)
        {
            rightButtonImage.sprite = Button3_right;
        }
        else if (rightClosed)
        {
            rightButtonImage.sprite = Button4_right;
        }
    }
}
