/*
 * Runs a login screen that switches between a logged-in and a logged-out panel, with all SDK work
 * done by the facebookmaneger singleton. Awake starts the SDK through the manager and draws a
 * panel. FBlogin's callback marks the manager logged in, starts the profile requests and redraws.
 * Name and picture arrive later, so a redraw that finds either missing starts a coroutine that
 * waits for it and then redraws again.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

using Facebook.Unity;

public class FBscript : MonoBehaviour
{

	/// <summary>
	/// Scene that backbtn loads.
	/// </summary>
	public static readonly string menmenuSceen = "mainmenu";

	public GameObject dialogLoggedin;
	public GameObject dialogLoggedOut;
	
	public GameObject dialogusername;
	public GameObject dialogprofilpic;

	/// <summary>
	/// Each step overwrites this text with a marker string, so the last marker written stays on
	/// screen.
	/// </summary>
	public Text erortxt;

	private void Awake()
	{
		// Init runs asynchronously, so the panel drawn next reflects FB.IsLoggedIn as it stands
		// now.
		facebookmaneger.Instance.InitFB ();
		DealwithFBmenu (FB.IsLoggedIn);

		Debug.Log("permission ----" + FB.IsLoggedIn);
		erortxt.text="1";
    }



	public void FBlogin ()
	{
		List<string> permissions = new List<string> ();
		permissions.Add ("public_profile");

		// Only public_profile is requested, and the reply comes back in AuthCallBack.
		FB.LogInWithReadPermissions (permissions, AuthCallBack);
	}


	public void backbtn()
	{
		Application.LoadLevel (menmenuSceen);
	}

	private void AuthCallBack (IResult result)
	{
		// Any result without an error leads to a redraw from FB.IsLoggedIn, so a login that did
		// not succeed still shows the logged-out panel.
		if (result.Error != null) 
		{
			Debug.Log(result.Error);
		}
		else
		{
			if(FB.IsLoggedIn)
			{
				// The flag is set before getprofile, so WhaitForProfilename's later redraw, which
				// reads this flag, shows the logged-in panel.
				facebookmaneger.Instance.IsLoggedin = true;
				facebookmaneger.Instance.getprofile();
				Debug.Log ("FB is logged in");
			}
			else
			{
				Debug.Log ("FB is not logged in");
			}

			DealwithFBmenu(FB.IsLoggedIn);
		}
	}


	private void DealwithFBmenu(bool isLoggedin)
	{
		erortxt.text="1,2";

		if(isLoggedin)
		{
			dialogLoggedin.SetActive(true);
			dialogLoggedOut.SetActive(false);
			erortxt.text="1,2,3";
			// A missing name or picture starts a waiter that calls this method again, and that
			// redraw can start another waiter if the other value is still null.
			if(facebookmaneger.Instance.ProfileName != null)
			{
				erortxt.text="1,2,3,4";
				Text username = dialogusername.GetComponent<Text>();
				username.text = "Hi, "+facebookmaneger.Instance.ProfileName;
			}
			else
			{
				Text username = dialogusername.GetComponent<Text>();
				username.text = "Hi, "+facebookmaneger.Instance.ProfileName;
				erortxt.text="1,2,3,4,5";
				Debug.Log("name-"+facebookmaneger.Instance.ProfilePic);
				StartCoroutine("WhaitForProfilename");
			}
			if(facebookmaneger.Instance.ProfilePic != null)
			{
				Image ProfilePic = dialogprofilpic.GetComponent<Image>();
				ProfilePic.sprite = facebookmaneger.Instance.ProfilePic;
				erortxt.text="namesss";
			}
			else
			{
				Image profilepic = dialogprofilpic.GetComponent<Image>();
				profilepic.sprite = facebookmaneger.Instance.ProfilePic;
				erortxt.text="pro";
				Debug.Log("Profilepic"+facebookmaneger.Instance.ProfilePic);
				StartCoroutine("WhaitForProfilepic");
			}
		}

		else
		{
			dialogLoggedin.SetActive(false);
			dialogLoggedOut.SetActive(true);
			erortxt.text="else1";
		}
	}

	/// <summary>
	/// Checks once per frame. It keeps waiting while ProfileName stays null, which is the case
	/// after a failed name request.
	/// </summary>
	private IEnumerator WhaitForProfilename()
	{
		while(facebookmaneger.Instance.ProfileName == null)
		{

			yield return null;

		}

		// Redraws using the manager's IsLoggedin flag rather than FB.IsLoggedIn. AuthCallBack sets
		// that flag after a login.
		DealwithFBmenu (facebookmaneger.Instance.IsLoggedin);
		Debug.Log ("fb ligin 1111");
		erortxt.text="img";
	}
	
	
	/// <summary>
	/// Works the same way for the picture, but redraws from FB.IsLoggedIn.
	/// </summary>
	private IEnumerator WhaitForProfilepic()
	{
		while(facebookmaneger.Instance.ProfilePic == null)
		{
			
			yield return null;
			
		}
		
		DealwithFBmenu (FB.IsLoggedIn);
		erortxt.text="pp";
		Debug.Log ("fb ligin 22222");
	}

	/// <summary>
	/// This and the next two button handlers only forward to the manager.
	/// </summary>
	public void Fbshare()
	{
		facebookmaneger.Instance.share ();
	}

	public void invite()
	{
		facebookmaneger.Instance.Invite ();
	}

	public void chalenge()
	{
		facebookmaneger.Instance.chalenge ();
	}
}
