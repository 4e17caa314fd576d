/*
 * Grows this image from startScale to endScale over a random 0.5 to 1.9 s while playing a random
 * clip from clipArray. When the scale reaches endScale, the object destroys itself and calls
 * GameOver on the PauseMenu found on the object named _BigBro.
 */
using UnityEngine;
using DG.Tweening;

public class ZombieScript : MonoBehaviour
{
    RectTransform zombieImage;
    AudioSource zombieSound;
    PauseMenu pauseMenu;



    public Vector3 startScale;
    public Vector3 endScale;

    public AudioClip[] clipArray;







    void Start()
    {

        zombieImage = GetComponent<RectTransform>();
        zombieSound = GetComponent<AudioSource>();

        zombieSound.clip = clipArray[Random.Range(0, clipArray.Length)]; 

        zombieImage.localScale = startScale;

        pauseMenu = GameObject.Find("_BigBro").GetComponent<PauseMenu>();

        ZombieAttack();
    }

    void Update()
    {

        if (gameObject)
        {
            // Exact comparison works because the tween finishes exactly on endScale; destroying
            // the object earlier means this never runs.
            if (zombieImage.localScale == endScale)
            {
                Debug.Log("ate brains");
                ZombieAteBrains();
            }
        }
    }

    void ZombieAttack()
    {
        float doneTime = Random.Range(0.5f, 1.9f); 
        zombieImage.DOScale(endScale, doneTime);
        zombieSound.Play();
    }

    void ZombieAteBrains()
    {
        Destroy(gameObject);
        pauseMenu.GameOver();
    }

}
