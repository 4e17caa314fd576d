using UnityEngine;
using DG.Tweening;

public class MoveCamera : MonoBehaviour {


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Screens sit 6.49 units apart on X, so screen 2 tweens the camera to 12.98 in 0.2s.
    /// </summary>
    public void MoveCameraToScreenNumber(int n)
    {
        Camera.main.transform.DOLocalMoveX(6.49f * n, 0.2f); 
    }

    /// <summary>
    /// Restores time after a pause set it to 0.
    /// </summary>
    public void StartTime()
    {
        Time.timeScale = 1.0f;
    }
}
