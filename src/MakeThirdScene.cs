/*
 * Each cube-press method turns on one of three images, and LeaveTheRoom turns all three off.
 * Presses never hide an image, so several can be visible at once until LeaveTheRoom clears them.
 */
using UnityEngine;

public class MakeThirdScene : MonoBehaviour {

    public GameObject imageOne;
    public GameObject imageTwo;
    public GameObject imageThree;

	// Update is called once per frame
	void Update () {
	}

    public void PressCubeOne()
    {
        imageOne.SetActive(true);
    }

    public void PressCubeTwo()
    {
        imageTwo.SetActive(true);
    }

    public void PressCubeThree()
    {
        imageThree.SetActive(true);
    }

    public void LeaveTheRoom()
    {
        imageOne.SetActive(false);
        imageTwo.SetActive(false);
        imageThree.SetActive(false);
    }
}
