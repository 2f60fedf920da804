/*
 * Button handler on the intro screen that opens the main menu scene.
 */
using UnityEngine;

public class introscreencode : MonoBehaviour
{
    static public readonly string menmenuSceen = "mainmenu";

    public void playBtn()
    {

        Application.LoadLevel(menmenuSceen);

    }
}
