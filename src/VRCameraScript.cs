using UnityEngine;
using UnityEngine.UI;

public class VRCameraScript : MonoBehaviour
{

    public RawImage imgCam;
    WebCamTexture mCamera;






    void Awake()
    {
        // Asks for a screen-sized feed. The device may supply the nearest size it supports.
        mCamera = new WebCamTexture(Screen.width, Screen.height);
        imgCam.texture = mCamera;
        mCamera.Play();
    }

    // Releases the device camera when this object is destroyed or the scene is left.
    void OnDestroy()
    {
        mCamera.Stop();
    }

    void Update()
    {

    }
}
