/*
 * Toggles a sound with a key: a press starts it when silent and stops it when playing.
 */
using UnityEngine;

public class playSound : MonoBehaviour
{
    public AudioSource SFX;
    public KeyCode key;

    void Update()
    {
        if(Input.GetKeyDown(key))
        {
            if(!SFX.isPlaying)
            {
                SFX.Play();
            }
            else if(SFX.isPlaying)
            {
                SFX.Stop();
            }
        }
    }
}
