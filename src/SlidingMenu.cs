/*
 * Runs a four-item carousel with left, center and right slots and a hidden slot above them. Start
 * places objOne in the center at scale 200, objTwo on the right, objThree on the left, and objFour
 * in the hidden slot, faded out. Each slide call moves every item one slot around this ring: the
 * item arriving at the center grows, the item leaving it shrinks, and items fade as they enter or
 * leave the hidden slot. Slots are matched with Vector3 ==, so the methods expect each item's 0.3
 * s tween to have finished. An item caught between slots matches no branch and stays where it is.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SlidingMenu : MonoBehaviour {

    public GameObject objOne;
    public GameObject objTwo;
    public GameObject objThree;
    public GameObject objFour;


    /// <summary>
    /// Built at the end of Start; the loops skip null entries.
    /// </summary>
    GameObject[] objArray;



    Vector3 leftPos;
    Vector3 centerPos;
    Vector3 rightPos;
    Vector3 outsidePos;





	void Start ()
    {
        

        // The side slots sit 137 units either side of the center, and the hidden slot is 134 units
        // above them.
        leftPos = new Vector3(-137f, 56.0f, 0f);
        centerPos = new Vector3(0f, 56.0f, 0f);
        rightPos = new Vector3(137f, 56.0f, 0f);
        outsidePos = new Vector3(0f, 190.0f, 0f);

        objOne.transform.localPosition = centerPos;
        // The center item is 50 times the size of the side items, which use scale 4.
        objOne.transform.localScale = new Vector3(200f, 200f, 1f);


        objTwo.transform.localPosition = rightPos;
        objTwo.transform.localScale = new Vector3(4f, 4f, 1f);


        objThree.transform.localPosition = leftPos;
        objThree.transform.localScale = new Vector3(4f, 4f, 1f);
        

        objFour.transform.localPosition = outsidePos;
        objFour.transform.localScale = new Vector3(4f, 4f, 1f);
        // A zero-duration fade hides the first Image found on objFour or its children at once.
        objFour.GetComponentInChildren<Image>().DOFade(0f, 0f);

        objArray = new GameObject[] { objOne, objTwo, objThree, objFour };


    }

	
	void Update ()
    {

    }


    public void ClickMeToSlideLeft()
    {

       


        // Tweens change positions only on later frames, so during this loop each item is still at
        // its old slot and moves exactly one step.
        foreach (GameObject go in objArray)
        {
            if (go != null)
            {
              
                if (go.transform.localPosition == leftPos)
                {

                    go.transform.DOLocalMove(centerPos, 0.3f);
                    // Unlike Start, which keeps z at 1, a float DOScale also sets z to 200.
                    go.transform.DOScale(200f, 0.3f);

                    Debug.Log("Psh");
                }
                else if (go.transform.localPosition == centerPos)
                {

                    go.transform.DOLocalMove(rightPos, 0.3f);
                    go.transform.DOScale(4f, 0.3f);
                    Debug.Log("Psh");

                }
                else if (go.transform.localPosition == rightPos)
                {
                    // A 0.1 s fade finishes before the 0.3 s move, so the item is hidden before it
                    // reaches the hidden slot; its scale stays 4.
                    go.GetComponentInChildren<Image>().DOFade(0f, 0.1f);
                    go.transform.DOLocalMove(outsidePos, 0.3f);
                    
                    Debug.Log("Psh");
                }
                else if (go.transform.localPosition == outsidePos)
                {
                    // The item fades back in over 0.2 s while it slides into the left slot.
                    go.GetComponentInChildren<Image>().DOFade(1f, 0.2f);
                    go.transform.DOLocalMove(leftPos, 0.3f);
                    
                    Debug.Log("Psh");
                }
            }
        }
    }
    public void ClickMeToSlideRight()
    {

        


        // Mirrors ClickMeToSlideLeft with left and right swapped: right goes to center, center to
        // left, left to hidden, and hidden to right.
        foreach (GameObject go in objArray)
        {
            if (go != null)
            {
               
                if (go.transform.localPosition == rightPos)
                {

                    go.transform.DOLocalMove(centerPos, 0.3f);
                    go.transform.DOScale(200f, 0.3f);

                    Debug.Log("Psh");
                }
                else if (go.transform.localPosition == centerPos)
                {

                    go.transform.DOLocalMove(leftPos, 0.3f);
                    go.transform.DOScale(4f, 0.3f);

                    Debug.Log("Psh");
                }
                else if (go.transform.localPosition == leftPos)
                {
                    go.GetComponentInChildren<Image>().DOFade(0f, 0.1f);
                    go.transform.DOLocalMove(outsidePos, 0.3f);
                    
                    Debug.Log("Psh");
                }
                else if (go.transform.localPosition == outsidePos)
                {
                    go.GetComponentInChildren<Image>().DOFade(1f, 0.2f);
                    go.transform.DOLocalMove(rightPos, 0.3f);
                   
                    Debug.Log("Psh");
                }
            }
        }
    }

}
