/*
 * Settings screen with music and effects sliders. Start fills both sliders from PlayerPrefs, at
 * full volume if nothing is saved. Every frame, Update copies the slider values into the two audio
 * sources and saves them, so the main menu and projectiles pick up the new volumes the next time
 * they read them.
 */
using UnityEngine;
using UnityEngine.UI;

public class setting : MonoBehaviour
{
    #region neam space data
    public static readonly string menmenuSceen = "mainmenu";
    
    #endregion

    #region public Data
    public float musicvol;
    public float SFXvolume;
    public Slider sfxvolumecntrol;
    public Slider volumecntrol;
    public AudioSource gamemusic;
    public AudioSource SFXsound;
    #endregion
    #region private data

    AudioSource source;
    #endregion

    #region private  function
    #endregion
    #region public function
    // Use this for initialization
    public void Start()
    {

        volumecntrol.value = PlayerPrefs.GetFloat("musicvol", 1);
        
        musicvol = volumecntrol.value;
        // Writing the value back right away stores the default of 1 on the first visit.
        PlayerPrefs.SetFloat("musicvol", musicvol);

        gamemusic.volume = musicvol;

        sfxvolumecntrol.value = PlayerPrefs.GetFloat("sfxvol", 1);
        SFXvolume = sfxvolumecntrol.value;
        PlayerPrefs.SetFloat("sfxvol", SFXvolume);

    }

    // Update is called once per frame
    public void Update()
    {
        musicvol = volumecntrol.value;
        gamemusic.volume = musicvol;
        PlayerPrefs.SetFloat("musicvol", musicvol);

        SFXvolume = sfxvolumecntrol.value;
        SFXsound.volume = SFXvolume;
        PlayerPrefs.SetFloat("sfxvol", SFXvolume);
    }


    public void backbtn()
    {
        Application.LoadLevel(menmenuSceen);
    }

    public void clicsfx()
    {
        SFXsound.Play();
    }

    #endregion

}
