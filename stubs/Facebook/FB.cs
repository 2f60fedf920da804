// Stand-in of the Facebook SDK for Unity, a sign-in service that can't be reached here: one user on this machine signs in,
// answers the profile requests and the dialogs. The user, the app link and whether the user cancels are its settings,
// which the host and the tests set.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public interface IFacebook
    {
    }

    public interface IFacebookCallbackHandler
    {
    }

    public interface IAppInviteResult : IResult
    {
    }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; internal set; }

        public string UserId { get; internal set; }
        public IEnumerable<string> Permissions { get; internal set; }
    }

    // The one result class behind every result interface.
    class Result : ILoginResult, IGraphResult, IAppLinkResult, IAppRequestResult, IShareResult, IAppInviteResult
    {
        public string Error { get; set; }
        public IDictionary<string, object> ResultDictionary { get; set; } = new Dictionary<string, object>();
        public string RawResult { get; set; }
        public bool Cancelled { get; set; }
        public AccessToken AccessToken { get; set; }
        public IList<object> ResultList { get; set; } = new List<object>();
        public Texture2D Texture { get; set; }
        public string Url { get; set; }
        public string TargetUrl { get; set; }
        public string Ref { get; set; }
        public IDictionary<string, object> Extras { get; set; } = new Dictionary<string, object>();
        public string RequestID { get; set; }
        public IEnumerable<string> To { get; set; } = new string[0];
        public string PostId { get; set; }
    }

    public static class FB
    {
        public static string UserId;
        public static string UserFirstName;
        public static string AppLink;
        public static bool UserCancels;

        static HideUnityDelegate hideUnity;
        static int posts;

        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn { get; private set; }

        static FB() { Reset(); }

        // The host: a stand-in as it is before the game starts.
        public static void Reset()
        {
            UserId = "1001";
            UserFirstName = "Sam";
            AppLink = "http://applink.example/game";
            UserCancels = false;
            IsInitialized = IsLoggedIn = false;
            AccessToken.CurrentAccessToken = null;
        }

        // A second Init is ignored, and its callback does not run.
        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            if (IsInitialized)
            {
                Debug.Log("FB.Init was called before; this call is ignored");
                return;
            }
            IsInitialized = true;
            hideUnity = onHideUnity;
            onInitComplete();
        }

        /// <summary>
        /// This stub's body is empty. The real FB.ActivateApp logs an app activation event for the
        /// app.
        /// </summary>
        public static void ActivateApp()
        {
        }

        // A dialog covers the game while the user answers it; the result is the cancellation or what done gives.
        static void Dialog<T>(FacebookDelegate<T> callback, Func<Result> done) where T : IResult
        {
            if (hideUnity != null)
                hideUnity(false);
            Result result = UserCancels ? new Result { Cancelled = true, RawResult = "{\"cancelled\":true}" } : done();
            if (hideUnity != null)
                hideUnity(true);
            callback((T)(IResult)result);
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            Dialog(callback, () =>
            {
                IsLoggedIn = true;
                AccessToken.CurrentAccessToken = new AccessToken { UserId = UserId, Permissions = new List<string>(permissions) };
                return new Result { AccessToken = AccessToken.CurrentAccessToken, RawResult = "{\"user_id\":\"" + UserId + "\"}" };
            });
        }

        /// <summary>
        /// This stub ignores method and formData and answers only two queries itself. The real
        /// FB.API sends the request to the Graph API and calls back when the answer arrives.
        /// </summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, IDictionary<string, string> formData)
        {
            Result result = new Result();
            if (!IsLoggedIn)
                result.Error = "An active access token must be used to query information about the current user.";
            else if (query.StartsWith("/me/picture"))
                result.Texture = new Texture2D(128, 128);
            else if (query == "/me?fields=first_name")
            {
                result.ResultDictionary["first_name"] = UserFirstName;
                result.RawResult = "{\"first_name\":\"" + UserFirstName + "\",\"id\":\"" + UserId + "\"}";
            }
            else
                result.Error = "Unknown path components: " + query;
            callback(result);
        }

        public static void GetAppLink(FacebookDelegate<IAppLinkResult> callback)
        {
            callback(new Result { Url = AppLink, RawResult = "{\"url\":\"" + AppLink + "\"}" });
        }

        public static void FeedShare(string toId, Uri link, string linkName, string linkCaption, string linkDescription, Uri picture, string mediaSource, FacebookDelegate<IShareResult> callback)
        {
            Dialog(callback, () =>
            {
                string id = UserId + "_" + ++posts;
                return new Result { PostId = id, RawResult = "{\"id\":\"" + id + "\",\"link\":\"" + link + "\"}" };
            });
        }

        public static void AppRequest(string message, IEnumerable<string> to, IEnumerable<object> filters, IEnumerable<string> excludeIds, int? maxRecipients, string data, string title, FacebookDelegate<IAppRequestResult> callback)
        {
            Dialog(callback, () =>
            {
                string id = "request_" + ++posts;
                List<string> friends = to == null ? new List<string>() : new List<string>(to);
                return new Result { RequestID = id, To = friends, RawResult = "{\"request\":\"" + id + "\",\"to\":\"" + string.Join(",", friends) + "\",\"message\":\"" + message + "\"}" };
            });
        }

        public static class Mobile
        {
            public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl, FacebookDelegate<IAppInviteResult> callback)
            {
                Dialog(callback, () => new Result { RawResult = "{\"did_complete\":true,\"app_link\":\"" + appLinkUrl + "\"}" });
            }
        }
    }
}
