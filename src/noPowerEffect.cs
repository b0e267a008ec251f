using UnityEngine;

/// <summary>
/// When there is no power, pressing A or B plays an error click.
/// </summary>
public class noPowerEffect : MonoBehaviour
{
    public AudioSource clickError;
    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.B))
        {
            clickError.Play();
        }
    }
}
