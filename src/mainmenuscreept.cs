/*
 * Main menu that plays music at the saved volume. Each button handler loads the scene named by one
 * of the static readonly strings; for example, newgame loads the scene named by
 * NetworkCnectionSceen.
 */
using UnityEngine;

public class mainmenuscreept : MonoBehaviour {

    #region neam space data
    /// <summary>
    /// Each value must match a scene name in the build settings, since Application.LoadLevel looks
    /// scenes up by name.
    /// </summary>
    public static readonly string NetworkCnectionSceen = "DemoWorker-Scene";
    public static readonly string precticesceen = "prectice";
    public static readonly string tuto = "tutorial";
    public static readonly string newgamescren = "mainsceen";
    public static readonly string settingscreen = "settingscreensetting";
    public static readonly string facebooklogin = "facebooklog";
    public static readonly string IAPstore = "store";
    #endregion

    #region public Data
    public AudioSource gamemusic;
    #endregion

    #region private data
    #endregion


    #region private  function
    public void Start()
    {
        Debug.Log("volume" + PlayerPrefs.GetFloat("musicvol", 1));
        // GetFloat returns 1 when "musicvol" has never been saved, so the music plays at full volume
        // until the settings screen stores a value.
        gamemusic.volume = PlayerPrefs.GetFloat("musicvol", 1);
        }

    #endregion
    #region public function
    public void newgame()
    {
        // LoadLevel replaces the current scene, so this menu object is unloaded unless something
        // marks it to persist.
        Application.LoadLevel(NetworkCnectionSceen);

    }
    public void prectice()
    {
        Application.LoadLevel(precticesceen);
        Debug.Log("prectice");
    }
    public void seting()
    { 
        Debug.Log("seting");
        Application.LoadLevel(settingscreen);
    }

    public void tutorialbtn()
    {
        Debug.Log("tutorial");
        Application.LoadLevel(tuto);
    }
     
    public void FBlogin()
    {
        Debug.Log("tutorial");
        Application.LoadLevel(facebooklogin);
    }
    public void IAPstorefun()
    {
        Debug.Log("IAPstore");
        Application.LoadLevel(IAPstore);
    }

    #endregion
}
