/*
 * Initialises DOTween, then animates the three menu buttons into their scene positions one after
 * another, starting after 1, 1.4 and 2 seconds.
 */
using UnityEngine;
using DG.Tweening;

public class MoveUI : MonoBehaviour
{
    public Transform startButton;
    public Transform moreGamesButton;
    public Transform quitButton;


    void Start()
    {
        DOTween.Init(false, true, LogBehaviour.Default);

        // From(true) treats each value as a relative starting offset; for example, Start begins
        // 330 units above its placed Y and drops into place.
        startButton.DOLocalMoveY(330f, 1.0f).SetDelay(1.0f).From(true);
        moreGamesButton.DOLocalMoveY(500, 0.8f).SetDelay(1.4f).From(true);
        quitButton.DOLocalMoveX(-300f, 0.7f).SetDelay(2f).From(true);
    }

    void Update()
    {

        

    }
}
