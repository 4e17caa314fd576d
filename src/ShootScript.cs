/*
 * Handles firing and reloading. A shot plays the active weapon's sound, checks for a hit, shakes
 * the camera and spends one round; an empty magazine plays a click instead. A target counts as hit
 * only while its scale magnitude lies inside the window set in Start for its side. A hit destroys
 * the target, adds to killedZombieCounter and restarts the spawn timer. PauseMenu reads and resets
 * the counter and the ammo, and Update copies both into the UI texts every frame.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class ShootScript : MonoBehaviour
{
    public AudioSource  shotAudioS;
    public AudioClip rifeSound;
    public AudioClip bazooka1Sound;
    public AudioClip bazooka2Sound;
    public AudioClip outOFAmmo;
    public AudioClip reloadSound;
    public Text ammoText;
    public Text scoreText;
    public GameObject imageRife;
    public GameObject imageBazooka1;
    public GameObject imageBazooka2;
    /// <summary>
    /// Hit windows are compared by magnitude. Right runs from about 1.235 to 1.904 and bottom from
    /// about 1.442 to 2.178, so a uniform scale of 1 (magnitude 1.732) falls inside both.
    /// </summary>
    private Vector3 lowBorderScaleRight;
    private Vector3 highBorderScaleRight;
    private Vector3 lowBorderScaleBottom;
    private Vector3 highBorderScaleBottom;
    public SpawnZombieScript spawnPoint;
    public Sprite rightDino;
    public Sprite bottomDino;
    public int killedZombieCounter;
    public int ammoAmount = 6;
    public GameObject explosionPrefab;
    public GameObject shotgunExplosionPrefab;







    void Start()
    {
        lowBorderScaleRight = new Vector3(0.8167309f, 0.655f, 0.655f);
        highBorderScaleRight = new Vector3(1.2593300f, 1.009992f, 1.009992f);
        lowBorderScaleBottom = new Vector3(0.8322687f, 0.8322718f, 0.8322718f);
        highBorderScaleBottom = new Vector3(1.25761f, 1.257615f, 1.257615f);
    }



    void Update()
    {
        ammoText.text = ammoAmount.ToString();
        scoreText.text = killedZombieCounter.ToString();
    }

    public void Shoot()
    {
        // Each weapon branch needs its image to be active and the previous sound to be finished.
        // If no weapon image is active or a sound is still playing, the call does nothing and no
        // ammo is spent.
        if (ammoAmount > 0)
        {
            if (imageRife.activeInHierarchy && !shotAudioS.isPlaying)
            {
                
                shotAudioS.clip = rifeSound;
                shotAudioS.Play();

                CheckZombieKilled();
                // The rifle shakes the camera on all axes at strength 0.5; both bazookas shake it
                // only vertically.
                Camera.main.DOShakePosition(1f, 0.5f, 5, 20);
                ammoAmount--;

                

            }
            else if (imageBazooka1.activeInHierarchy && !shotAudioS.isPlaying)
            {

                shotAudioS.clip = bazooka1Sound;
                shotAudioS.Play();

                CheckZombieKilled();
                Camera.main.DOShakePosition(1f, new Vector3(0f, 1f, 0f), 5, 20);
                 // Bazooka 1 creates its explosion straight away, while bazooka 2 creates its
                 // explosion through the WaitASec coroutine.
                 ShotGunExplosion();

                ammoAmount--;


            }
            else if (imageBazooka2.activeInHierarchy && !shotAudioS.isPlaying)
            {

                shotAudioS.clip = bazooka2Sound;
                shotAudioS.Play();

                CheckZombieKilled();
                Camera.main.DOShakePosition(1f, new Vector3(0f, 1f, 0f), 5, 20);
                StartCoroutine(WaitASec());


                ammoAmount--;


            }
        }
        else if (ammoAmount <= 0)
        {
            shotAudioS.clip = outOFAmmo;
            shotAudioS.Play();
        }


    }

    public void Reload()
    {
        // Always refills to 6, whatever is left, and the reload sound replaces any shot sound that
        // is playing.
        ammoAmount = 6;

        shotAudioS.clip = reloadSound;
        shotAudioS.Play();
    }

    IEnumerator WaitASec()
    {
        yield return new WaitForSeconds(0.0f);

        ExplosionYO();
    }

    public void ExplosionYO()
    {

        // Both explosions appear at the same fixed world position, not at the target.
        Instantiate(explosionPrefab, new Vector3(13, 0.2f, 92.5f), transform.rotation);

    }

    public void ShotGunExplosion()
    {

        Instantiate(shotgunExplosionPrefab, new Vector3(13, 0.2f, 92.5f), transform.rotation);
    }

    public void CheckZombieKilled()
    {
        // Find returns only the first active object with each clone name, or null when none
        // exists.
        GameObject zombieRight = GameObject.Find("DinoImage(Right)(Clone)");
        GameObject zombieBottom = GameObject.Find("DinoImage(Bottom)(Clone)");

        // Because of the else-if, when a right target exists the bottom one is not checked on this
        // shot, even if the right one is outside its window.
        if (zombieRight)
        {
            RectTransform checkTransform = zombieRight.GetComponent<RectTransform>();

            if (checkTransform.localScale.magnitude >= lowBorderScaleRight.magnitude)
            {
                if (checkTransform.localScale.magnitude <= highBorderScaleRight.magnitude)
                {

                    Destroy(zombieRight);
                    killedZombieCounter++;
                    // Restarting the timer lets SpawnZombieScript count down to its next spawn.
                    spawnPoint.RestartTimer();
                }
            }
        }

        else if (zombieBottom)
        {
            RectTransform checkTransformBottom = zombieBottom.GetComponent<RectTransform>();

            if (checkTransformBottom.localScale.magnitude >= lowBorderScaleBottom.magnitude) 
            {
                if (checkTransformBottom.localScale.magnitude <= highBorderScaleBottom.magnitude)
                {

                    Destroy(zombieBottom);
                    killedZombieCounter++;
                    spawnPoint.RestartTimer();
                }
            }
        }
    }
}
