/*
 * Counts down only while the main camera is past x 12, then spawns one object at a random spawn
 * point. It then stays idle until RestartTimer is called, which ShootScript and PauseMenu do after
 * a kill or a restart.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpawnZombieScript : MonoBehaviour
{
    public float totalMiliseconds;
    public bool isFinished;
    public GameObject[] spawnedObjects;
    public Transform parentObject;
    public GameObject[] spawnPoints;






    // Use this for initialization
    void Start()
    {



    }




    void Update()
    {
        if (totalMiliseconds > 0 && !isFinished)
        {
            if (Camera.main.transform.position.x > 12)
            {
                // Multiplying by 100 counts in hundredths of a second, so RestartTimer's 120 to
                // 300 means 1.2 to 3 s; the countdown stops while timeScale is 0.
                totalMiliseconds -= Time.deltaTime * 100;
            }

        }
        else
        {
            
                if (totalMiliseconds <= 0 && !isFinished)
                {
                   
                    isFinished = true;
                    SpawnObject();
                }

            


        }


    }


    void SpawnObject()
    {
        // The same index picks both the point and the prefab, so spawnedObjects needs at least as
        // many entries as spawnPoints.
        int whichPoint = Random.Range(0, spawnPoints.Length);
        GameObject point = spawnPoints[whichPoint];
        GameObject dynamicObject =
            Instantiate(spawnedObjects[whichPoint], point.transform.position, point.transform.rotation)
            as GameObject;
        dynamicObject.transform.SetParent(parentObject);
    }

    public void RestartTimer()
    {
        totalMiliseconds = Random.Range(120f, 300f);
        isFinished = false;
        
    }

}
