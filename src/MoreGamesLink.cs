/*
 * Opens a Google Play developer page through Application.OpenURL when MoreGames is called.
 */
using UnityEngine;

public class MoreGamesLink : MonoBehaviour {

    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio"); 
    }
}
