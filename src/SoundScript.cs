/*
 * Plays this object's AudioSource while the main camera's x is under 12 and stops it above 12; at
 * exactly 12 it is left as it is.
 */
using UnityEngine;

public class SoundScript : MonoBehaviour
{
    AudioSource myBGSource;





    void Start()
    {

        myBGSource = GetComponent<AudioSource>();


    }
	
	void Update ()
    {
        if (Camera.main.transform.position.x < 12 && !myBGSource.isPlaying)
        {
            myBGSource.Play();

        }
        else if (Camera.main.transform.position.x > 12)
        {
            myBGSource.Stop();
        }


    }
}
