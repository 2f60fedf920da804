/*
 * Runs a login screen by calling the SDK directly, without facebookmaneger. Awake initializes the
 * SDK or goes straight to setInit, which draws a panel, and a login through fblogin redraws it in
 * AuthCalBack. Each logged-in redraw sends the name, picture and app-link requests again. Their
 * callbacks write the label and image straight into the UI, so nothing has to poll. Appurl lives
 * on this component only and is what invite needs. The two share methods post the same fixed link
 * and image.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

using Facebook.Unity;

public class facebscreept : MonoBehaviour 
{
	public GameObject dialogelogedin;
	public GameObject dialogelogedout;

	public GameObject dialogusername;
	public GameObject dialogprofilpic;

	/// <summary>
	/// Scene that backbtn loads.
	/// </summary>
	public static readonly string menmenuSceen = "mainmenu";




	/// <summary>
	/// Only Dealwithapplink sets this, so it stays null until a non-empty link arrives.
	/// </summary>
	public string Appurl{ set;get;}

	private void Awake ()
	{
		// A repeated FB.Init does not call back, so an SDK that is already initialized goes
		// straight to setInit.
		if(!FB.IsInitialized)
		{
			FB.Init(setInit, OnHideUnity);
		}
		else
		{
			setInit();
		}
	}


	public void backbtn()
	{
		Application.LoadLevel (menmenuSceen);
	}

	/// <summary>
	/// Runs after init, or directly from Awake, and draws the panel from the current login state.
	/// </summary>
	private void setInit()
	{
		if(FB.IsLoggedIn)
		{
			Debug.Log("FB is loged in");

		}
		else
		{
			Debug.Log("FB is not loged in");
		}


		dealwithFBmenu (FB.IsLoggedIn);

	}

	/// <summary>
	/// Left empty, so timeScale does not change when the SDK hides or shows the game.
	/// </summary>
	private void OnHideUnity (bool isgameshown)
	{

	}

	public void fblogin ()
	{
		List<string> permissions = new List<string> ();
		permissions.Add ("public_profile");

		FB.LogInWithReadPermissions (permissions, AuthCalBack);
	
	}

	private void AuthCalBack (IResult result)
	{
		// Any result without an error leads to a redraw from FB.IsLoggedIn, whatever the login
		// outcome was.
		if (result.Error != null) 
		{
			Debug.Log("111"+result.Error);
		}
		else
		{
			if(FB.IsLoggedIn)
			{
				Debug.Log("autercarback -- FB is loged in");
			}
			else
			{
				Debug.Log("autercarback -- FB is loged in");
			}

			dealwithFBmenu (FB.IsLoggedIn);

		}
	}

	private void dealwithFBmenu(bool islogedin)
	{
		if(islogedin)
		{
			dialogelogedin.SetActive(true);
			dialogelogedout.SetActive(false);

			// These requests go out on every logged-in redraw. Replies reach DisplayUsername,
			// DisplayProfilpic and Dealwithapplink in any order.
			FB.API ("/me?fields=first_name", HttpMethod.GET, DisplayUsername, null);
			FB.API ("/me/picture?type=square&hight=128&width=128", HttpMethod.GET, DisplayProfilpic, null);
			FB.GetAppLink (Dealwithapplink);

		}

		else
		{
			dialogelogedin.SetActive(false);
			dialogelogedout.SetActive(true);
		}
	}


	void DisplayUsername (IResult result)
	{
		// On an error the label keeps whatever text it had before.
		Text username = dialogusername.GetComponent<Text>();
		if(result.Error == null)
		{
			// Concatenation turns the dictionary's object value into text, for example "HI, "
			// followed by the first name.
			username.text = "HI, " + result.ResultDictionary["first_name"];
		}
		else 
		{
			Debug.Log("username---"+result.Error);
		}
	}
	void DisplayProfilpic (IGraphResult result)
	{


		if(result.Texture != null)
		{
			Image profilepic = dialogprofilpic.GetComponent<Image>();
			// Uses the 128 by 128 area at the texture's bottom-left corner, with the pivot at
			// (0,0). With no texture, the image keeps its old sprite.
			profilepic.sprite = Sprite.Create(result.Texture, new Rect(0,0,128,128), new Vector2());
			
		}
	}

    private void Dealwithapplink (IAppLinkResult result)
    {
        if(!string.IsNullOrEmpty(result.Url))
        {
            Appurl = result.Url;

            Debug.Log("URL"+Appurl);
        }
    }

	/// <summary>
	/// FbINshare and Fbshare differ only in their caption and description strings.
	/// </summary>
	public void FbINshare ()
	{
		FB.FeedShare (
			string.Empty,
			new Uri("http://www.bombbros.example/"),
			"Bomb Bro's",
			string.Empty,
			 "Download this awesome game",
			new Uri("http://talvovex.example/images/bombbors.png"),
			string.Empty,
			shareCallback
			);
	}


	public void Fbshare ()
	{
		FB.FeedShare (
						string.Empty,
						new Uri("http://www.bombbros.example/"),
						"Bomb Bro's",
						"WOW",
						"Check out this GAME",
						new Uri("http://talvovex.example/images/bombbors.png"),
						string.Empty,
						shareCallback
					);
	}




	
	void shareCallback (IResult result) 
	{
		// Checks run in this order: cancel first, then error, then a non-empty raw result.
		// Otherwise nothing is logged.
		if (result.Cancelled) 
		{
			Debug.Log("share canciled");
		} else if (!string.IsNullOrEmpty (result.Error)) 
		{
			Debug.Log("Error cames");
		} else if (!string.IsNullOrEmpty (result.RawResult)) 
		{
			Debug.Log("sucsses on share");
		}
	}
	

	
	
	/// <summary>
	/// Appurl must already be set here, because new Uri throws on null; with no app link there is
	/// nothing to invite to.
	/// </summary>
	public void invite ()
	{
		if(Appurl == null)
		{
			Debug.Log("no app link to invite");
			return;
		}
        FB.Mobile.AppInvite
        (
            new Uri(Appurl),
			new Uri("http://talvovex.example/images/bombbors.png"),
            inviteCallback
        );
	}
	
	void inviteCallback (IResult result)
	{
		if (result.Cancelled) 
		{
			Debug.Log("invite canciled");
		} else if (!string.IsNullOrEmpty (result.Error)) 
		{
			Debug.Log("Error invite");
		} else if (!string.IsNullOrEmpty (result.RawResult)) 
		{
			Debug.Log("sucsses on invite");
		}

	}

	public void chalenge ()
	{
		string title = "Come and play with me";
		List<object> filters = new List<object> ();
		// The "app_users" filter limits the request dialog to friends who already use the app.
		filters.Add ("app_users");
		FB.AppRequest (
			title,
			null,
			filters,
			null,
			null, 
			null,
			null,
			sharewithuserscallback

				);
	}

	void sharewithuserscallback (IAppRequestResult result)
	{
		// Only logs the raw response.
		Debug.Log(result.RawResult);
		
	}






}
