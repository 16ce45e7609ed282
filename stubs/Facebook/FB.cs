// Stands in for the Facebook SDK for Unity (Facebook.Unity): login succeeds at once for a plain
// stand-in user with a token made on this machine; nothing is sent anywhere.
using System;
using System.Collections.Generic;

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

    public interface ILoginResult : IResult
    {
    }

    public class AccessToken
    {
        internal AccessToken(string tokenString)
        {
            TokenString = tokenString;
        }

        public static AccessToken CurrentAccessToken { get; internal set; }

        public string TokenString { get; }
    }

    internal class LoginResult : ILoginResult
    {
        public string Error { get; set; }
        public bool Cancelled { get; set; }
        public string RawResult { get; set; }
    }

    public static class FB
    {
        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            onInitComplete?.Invoke();
        }

        /// <summary>
        /// Always succeeds at once in this stub; the Facebook SDK asks the user, who may cancel.
        /// </summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            var token = new AccessToken(Guid.NewGuid().ToString("N"));
            AccessToken.CurrentAccessToken = token;
            UnityEngine.Debug.LogFormat("[Facebook] logged in with {0}", string.Join(",", permissions ?? new string[0]));
            callback?.Invoke(new LoginResult
            {
                RawResult = "{\"access_token\":\"" + token.TokenString + "\"}",
            });
        }

        public static void LogOut()
        {
            AccessToken.CurrentAccessToken = null;
            UnityEngine.Debug.LogFormat("[Facebook] logged out");
        }
    }
}
