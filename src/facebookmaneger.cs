/*
 * Holds the SDK session and profile data in one object that is created on first use and kept
 * across scene loads. InitFB starts or reactivates the SDK. getprofile sends three asynchronous
 * requests, and their callbacks fill ProfileName, ProfilePic and Appurl for other scripts to read
 * or poll. share, Invite and chalenge open SDK dialogs, and share and Invite use Appurl once the
 * app-link callback has stored it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using Facebook.Unity;

public class facebookmaneger : MonoBehaviour 
{
	private static facebookmaneger _instance;

	/// <summary>
	/// With no instance yet, the getter builds a GameObject. AddComponent runs Awake at once, and
	/// Awake sets _instance, so the new component is returned.
	/// </summary>
	public static facebookmaneger Instance
	{
		get
		{
			if(_instance == null)
			{
				GameObject gameob = new GameObject("FBmaneger");
				gameob.AddComponent<facebookmaneger>();
			}
			
			return _instance;
		}
	}

	public bool IsLoggedin{ get; set;}
	public string ProfileName{ get; set;}
	public Sprite ProfilePic{ get; set;}
	public string Appurl{ get; set;}



	private void Awake ()
	{
		// Keeps this object and its profile properties alive when scenes change.
		DontDestroyOnLoad (gameObject);
		_instance = this;
		IsLoggedin = false;

	}

	/// <summary>
	/// Init is called only the first time. Later calls just log an app activation.
	/// </summary>
	public void InitFB ()
	{
		if(!FB.IsInitialized)
		{
			FB.Init(SetInit, onHideUnity);
		}
		else
		{
			FB.ActivateApp();
		}
	}

	private void SetInit ()
	{
		if(FB.IsInitialized)
		{
			FB.ActivateApp();
		}
		else
		{
			Debug.Log("Failed to Initialize the Facebook SDK");
		}
	}

	/// <summary>
	/// The SDK calls this when it hides or shows the game. A timeScale of 0 freezes time-based
	/// updates while the game is hidden.
	/// </summary>
	private void onHideUnity (bool isGameShown)
	{
		if(!isGameShown)
		{
			Time.timeScale = 0;
		}
		else
		{
			Time.timeScale = 1;
		}
	}

		
	/// <summary>
	/// The three requests do not wait on each other, and each callback runs when its own reply
	/// arrives, in any order.
	/// </summary>
	public void getprofile ()
	{
		FB.API ("/me?fields=first_name", HttpMethod.GET, DisplayUsername, null);
		FB.API ("/me/picture?type=square&hight=128&width=128", HttpMethod.GET, DisplayProfilpic, null);
		FB.GetAppLink (Dealwithapplink);
												   
	}
		 
	void DisplayUsername (IResult result)
	{

		
		
		if(result.Error == null)
		{
			// Concatenating with "" turns the dictionary's object value into a string.
			ProfileName = "" + result.ResultDictionary["first_name"];
		}
		else 
		{
			Debug.Log(result.Error);
		}
	}
	void DisplayProfilpic (IGraphResult result)
	{
		if(result.Texture != null)
		{
			// Cuts the 128 by 128 area at the texture's bottom-left corner, and new Vector2() puts
			// the pivot at (0,0). With no texture, ProfilePic keeps its old value.
			ProfilePic = Sprite.Create(result.Texture, new Rect(0,0,128,128), new Vector2());
			
		}
	}

	private void Dealwithapplink(IAppLinkResult result)
	{
		// Appurl keeps its previous value when no link comes back. Until one has come, share posts
		// without a link and Invite does not run, because new Uri throws on null.
		if(!String.IsNullOrEmpty(result.Url))
		{
			Appurl  = result.Url;
		}
	}


	/// FB share on news feed
	public void share ()
	{
		FB.FeedShare (
			string.Empty,
			Appurl == null ? null : new Uri(Appurl),
			"Bomb Bros",
			"this is the Caption",
			"Check out this game",
			new Uri("http://talvovex.example/images/bombbors.png"),
			string.Empty,
			shareCallback
			);
	}
	
	
	void shareCallback (IResult result) 
	{
		// Checks run in this order. A result that is not cancelled, has no error and has an empty
		// raw result logs nothing.
		if (result.Cancelled) 
		{
			Debug.Log("share canciled");
		} else if (!String.IsNullOrEmpty (result.Error)) 
		{
			Debug.Log("Error cames");
		} else if (!String.IsNullOrEmpty (result.RawResult)) 
		{
			Debug.Log("sucsses on share");
		}
	}
	

	/// FB invite to friends
	public void Invite ()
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
		} else if (!String.IsNullOrEmpty (result.Error)) 
		{
			Debug.Log("Error invite");
		} else if (!String.IsNullOrEmpty (result.RawResult)) 
		{
			Debug.Log("sucsses on invite");
		}
	
	}


	/// chalenge to share with specific friend
	public void chalenge ()
	{
		string title = "come and play with me";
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
			sharewithuserscallback);
	}

	void sharewithuserscallback (IAppRequestResult result)
	{
		// Only logs the raw response.
		Debug.Log(result.RawResult);
	}



}
