/*
 * Drives the security camera monitor. A toggle key runs openCams or closeCams, which swap the
 * office for the camera UI around a 0.2 second animation and raise or lower the power script's
 * usage level. camOpeningOrClosing blocks further toggles until that finishes. While the monitor
 * is open, arrow keys or joystick buttons step wichCam through eleven views with a 0.19 second
 * cooldown. Update shows the current view every frame through the camera functions, which also
 * recolour the bottom buttons. startCamUpdate flashes static and restores the sprites saved at
 * Start, and CameraViewed stays true for five seconds after each toggle but the first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class cameraController : MonoBehaviour
{
	/// <summary>
	/// True from a toggle key press until openCams or closeCams finishes, so a second press during
	/// the animation is ignored.
	/// </summary>
	public bool camOpeningOrClosing;
	/// <summary>
	/// Set when the view changes and cleared 0.19 seconds later by coolDown, which limits how fast
	/// a held key steps through views.
	/// </summary>
	public bool cooldown;

	public bool CameraViewed;
	public bool CameraViewedForFoxy;
	public bool CameraAlreadyOpened;
	/// <summary>
	/// Handle to the running FoxyRunTimer, kept so that a new toggle can stop it and restart the
	/// five second count.
	/// </summary>
	Coroutine foxyRunTimer;


    [Header("Image that shows the camera")]
    public Image camImage;
    public Image vhsStatic;
    
    //These are the texts
    [Header("wich room the camera is at")]
    public Text camInfoText;

    [Header("everything that has to be enabled/disabled when opening")]
    //This will be the main camera
    public GameObject mainCamera;
    public GameObject office;

    public GameObject parentObjectCameraButtons;
    public GameObject VhsOverlayCanvas;
    public GameObject camOverlay;
    public GameObject buildingLayout;

    [Header("Camera animations")]
    public GameObject camOpenAnimation;
    public GameObject camCloseAnimation;

    [Header("Images that get changed based on AI pos")]
    //These are the sprites
    public Sprite Cam1A;
    public Sprite Cam1B;
    public Sprite Cam1C;
    public Sprite Cam2A;
    public Sprite Cam2B;
    public Sprite Cam3;
    public Sprite Cam4A;
    public Sprite Cam4B;
    public Sprite Cam5;
    public Sprite Cam6;
    public Sprite Cam7;

    [Header("copy's all main cam images to replace them back if needed")]
    public Sprite Cam1A_b;
    public Sprite Cam1B_b;
    public Sprite Cam1C_b;
    public Sprite Cam2A_b;
    public Sprite Cam2B_b;
    public Sprite Cam3_b;
    public Sprite Cam4A_b;
    public Sprite Cam4B_b;
    public Sprite Cam5_b;
    public Sprite Cam6_b;
    public Sprite Cam7_b;


    //These are the bottom screen buttons
    [Header("Bottom screen buttons")]
    public Image Cam1A_B;
    public Image Cam1B_B;
    public Image Cam1C_B;
    public Image Cam2A_B;
    public Image Cam2B_B;
    public Image Cam3_B;
    public Image Cam4A_B;
    public Image Cam4B_B;
    public Image Cam5_B;
    public Image Cam6_B;
    public Image Cam7_B;
    [Header("Color the button changes to")]
    public Color cameraSelectedColor;
    public Color cameraUnSelectedColor;
    //The number that tells what camera view we are at now
    [Header("what camera it is on atm")]
    public float wichCam = 1f;
	 //if the camera is closed it will be true and if not false
    [Header("important booleans")]
    public bool isClosed = true;
    [Header("Camera audio")]
    public AudioSource camOpenSound;
    public AudioSource camCloseSound;
    public AudioSource tapeEjectSound;
    public AudioSource switchCamSound;
    [Header("scripts combined/needed")]
    public powerScript powScript;
    public AnimatronicAi ai;
    public officeController offController;
    [Header("wich color the static is")]
    public Color staticFull;
    public Color staticTransparent;
    public Color staticRed;



    void Start()
    {
        // Taken before anything changes the public sprites, so resetCams can later put the
        // originals back.
        Cam1A_b = Cam1A;
        Cam1B_b = Cam1B;
        Cam1C_b = Cam1C;
        Cam2A_b = Cam2A;
        Cam2B_b = Cam2B;
        Cam3_b = Cam3;
        Cam4A_b = Cam4A;
        Cam4B_b = Cam4B;
        Cam5_b = Cam5 ;
        Cam6_b = Cam6;
        Cam7_b = Cam7;
        // Highlights the starting camera's button before the monitor is first opened.
        setColor();
    }

    void Update()
    {
        // cameraToggle checks camOpeningOrClosing itself, so the flag has to be set after the
        // call; setting it first would make the toggle do nothing. The coroutine clears it again
        // after 0.2 seconds.
        if ((Input.GetKeyDown(KeyCode.Joystick1Button5) || Input.GetKeyDown(KeyCode.UpArrow)) && !camOpeningOrClosing)
        {
            cameraToggle();
            camOpeningOrClosing = true;
            // The first open doesn't count as a view; every later toggle, opening or closing,
            // restarts the five second timer.
            if (CameraAlreadyOpened)
            {
                CameraViewed = true;
                if (foxyRunTimer != null)
                {
                    StopCoroutine(foxyRunTimer);
                }
                foxyRunTimer = StartCoroutine(FoxyRunTimer());
            }
            CameraAlreadyOpened = true;

        }
       
        //This will switch the camera image based on the int wichCam
        if(wichCam == 1)
        {
            // Reapplied every frame, so a new sprite placed in the current camera's field appears
            // on the next frame without any other call.
            camera1A();
        }
        if(wichCam == 2)
        {
            camera1B();
        }
        if(wichCam == 3)
        {
            camera1C();
        }
        if(wichCam == 4)
        {
            camera2A();
        }
        if (wichCam == 5)
        {
            camera2B();
        }
        if (wichCam == 6)
        {
            camera3();
        }
        if (wichCam == 7)
        {
            camera4A();
        }
        if (wichCam == 8)
        {
            camera4B();
        }
        if (wichCam == 9)
        {
            camera5();
        }
        if (wichCam == 10)
        {
            camera6();
        }
        if (wichCam == 11)
        {
            camera7();
        }
        //Toggle cameras with the arrow keys and set a cool down
        if (!isClosed)
        {
            // GetKey rather than GetKeyDown, so holding the key steps one view per cooldown. If
            // both directions are held, right runs first and sets cooldown, so left is skipped
            // that frame.
            if (Input.GetKey(KeyCode.Joystick1Button9) || Input.GetKey(KeyCode.RightArrow)) //switch cam right
            {
                if (!cooldown)
                {
                    cooldown = true;
                    wichCam++;
					StartCoroutine(coolDown());
                    // Wraps past the last view: 11 + 1 = 12 becomes 1.
                    if (wichCam == 12)
                    {
                        wichCam = 1;
                    }
                }

            }

            if (Input.GetKey(KeyCode.Joystick1Button11) || Input.GetKey(KeyCode.LeftArrow)) //switch cam left
            {
                if (!cooldown)
                {
                    cooldown = true;
                    wichCam--;
                    StartCoroutine(coolDown());
                    // Wraps the other way: 1 - 1 = 0 becomes 11.
                    if (wichCam == 0)
                    {
                        wichCam = 11;
                    }
                }
            }
        }
    }
    //camera function
    public void camera1A()
    {
        // Each camera function sets wichCam itself, so calling one directly also moves the
        // arrow-key stepping and the button highlight to that view.
        wichCam = 1;
        camImage.sprite = Cam1A;
        camInfoText.text = "Show stage";
        setColor();
    }
    public void camera1B()
    {
        wichCam = 2;
        camImage.sprite = Cam1B;
        camInfoText.text = "Dining area";
        setColor();
    }
    public void camera1C()
    {
        wichCam = 3;
        camImage.sprite = Cam1C;
        camInfoText.text = "Pirate cove";
        setColor();
    }
    public void camera2A()
    {
        wichCam = 4;
        camImage.sprite = Cam2A;
        camInfoText.text = "West-hall";
        setColor();
    }
    public void camera2B()
    {
        wichCam = 5;
        camImage.sprite = Cam2B;
        camInfoText.text = "West-hall corner";
        setColor();
    }
    public void camera3()
    {
        wichCam = 6;
        camImage.sprite = Cam3;
        camInfoText.text = "Closet";
        setColor();
    }
    public void camera4A()
    {
        wichCam = 7;
        camImage.sprite = Cam4A;
        camInfoText.text = "East-hall";
        setColor();
    }
    public void camera4B()
    {
        wichCam = 8;
        camImage.sprite = Cam4B;
        camInfoText.text = "East-hall corner";
        setColor();
    }
    public void camera5()
    {
        wichCam = 9;
        camImage.sprite = Cam5;
        camInfoText.text = "Backstage";
        setColor();
    }
    public void camera6()
    {
        wichCam = 10;
        camImage.sprite = Cam6;
        camInfoText.text = "Kitchen";
        setColor();
    }
    public void camera7()
    {
        wichCam = 11;
        camImage.sprite = Cam7;
        camInfoText.text = "Restrooms";
        setColor();
    }
    
    //Changes the camera device image color if selected of not
    private void setColor()
    {
        // When wichCam is 1 to 11, exactly one of the eleven buttons gets the selected colour and
        // all the others get the unselected one.
        if (wichCam == 1)
        {
            Cam1A_B.color = cameraSelectedColor;
        }
        else
        {
            Cam1A_B.color = cameraUnSelectedColor;
        }
        if (wichCam == 2)
        {
            Cam1B_B.color = cameraSelectedColor;
        }
        else
        {
            Cam1B_B.color = cameraUnSelectedColor;
        }
        if (wichCam == 3)
        {
            Cam1C_B.color = cameraSelectedColor;
        }
        else
        {
            Cam1C_B.color = cameraUnSelectedColor;
        }
        if (wichCam == 4)
        {
            Cam2A_B.color = cameraSelectedColor;
        }
        else
        {
            Cam2A_B.color = cameraUnSelectedColor;
        }
        if (wichCam == 5)
        {
            Cam2B_B.color = cameraSelectedColor;
        }
        else
        {
            Cam2B_B.color = cameraUnSelectedColor;
        }
        if (wichCam == 6)
        {
            Cam3_B.color = cameraSelectedColor;
        }
        else
        {
            Cam3_B.color = cameraUnSelectedColor;
        }
        if (wichCam == 7)
        {
            Cam4A_B.color = cameraSelectedColor;
        }
        else
        {
            Cam4A_B.color = cameraUnSelectedColor;
        }
        if (wichCam == 8)
        {
            Cam4B_B.color = cameraSelectedColor;
        }
        else
        {
            Cam4B_B.color = cameraUnSelectedColor;
        }
        if (wichCam == 9)
        {
            Cam5_B.color = cameraSelectedColor;
        }
        else
        {
            Cam5_B.color = cameraUnSelectedColor;
        }
        if (wichCam == 10)
        {
            Cam6_B.color = cameraSelectedColor;
        }
        else
        {
            Cam6_B.color = cameraUnSelectedColor;
        }
        if (wichCam == 11)
        {
            Cam7_B.color = cameraSelectedColor;
        }
        else
        {
            Cam7_B.color = cameraUnSelectedColor;
        }
    }
	
    public void cameraToggle()
    {

        // Ignored while an animation runs; otherwise isClosed decides whether to open or close.
        if (!camOpeningOrClosing)
        {
            //if the camera is closed, this will open it
            if (isClosed)
            {
                StartCoroutine(openCams());
            }
            //if the camera is not closed, this will close it
            else if(!isClosed)
            {
                StartCoroutine(closeCams());
            }
        }
    }

    //when you open the camera:
    IEnumerator openCams()
    {
        // These steps run before the first yield, so the office hides and the animation starts on
        // the same frame as the key press.
        camOpenAnimation.SetActive(true);
        camOpenSound.Play();
        office.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        mainCamera.SetActive(true);
        camOpenAnimation.SetActive(false);
        parentObjectCameraButtons.SetActive(true);
        VhsOverlayCanvas.SetActive(true);
        camOverlay.SetActive(true);
        buildingLayout.SetActive(true);
        // The monitor counts as open only after the 0.2 second wait, so camera switching and the
        // tape sound in updateCams wait until then.
        isClosed = false;
        // Each open raises power usage by one and the matching close lowers it, so the level stays
        // balanced over an open and close pair.
        powScript.usageLevel++;
        powScript.changeUsage();
        camOpeningOrClosing = false;
    }
    //when you close the camera:
    IEnumerator closeCams()
    {
        // The camera UI goes away at once, mirroring openCams, while isClosed stays false until
        // the close animation ends.
        mainCamera.SetActive(false);
        parentObjectCameraButtons.SetActive(false);
        VhsOverlayCanvas.SetActive(false);
        camOverlay.SetActive(false);
        buildingLayout.SetActive(false);
        camCloseAnimation.SetActive(true);
        camCloseSound.Play();
        office.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        camCloseAnimation.SetActive(false);
        isClosed = true;
        // Undoes the usage increase made by openCams.
        powScript.usageLevel--;
        powScript.changeUsage();
        camOpeningOrClosing = false;
    }
    public void startCamUpdate()
    {
        // Public wrapper that starts updateCams as a coroutine on this component.
        StartCoroutine(updateCams());
    }
    IEnumerator updateCams()
    {
        if (!isClosed)
        {
        // The tape sound plays only while the monitor is open.
        tapeEjectSound.Play();
        }
        // Full static is skipped once ai.foxyExitedCove is true, but the two second reset to
        // transparent still runs.
        if (!ai.foxyExitedCove)
        {
            vhsStatic.color = staticFull;
        }
        // Started, not awaited, so the sprites are restored at once and redrawn after one second
        // while the static lasts two.
        StartCoroutine(resetCams());
        yield return new WaitForSeconds(2);
        vhsStatic.color = staticTransparent;
    }
    /// <summary>
    /// Calls the camera function for the current wichCam, the same dispatch Update makes each
    /// frame.
    /// </summary>
    void refreshCams()
    {
        if (wichCam == 1)
        {
            camera1A();
        }
        if (wichCam == 2)
        {
            camera1B();
        }
        if (wichCam == 3)
        {
            camera1C();
        }
        if (wichCam == 4)
        {
            camera2A();
        }
        if (wichCam == 5)
        {
            camera2B();
        }
        if (wichCam == 6)
        {
            camera3();
        }
        if (wichCam == 7)
        {
            camera4A();
        }
        if (wichCam == 8)
        {
            camera4B();
        }
        if (wichCam == 9)
        {
            camera5();
        }
        if (wichCam == 10)
        {
            camera6();
        }
        if (wichCam == 11)
        {
            camera7();
        }
    }

    IEnumerator resetCams()
    {
        Cam1A = Cam1A_b;
        Cam1B = Cam1B_b;
        Cam1C = Cam1C_b;
        Cam2A = Cam2A_b;
        Cam2B = Cam2B_b;
        Cam3 = Cam3_b;
        Cam4A = Cam4A_b;
        Cam4B = Cam4B_b;
        Cam5 = Cam5_b;
        Cam6 = Cam6_b;
        Cam7 = Cam7_b;
        yield return new WaitForSeconds(1);
        // Redraws the current view so that the restored sprite and its label show.
        refreshCams();
    }


    IEnumerator coolDown()
    {
        yield return new WaitForSeconds(0.19f);
        cooldown = false;
    }

    IEnumerator FoxyRunTimer()
    {
        // Counts from the latest toggle, because Update stops any running timer before starting
        // this one; e.g. two later toggles at 0 s and 3 s keep CameraViewed true until 8 s.
        yield return new WaitForSeconds(5f);
        CameraViewed = false;
    }

}
