// Stand-in for the Facebook SDK: initialises on the next frame, and a share is printed and
// reported back as posted.
using System;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
        string RawResult { get; }
    }

    public interface IShareResult : IResult { }

    public static class FB
    {
        class ShareResult : IShareResult
        {
            public string Error => null;
            public bool Cancelled => false;
            public string RawResult { get; set; }
        }

        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn => false;

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity, string authResponse) =>
            Player.Later(() =>
            {
                IsInitialized = true;
                onInitComplete();
            });

        public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, FacebookDelegate<IShareResult> callback)
        {
            Debug.Log("Facebook: shared " + contentURL + " \"" + contentTitle + "\" \"" + contentDescription + "\" " + photoURL);
            // The real SDK opens a share dialog and reports what the user chose; this stub only
            // logs and reports success at once, never cancelled.
            callback(new ShareResult { RawResult = "{\"shared\":\"" + contentURL + "\"}" });
        }
    }
}
