/*
 * Pauses the game behind a panel: PauseMyGame stops time, counts the pause, shows the panel and
 * plays a scream, and GameOver adds the kill count to the panel text. BackLoadLevelAgain schedules
 * a Unity ad, slides the camera back to x 0 and resets the spawn timer, ammo, kills and time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class PauseMenu : MonoBehaviour
{
    public GameObject pausePanel;
    public Text myPauseText;
    public AudioSource screamSource;
    /// <summary>
    /// Counts pauses since the last interstitial; Update shows one when this reaches 4 and then
    /// resets it.
    /// </summary>
    int adsCounter;

    public ShootScript shootScript;
    public SpawnZombieScript spawnTimer;
    public GoogleMobileAdsDemoScript googleADS;
    public UnityADSNew unityADS;








    void Start()
    {
        pausePanel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Update keeps running while timeScale is 0, so the fourth pause shows the ad while its
        // panel is up.
        if (adsCounter == 4)
        {

            googleADS.PressForInterstitial();

            adsCounter = 0; 
        }
    }

    public void GameOver()
    {

        PauseMyGame();
        myPauseText.text = string.Format("Killed: {0}\nTry Again", shootScript.killedZombieCounter);
    }

    public void PauseMyGame()
    {
        Time.timeScale = 0;
        adsCounter++;
        ArriveOfPausePanel();
        screamSource.Play();
    }

    public void CleanerMethod()
    {
        spawnTimer.RestartTimer();
        shootScript.ammoAmount = 6;
        shootScript.killedZombieCounter = 0;
        Time.timeScale = 1f;
        pausePanel.SetActive(false);
    }

    public void BackLoadLevelAgain()
    {
        // WaitForSeconds counts scaled time, so this wait only advances because CleanerMethod
        // below sets timeScale back to 1.
        StartCoroutine("WaitForADS");     
        Camera.main.transform.DOLocalMoveX(0f, 0.2f);
        CleanerMethod();
    }

    public void ArriveOfPausePanel()
    {
        pausePanel.SetActive(true);
        Debug.Log("Panel Arrived");
    }

    IEnumerator WaitForADS()
    {
        yield return new WaitForSeconds(1.2f);

        unityADS.ShowAd();
    }


}
