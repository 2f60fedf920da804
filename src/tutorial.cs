/*
 * Shows three tutorial images one after another and then loads the main menu; skipbtn jumps there
 * at once. Start applies the saved music volume and sets the page counter to 1.
 */
using UnityEngine;
 
public class tutorial : MonoBehaviour
{
    public UnityEngine.UI.Image img1;
	public UnityEngine.UI.Image img2;
	public UnityEngine.UI.Image img3;	
    public int pagecnt;
	public AudioSource  gamemusic;
    static public readonly string menmenuSceen = "mainmenu";

    void Start()
    {
		 Debug.Log("volume" +  PlayerPrefs.GetFloat("musicvol", 1));
		// GetFloat returns 1 when musicvol was never saved, so the music starts at full volume.
		gamemusic.volume =  PlayerPrefs.GetFloat("musicvol", 1);
		
		pagecnt=1;
    }
	public void next()
	{
	pagecnt+=1;
		// Each next press advances one page: 2 swaps img1 for img2, 3 swaps img2 for img3, 4 loads
		// the main menu.
		if(pagecnt==2){
			img2.gameObject.SetActive(true);
			img1.gameObject.SetActive(false);
		}
		if(pagecnt==3){
			img3.gameObject.SetActive(true);
			img2.gameObject.SetActive(false);
		}
		if(pagecnt==4){
			 Application.LoadLevel(menmenuSceen);
		}
	}
	public void skipbtn()
	{
	 // Leaves the tutorial whatever page is showing.
	 Application.LoadLevel(menmenuSceen);
	}

}
