using UnityEngine;
using System.Collections.Generic;

using Facebook.Unity;

/// <summary>
/// Standalone login that asks for email and the friend list as well as the public profile. It logs
/// the permissions that were granted.
/// </summary>
public class fbnew1 : MonoBehaviour 
{

	public void FBlogin()
	{
		var permissions = new List<string> (){ "public_profile", "email", "user_friends" };
		FB.LogInWithReadPermissions (permissions, AuthCallback);
	}

	void AuthCallback (ILoginResult result) 
	{
		// Only FB.IsLoggedIn is checked, so any failed login is logged as a cancellation.
		if (FB.IsLoggedIn) 
		{
			var accesstoken = AccessToken.CurrentAccessToken;
			Debug.Log(accesstoken.UserId);
			foreach (string perm in accesstoken.Permissions)
			{
				Debug.Log(perm);
			}
		}
		else 
		{
			Debug.Log("User cancelled login");
		}
	}

	void Awake() 
	{
		if(!FB.IsInitialized)
		{
			FB.Init(InitCallback, OnHideUnity);
		}
		else
		{
			// Already initialized, signal an app activation App Event
			FB.ActivateApp();
		}
	}
	
	
	
	
	private void InitCallback ()
	{
		if (FB.IsInitialized) 
		{
			FB.ActivateApp();
		} 
		else 
		{
			Debug.Log("Failed to Initialize the Facebook SDK");
		}
	}
	
	private void OnHideUnity (bool isGameShown)
	{
		if (!isGameShown) 
		{
			// Pause the game - we will need to hide
			Time.timeScale = 0;
		} 
		else 
		{
			// Resume the game - we're getting focus again
			Time.timeScale = 1;
		}
	}

}
