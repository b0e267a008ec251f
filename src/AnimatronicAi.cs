/*
 * Runs the night's animatronic AI: Start picks per-character thresholds from the night number.
 * mainAiLoop then draws one roll per character, waits five seconds, and advances each character
 * whose roll is at or below its threshold. Moves change position counters, which updateStage,
 * updateMainCams and updateCove turn into sprites on camController's cameras and offController's
 * door lights. Door checks either send a character back or write a jumpscare index to PlayerPrefs
 * and load the jumpscare scene. Bonnie and Chica also pass through coin-flip methods that decide
 * whether a move stays, advances or steps back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AnimatronicAi : MonoBehaviour
{
    [Header("Night Info")]
    public float wichNight;

    public float wichHour;
    
    [Header("Animatronic difficulty")]
    public float bonnieDifficulty;
    public float chicaDifficulty;
    public float foxyDifficulty;
    /// <summary>
    /// Holds randomFreddyAi's rounded roll before it is copied into randomFreddyDifficultyOut,
    /// which is the value Freddy's rolls are compared against.
    /// </summary>
    public double randomFreddyDifficulty;
    public float randomFreddyDifficultyOut;

    [Header("jumpscare info")]
    public int wichJumpscare;

    [Header("Animatronic position")]
    public float bonniePos;
    public float chicaPos;
    public float foxyPos;
    public float freddyPos;

    [Header("random generated number")]
    public double randBonnieNumber;
    public double randChicaNumber;
    public double randFoxyNumber;
    public double randFreddyNumber;

    /// <summary>
    /// Coin flips of 1 or 2; what each value does depends on the position being branched on in the
    /// MovementChances methods.
    /// </summary>
    public double randBonnieMoveChance;
    public double randChicaMoveChance;

    public float randFoxyTimer;

    [Header("Animatronic door states")]
    public bool bonnieOutsideDoor;
    public bool chicaOutsideDoor;
    public bool freddyOutsideDoor;
    public bool foxyExitedCove;
    public bool foxyReady;

    /// <summary>
    /// Set by mainAiLoop just before the matching MovementChances call, which clears it in each
    /// branch that handles the current position.
    /// </summary>
    public bool BonnieMoved;
    public bool ChicaMoved; 

    public bool FoxyCameraCoolDown;
    public bool FoxyAbletoRun = true;

    [Header("scripts needed")]
    public GameController gameController;
    public cameraController camController;
    public officeController offController;
    public timeScript timeScr;
    public foxyRun foxyR;

    [Header("audio indication")]
    public AudioSource walk;
    public AudioSource laugh;
    public AudioSource kitchen;

    [Header("foxy phases")]
    public Sprite foxyPhase_0;
    public Sprite foxyPhase_1;
    public Sprite foxyPhase_2;
    public Sprite foxyPhase_3;

    [Header("stage phases")]
    public Sprite stage_bonnieFreddy;
    public Sprite stage_chicaFreddy;
    public Sprite stage_freddy;
    public Sprite stage_freddy_forward;
    public Sprite stage_empty;

    [Header("dining phases")]
    public Sprite dining_bonnie_1;
    public Sprite dining_bonnie_2;
    public Sprite dining_chica;
    public Sprite dining_freddy;

    [Header("parts/service phases")]
    public Sprite partsService_bonnie;
    public Sprite partsService_bonnieFar;

    [Header("left hall phases")]
    public Sprite leftHall_bonnie;
    public Sprite leftHallCorner_empty;
    public Sprite leftHallCorner_bonnie;
    public Sprite closet_empty;
    public Sprite closet_bonnie;
    public Sprite leftHallLight_bonnie;
    public Sprite leftHallLight_empty;

    [Header("right hall phases")]
    public Sprite rightHallChica_1;
    public Sprite rightHallChica_2;
    public Sprite rightHallFreddy;
    public Sprite rightHallCorner_chica;
    public Sprite rightHallCorner_freddy;
    public Sprite rightHallLight_chica;
    public Sprite rightHallLight_empty;

    [Header("restroom phases")]
    public Sprite restrooms_chica;
    public Sprite restrooms_freddy;

    /// <summary>
    /// Difficulty is set before mainAiLoop starts, so the first roll, five seconds later, already
    /// uses this night's thresholds; nights above 7 keep the inspector values.
    /// </summary>
    void Start()
    {

        wichNight = gameController.wichNight;

        if (wichNight <= 7)
        {
            setDifficulty();
        }

        StartCoroutine(mainAiLoop());
        // True for night 4 and for any fractional night between 3 and 5; setDifficulty also starts
        // randomFreddyAi when wichNight is exactly 4.
        if ( wichNight < 5 && wichNight > 3)
        {
            StartCoroutine(randomFreddyAi());
        }
    }

    void Update()
    {

        wichHour = timeScr.hour;

        
    }

    /// <summary>
    /// One AI tick. The rolls are drawn before the wait, so all four checks use numbers from the
    /// start of the five seconds. Bonnie, Chica, Foxy and Freddy are resolved in that order, then a
    /// fresh copy of the coroutine is started.
    /// </summary>
    IEnumerator mainAiLoop() 
    {   
        genRandomNumbers();
      yield return new WaitForSeconds(5);
      if (randBonnieNumber <= bonnieDifficulty) 
      {
          // Once outside the door Bonnie stops advancing, and every later passing roll resolves
          // the door instead.
          if (!bonnieOutsideDoor){         
            bonniePos++;
          }

          if(bonnieOutsideDoor && offController.leftClosed) {
            // Sent back to 1, not 0, so updateStage still treats her as gone from the stage;
            // BonnieMovementChances then immediately moves her to 2 or 3.
            bonniePos = 1;
            offController.leftLight = leftHallLight_empty;
            bonnieOutsideDoor = false;
          } else if(bonnieOutsideDoor && !offController.leftClosed) {
                // The index is saved to disk before the scene switch, and yield break ends this
                // tick so none of the later checks run.
                wichJumpscare = 0;
                PlayerPrefs.SetInt("wichJumpScare", wichJumpscare);
                PlayerPrefs.Save();
                SceneManager.LoadScene("jumpscare");
                yield break;
          }

          BonnieMoved = true;
          BonnieMovementChances();

      }
      if (randChicaNumber <= chicaDifficulty) 
      {

          // updateMainCams starts the kitchen clip when Chica lands on 3, so she holds that spot
          // until the clip finishes.
          if (!kitchen.isPlaying) {
          chicaPos++;
          }

          if(chicaOutsideDoor && offController.rightClosed) 
          {
            chicaPos = 1;
            offController.rightLight = rightHallLight_empty;
            chicaOutsideDoor = false;
          } 
          
        // Chica keeps incrementing while outside, so her position can pass 7. She only attacks
        // while camController.isClosed is true; otherwise she waits and is checked again on the
        // next passing roll.
        if(chicaOutsideDoor && !offController.rightClosed && camController.isClosed) {
                wichJumpscare = 1;
                PlayerPrefs.SetInt("wichJumpScare", wichJumpscare);
                PlayerPrefs.Save();
                SceneManager.LoadScene("jumpscare");
                yield break;
          }

          ChicaMoved = true;
          ChicaMovementChances();
      }
      // Needs a passing roll while CameraViewed is false and isClosed is true; with foxyDifficulty
      // 6 on night 4, the roll passes when the raw value is under 5.5, about 27.5% of eligible
      // ticks.
      if (randFoxyNumber <= foxyDifficulty && !camController.CameraViewed && camController.isClosed) 
      {  
          foxyPos++;
          camController.startCamUpdate();
          updateStage();
          updateCove();
          updateMainCams();
      }

        // Freddy stays put until Chica has left the stage. His threshold is reset every 0.1 s by
        // randomFreddyAi on night 4.
        if (chicaPos >= 1 && randFreddyNumber <= randomFreddyDifficultyOut)
        {
            // Freddy steps, with a laugh, only while isClosed is true, but the door checks below
            // run whether or not he stepped.
            if (camController.isClosed) 
            {
                freddyPos++;
                laugh.Play();
            }

            if (freddyOutsideDoor && offController.rightClosed) 
          {
            // Back to 0, which updateStage draws as Freddy alone on stage once Bonnie and Chica
            // have both left.
            freddyPos = 0;
            freddyOutsideDoor = false;
          } else if (freddyOutsideDoor && !offController.rightClosed) 
          {
            wichJumpscare = 2;
            PlayerPrefs.SetInt("wichJumpScare", wichJumpscare);
            PlayerPrefs.Save();
            SceneManager.LoadScene("jumpscare");
          }
            camController.startCamUpdate();
            updateStage();
            updateCove();
            updateMainCams();

        }
      // Starting a new coroutine rather than looping makes each tick its own coroutine; the
      // current one ends right after this call.
      StartCoroutine(mainAiLoop());

    }

    /// <summary>
    /// Each roll is Random.Range(0, 20) rounded and shifted up by one, giving 1 to 21, where 1 and
    /// 21 are half as likely as the rest. Since the minimum is 1, a threshold of 0 never passes.
    /// Example: threshold 3 passes when the raw value is under 2.5, which rounds to at most 2 and
    /// becomes at most 3, a 12.5% chance.
    /// </summary>
    void genRandomNumbers()
    {
        randBonnieNumber = System.Math.Round(Random.Range(0.0f, 20.0f));
        randChicaNumber = System.Math.Round(Random.Range(0.0f, 20.0f));
        randFoxyNumber = System.Math.Round(Random.Range(0.0f, 20.0f));
        randFreddyNumber = System.Math.Round(Random.Range(0.0f, 20.0f));

        randBonnieNumber++;
        randChicaNumber++;
        randFoxyNumber++; 
        randFreddyNumber++; 
    }

    /// <summary>
    /// Nights 1 to 6 use fixed thresholds, and any 0 keeps that character still all night. Night 4
    /// sets no Freddy threshold here and starts randomFreddyAi to keep rewriting it instead. Night
    /// 7 reads custom values from PlayerPrefs, and any missing key leaves the inspector value.
    /// </summary>
    void setDifficulty()
    {
        if (wichNight == 1)
        {
            bonnieDifficulty = 0;
            chicaDifficulty = 0;
            foxyDifficulty = 0;
            randomFreddyDifficultyOut = 0;
        }
                if (wichNight == 2)
        {
            bonnieDifficulty = 3;
            chicaDifficulty = 1;
            foxyDifficulty = 1;
            randomFreddyDifficultyOut = 0;
        }
                if (wichNight == 3)
        {
            bonnieDifficulty = 0;
            chicaDifficulty = 5;
            foxyDifficulty = 2;
            randomFreddyDifficultyOut = 1;
        }
                if (wichNight == 4)
        {
            bonnieDifficulty = 2;
            chicaDifficulty = 4;
            foxyDifficulty = 6;

            StartCoroutine(randomFreddyAi());
        }
                if (wichNight == 5)
        {
            bonnieDifficulty = 5;
            chicaDifficulty = 7;
            foxyDifficulty = 5;
            randomFreddyDifficultyOut = 3;
        }
                if (wichNight == 6)
        {
            bonnieDifficulty = 10;
            chicaDifficulty = 12;
            foxyDifficulty = 6;
            randomFreddyDifficultyOut = 4;
        }
                if (wichNight == 7)
        {
            if (PlayerPrefs.HasKey("bonnieDif"))
            {
                bonnieDifficulty = PlayerPrefs.GetFloat("bonnieDif");
            }
            if (PlayerPrefs.HasKey("chicaDif"))
            {
                chicaDifficulty = PlayerPrefs.GetFloat("chicaDif");
            }
            if (PlayerPrefs.HasKey("freddyDif"))
            {
                randomFreddyDifficultyOut = PlayerPrefs.GetFloat("freddyDif");
            }
            if (PlayerPrefs.HasKey("foxyDif"))
            {
                foxyDifficulty = PlayerPrefs.GetFloat("foxyDif");
            }
        }
    }

    /// <summary>
    /// Every 0.1 s this rerolls Freddy's threshold to 1 (raw value under 1.5) or 2. Against rolls
    /// of 1 to 21 that is about a 2.5% or 7.5% chance, depending on which value is current when
    /// mainAiLoop checks. It restarts itself, like mainAiLoop.
    /// </summary>
    IEnumerator randomFreddyAi()
    {
        yield return new WaitForSeconds(0.1f);
        randomFreddyDifficulty = System.Math.Round(Random.Range(1f, 2f));
        randomFreddyDifficultyOut = (float)randomFreddyDifficulty;
        StartCoroutine(randomFreddyAi());
    }

    /// <summary>
    /// Picks the Cam1A stage picture from which of Bonnie, Chica and Freddy are at position 1 or
    /// more. Example: Bonnie 2, Chica 0, Freddy 0 shows stage_chicaFreddy. Combinations without a
    /// case, such as nobody gone or only Freddy gone, leave Cam1A unchanged. With only Freddy left,
    /// nights above 4 use stage_freddy and earlier nights stage_freddy_forward.
    /// </summary>
    void updateStage()
    {

       
           
            if (bonniePos >= 1 && chicaPos <= 0 && freddyPos <= 0) 
            {
                camController.Cam1A = stage_chicaFreddy;
            } 

            if (bonniePos <= 0 && chicaPos >= 1 && freddyPos <= 0) 
            {
                camController.Cam1A = stage_bonnieFreddy;
            }

            if (bonniePos >= 1 && chicaPos >= 1 && freddyPos <= 0) 
            {
                if (wichNight > 4)
                {
                    camController.Cam1A = stage_freddy;
                } else {
                    camController.Cam1A = stage_freddy_forward;
                }
                
            }   

            if (bonniePos >= 1 && chicaPos <= 0 && freddyPos >= 1) 
            {
                camController.Cam1A = stage_empty;
            }

            if (bonniePos >= 1 && chicaPos >= 1 && freddyPos >= 1) 
            {
                camController.Cam1A = stage_empty;
            }
    }
    /// <summary>
    /// Assigns the camera sprite for the room each position maps to, and at a final position raises
    /// the outside-door flag and sets the office light.
    /// </summary>
    void updateMainCams()
    {
        //bonnie
        if (bonniePos == 2)
        {
            camController.Cam1B = dining_bonnie_1;
        } else if (bonniePos == 3)
        {
            camController.Cam5 = partsService_bonnieFar;
        } else if (bonniePos == 4)
        {
            camController.Cam2A = leftHall_bonnie;
        } else if (bonniePos == 5)
        {
            camController.Cam2B = leftHallCorner_bonnie;
        } else if (bonniePos == 6)
        {
            camController.Cam3 = closet_bonnie;
        } else if (bonniePos == 8)
        {
            bonnieOutsideDoor = true;
            offController.leftLight = leftHallLight_bonnie;
        }
        //chica
        if (!kitchen.isPlaying) {
        if (chicaPos == 1)
        {
            camController.Cam1B = dining_chica;
        } else if (chicaPos == 2)
        {
            camController.Cam7 = restrooms_chica;
        } else if (chicaPos == 3)
        {
            kitchen.Play();
        } else if (chicaPos == 4)
        {
            camController.Cam4A = rightHallChica_2;
        } else if (chicaPos == 5)
        {
            camController.Cam4B = rightHallCorner_chica;
            walk.Play();
        } else if (chicaPos == 7)
        {
            offController.rightLight = rightHallLight_chica;
            chicaOutsideDoor = true;
        }
        }
        //freddy
        if (freddyPos == 1)
        {
            camController.Cam1B = dining_freddy;
        } else if (freddyPos == 2)
        {
            camController.Cam7 = restrooms_freddy;
        } else if (freddyPos == 3)
        {
            // Position 3 has no camera sprite for Freddy, only a log line.
            Debug.Log("Freddy in kitchen");
        } else if (freddyPos == 4)
        {
            camController.Cam4A = rightHallFreddy;
        } else if (freddyPos == 5)
        {
            camController.Cam4B = rightHallCorner_freddy;
            // Freddy's door flag is raised at the right hall corner itself, while Bonnie's and
            // Chica's flags wait for a later position.
            freddyOutsideDoor = true;
        } 

    }

    /// <summary>
    /// Maps foxyPos to the Cam1C phase sprite. Phase 3 marks Foxy as out of the cove and ready, and
    /// phase 4 hands over to foxyR.startRun. Values above 4 match no case.
    /// </summary>
    public void updateCove() 
    {

        if (foxyPos == 0)
        {
            camController.Cam1C = foxyPhase_0;
            foxyExitedCove = false;
        }

        if (foxyPos == 1)
        {
            camController.Cam1C = foxyPhase_1;
        }

        if (foxyPos == 2)
        {
            camController.Cam1C = foxyPhase_2;
        }

        if (foxyPos == 3)
        {
            camController.Cam1C = foxyPhase_3;
            foxyExitedCove = true;
            foxyReady = true;
        }

        if (foxyPos == 4)
        {
            foxyR.startRun();
        }
    }

    /// <summary>
    /// Rounds Random.Range(1, 2), giving 1 below 1.5 and 2 otherwise, so the odds are roughly even.
    /// </summary>
    void BonnieMovementNumberGen() 
    {
        randBonnieMoveChance = System.Math.Round(Random.Range(1f, 2f));
    }

        void ChicaMovementNumberGen() 
    {
        randChicaMoveChance = System.Math.Round(Random.Range(1f, 2f));
    }

    /// <summary>
    /// Runs after mainAiLoop's increment, so chicaPos is already the new position. Positions 1 and
    /// 5 stay; 2 stays or goes to 3; 3 stays or goes to 4; 4 drops to 2 on a 1 and stays on a 2; 6
    /// goes to 7 or back to 4. Example: an increment to 6 followed by a flip of 1 gives 7, and
    /// updateMainCams then raises chicaOutsideDoor.
    /// </summary>
    void ChicaMovementChances()
    {
        if (!kitchen.isPlaying){
        if (chicaPos == 1) 
        {   
                if (ChicaMoved) 
                {

                    chicaPos = 1;
                    ChicaMoved = false;
                    camController.startCamUpdate();
                    updateStage();
                    updateMainCams();
                }
        } else if (chicaPos == 2)
        {
            if (ChicaMoved)
            {
                    ChicaMovementNumberGen();                   
                    if (randChicaMoveChance == 1)
                    {
                    chicaPos = 2;
                    ChicaMoved = false;
                        camController.startCamUpdate();
                        updateStage();
                        updateMainCams();
                    }
                    else 
                    {
                    chicaPos = 3;
                    ChicaMoved = false;
                        camController.startCamUpdate();
                        updateStage();
                        updateMainCams();
                    }
            }
                
        } else if (chicaPos == 3)
        {
            if (ChicaMoved)
            {
                    ChicaMovementNumberGen();
                   
                    if (randChicaMoveChance == 1)
                    {
                    chicaPos = 3;
                    ChicaMoved = false;
                        camController.startCamUpdate();
                        updateStage();
                        updateMainCams();
                    }
                    else 
                    {
                    chicaPos = 4;
                    ChicaMoved = false;
                        camController.startCamUpdate();
                        updateStage();
                        updateMainCams();
                        
                    }
                }

        } else if (chicaPos == 4) 
        {
            if (ChicaMoved)
            {
                    ChicaMovementNumberGen();
                    if (randChicaMoveChance == 1)
                    {
                    chicaPos = 2;
                    ChicaMoved = false;
                        camController.startCamUpdate();
                        updateStage();
                        updateMainCams();
                    }
                    else
                    {
                    chicaPos = 4;
                    ChicaMoved = false;
                        camController.startCamUpdate();
                        updateStage();
                        updateMainCams();
                    }
                }
        } else if (chicaPos == 5)
        {
                if (ChicaMoved)
                {
                    chicaPos = 5;
                    ChicaMoved = false;
                        camController.startCamUpdate();
                        updateStage();
                        updateMainCams();
                }
        } else if (chicaPos == 6)
        {
                if (ChicaMoved)
                {
                    ChicaMovementNumberGen();
                    if (randChicaMoveChance == 1)
                    {
                    chicaPos = 7;
                    ChicaMoved = false;
                        camController.startCamUpdate();
                        updateStage();
                        updateMainCams();
                    }
                    else
                    {
                    chicaPos = 4;
                    ChicaMoved = false;
                        camController.startCamUpdate();
                        updateStage();
                        updateMainCams();
                    }
                }
        } 
        } 
    }

        /// <summary>
        /// Also follows the increment. Position 1 goes to 2 or 3; 3 stays or goes to 4; 4 drops to
        /// 2 or stays; 5 always goes to 6; 6 stays or jumps to 8; 7 falls to 5 or goes to 8.
        /// Positions 2 and 8 have no branch, so BonnieMoved stays set. Example: 5 increments to 6,
        /// a flip of 2 gives 8, and updateMainCams raises bonnieOutsideDoor.
        /// </summary>
        void BonnieMovementChances() 
    { 
        if (bonniePos == 1) 
        {           
            if (BonnieMoved) 
            {
            BonnieMovementNumberGen();
            if (randBonnieMoveChance == 1)
            {

                bonniePos = 2;
                BonnieMoved = false;
                            camController.startCamUpdate();
                            updateStage();
                            updateMainCams();
            }

            else 
            {
                bonniePos = 3;
                BonnieMoved = false;
                            camController.startCamUpdate();
                            updateStage();
                            updateMainCams();
            }
            }
        } else if (bonniePos == 3)
        {
            if (BonnieMoved)
            {
                BonnieMovementNumberGen();
                if (randBonnieMoveChance == 1)
                {

                bonniePos = 3;
                BonnieMoved = false;
                    camController.startCamUpdate();
                    updateStage();
                    updateMainCams();
                }
                else 
                {
                bonniePos = 4;
                BonnieMoved = false;
                    camController.startCamUpdate();
                    updateStage();
                    updateMainCams();
                }
            }
        } 
        else if (bonniePos == 4)
        {
            if (BonnieMoved)
            {
                BonnieMovementNumberGen();

                if (randBonnieMoveChance == 1)
                {
                bonniePos = 2;
                BonnieMoved = false;
                    camController.startCamUpdate();
                    updateStage();
                    updateMainCams(); 
                }
                else 
                {
                bonniePos = 4;
                BonnieMoved = false;
                    camController.startCamUpdate();
                    updateStage();
                    updateMainCams();
                }

            }
        } else if (bonniePos == 5) 
        {
            if (BonnieMoved)
            {
                BonnieMovementNumberGen();
                if (randBonnieMoveChance == 1)
                {
                    bonniePos = 6;
                    BonnieMoved = false;
                    camController.startCamUpdate();
                    updateStage();
                    updateMainCams();
                } else 
                {
                    bonniePos = 6;
                    BonnieMoved = false;
                    camController.startCamUpdate();
                    updateStage();
                    updateMainCams();
                }
            }
        } else if (bonniePos == 6) 
        {
            if (BonnieMoved)
            {
                BonnieMovementNumberGen();
                if (randBonnieMoveChance == 1)
                {
                    bonniePos = 6;
                    BonnieMoved = false;
                    camController.startCamUpdate();
                    updateStage();
                    updateMainCams();
                } else 
                {
                    bonniePos = 8;
                    BonnieMoved = false;
                    camController.startCamUpdate();
                    updateStage();
                    updateMainCams();
                }
            }
        }
        else if (bonniePos == 7)
        {
            if (BonnieMoved)
            {
                BonnieMovementNumberGen();
                if (randBonnieMoveChance == 1)
                {
                    bonniePos = 5;
                    BonnieMoved = false;
                    camController.startCamUpdate();
                    updateStage();
                    updateMainCams();
                } else 
                {
                    bonniePos = 8;
                    BonnieMoved = false;
                    camController.startCamUpdate();
                    updateStage();
                    updateMainCams();
                }
            } 
        }
    }

    /// <summary>
    /// If isClosed is false at the start, this clears FoxyAbletoRun for five seconds and then sets
    /// it again; otherwise it ends at once.
    /// </summary>
    IEnumerator FoxyRunNumber()
    {
        if (!camController.isClosed) {
        FoxyAbletoRun = false;
        yield return new WaitForSeconds(5);
        FoxyAbletoRun = true;
        }
    }
}
