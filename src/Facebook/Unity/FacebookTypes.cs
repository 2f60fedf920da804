/*
 * Declares the shared Facebook types: callback delegates, enums for HTTP method, action type and
 * share dialog mode, and a family of result interfaces. Each result interface extends IResult, so
 * every callback result carries Error, ResultDictionary, RawResult and Cancelled beside its own
 * fields. FacebookDelegate<T> ties callbacks to these results. The mobile interfaces extend
 * IFacebook and IFacebookCallbackHandler with app invite and deferred app link calls and matching
 * completion hooks. IAndroidJavaClass wraps static calls by method name.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    /// <summary>
    /// The IResult constraint lets any callback read the common result members whatever the
    /// concrete result type.
    /// </summary>
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public delegate void HideUnityDelegate(bool isUnityShown);

    public delegate void InitDelegate();

    public enum HttpMethod
    {
        GET,
        POST,
        DELETE
    }

    public enum OGActionType
    {
        SEND,
        ASKFOR,
        TURN
    }

    public enum ShareDialogMode
    {
        AUTOMATIC,
        NATIVE,
        WEB,
        FEED
    }

    public interface IResult
    {
        string Error { get; }
        IDictionary<string, object> ResultDictionary { get; }
        string RawResult { get; }
        bool Cancelled { get; }
    }

    public interface IAppLinkResult : IResult
    {
        string Url { get; }
        string TargetUrl { get; }
        string Ref { get; }
        IDictionary<string, object> Extras { get; }
    }

    public interface IAppRequestResult : IResult
    {
        string RequestID { get; }
        IEnumerable<string> To { get; }
    }

    public interface IGraphResult : IResult
    {
        IList<object> ResultList { get; }
        Texture2D Texture { get; }
    }

    public interface IGroupCreateResult : IResult
    {
        string GroupId { get; }
    }

    /// <summary>
    /// Internal only; adds a CallbackId to the public IResult members.
    /// </summary>
    internal interface IInternalResult : IResult
    {
        string CallbackId { get; }
    }

    public interface ILoginResult : IResult
    {
        AccessToken AccessToken { get; }
    }

    public interface IShareResult : IResult
    {
        string PostId { get; }
    }
}

namespace Facebook.Unity.Mobile
{
    internal interface IMobileFacebook : IFacebook
    {
        ShareDialogMode ShareDialogMode { get; set; }
        void AppInvite(System.Uri appLinkUrl, System.Uri previewImageUrl, FacebookDelegate<IAppInviteResult> callback);
        void FetchDeferredAppLink(FacebookDelegate<IAppLinkResult> callback);
    }

    internal interface IMobileFacebookCallbackHandler : IFacebookCallbackHandler
    {
        /// <summary>
        /// Each completion hook receives its result as a single string message.
        /// </summary>
        void OnAppInviteComplete(string message);
        void OnFetchDeferredAppLinkComplete(string message);
    }
}

namespace Facebook.Unity.Mobile.Android
{
    /// <summary>
    /// One overload returns a typed value and takes no arguments; the other passes any number of
    /// arguments and returns nothing.
    /// </summary>
    internal interface IAndroidJavaClass
    {
        T CallStatic<T>(string methodName);
        void CallStatic(string methodName, params object[] args);
    }
}
