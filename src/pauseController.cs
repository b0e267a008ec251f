/*
 * Toggles pause with the Return key. Pausing pauses each listed AudioSource, sets Time.timeScale
 * to 0 and shows pauseInterface; unpausing reverses each step. While paused, X unpauses and then
 * loads MainMenu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class pauseController : MonoBehaviour
{
  [Header("important booleans")]
  	public bool isPaused;
  
    [Header("Objects to disable")]       
  	public GameObject scriptObject;
  	public GameObject pauseInterface; 

  	[Header("Audio sources to Pause")]
  	public AudioSource[] pausableAudio;

  	[Header("what to change the timescale to")]
  	public float timescale = 1; 

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            main();
        }

        if (isPaused == true)
        {
            if(Input.GetKeyDown(KeyCode.X))
            {
                // Time.timeScale is global across scenes, so unpausing first keeps the menu from
                // loading frozen at 0.
                unPauseGame();
            	SceneManager.LoadScene ("MainMenu");
            }
        }
    }

    void main() 
	{
		if (isPaused == false) 
		{
  		pauseGame();
  		} else if (isPaused == true) 
  		{
  		unPauseGame();
  		}
	}

    void pauseGame()
    {
    foreach (AudioSource sound in pausableAudio)
				{
					sound.Pause(); 
				}
  		timescale = 0;
  		Time.timeScale = timescale;
  pauseInterface.SetActive(true);
    isPaused = true;
}

void unPauseGame()
{
    foreach (AudioSource sound in pausableAudio) 
				{
					sound.UnPause();
				}
  		timescale = 1;
  		Time.timeScale = timescale;
  pauseInterface.SetActive(false);
    isPaused = false;
}
}
