// Stands in for Firebase Authentication (Firebase.Auth): sign-in gives a plain stand-in user made
// on this machine; nothing is sent anywhere.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Firebase.Auth
{
    /// <summary>What a provider vouches for; only the provider is kept, as no server checks the token.</summary>
    public class Credential
    {
        internal Credential(string providerId)
        {
            ProviderId = providerId;
        }

        internal string ProviderId { get; }
    }

    public static class FacebookAuthProvider
    {
        /// <summary>
        /// The token is ignored in this stub, so any string works; Firebase checks it when signing
        /// in.
        /// </summary>
        public static Credential GetCredential(string accessToken)
        {
            return new Credential("facebook.com");
        }
    }

    public interface IUserInfo
    {
        string DisplayName { get; }
        Uri PhotoUrl { get; }
        string ProviderId { get; }
    }

    public class UserProfile
    {
        public string DisplayName { get; set; }
        public Uri PhotoUrl { get; set; }
    }

    /// <summary>A provider's view of the user.</summary>
    internal class ProviderUserInfo : IUserInfo
    {
        public string DisplayName { get; set; }
        public Uri PhotoUrl { get; set; }
        public string ProviderId { get; set; }
    }

    public class FirebaseUser
    {
        private readonly List<IUserInfo> _providerData = new List<IUserInfo>();

        internal FirebaseUser(bool isAnonymous)
        {
            UserId = Guid.NewGuid().ToString("N");
            IsAnonymous = isAnonymous;
            DisplayName = string.Empty;
        }

        public string UserId { get; }
        public bool IsAnonymous { get; private set; }
        public string DisplayName { get; private set; }
        public Uri PhotoUrl { get; private set; }
        public IEnumerable<IUserInfo> ProviderData { get { return _providerData; } }

        public Task<FirebaseUser> LinkWithCredentialAsync(Credential credential)
        {
            addProvider(credential);
            IsAnonymous = false;
            return Task.FromResult(this);
        }

        public Task UpdateUserProfileAsync(UserProfile profile)
        {
            DisplayName = profile.DisplayName ?? DisplayName;
            PhotoUrl = profile.PhotoUrl ?? PhotoUrl;
            return Task.CompletedTask;
        }

        /// <summary>The provider's stand-in profile: a plain name and a photo address on this machine.</summary>
        internal ProviderUserInfo addProvider(Credential credential)
        {
            var info = new ProviderUserInfo
            {
                ProviderId = credential.ProviderId,
                DisplayName = "Stand-in user",
                PhotoUrl = new Uri("http://localhost/" + credential.ProviderId + "/" + UserId + "/picture"),
            };
            _providerData.Add(info);
            return info;
        }

        internal void applyProfile(IUserInfo info)
        {
            DisplayName = info.DisplayName;
            PhotoUrl = info.PhotoUrl;
        }
    }

    public class FirebaseAuth
    {
        public static FirebaseAuth DefaultInstance { get; } = new FirebaseAuth();

        public event EventHandler StateChanged;

        public FirebaseUser CurrentUser { get; private set; }

        public Task<FirebaseUser> SignInAnonymouslyAsync()
        {
            setCurrentUser(new FirebaseUser(true));
            return Task.FromResult(CurrentUser);
        }

        public Task<FirebaseUser> SignInWithCredentialAsync(Credential credential)
        {
            // Each sign-in makes a new UserId in this stub; Firebase gives the same account the
            // same ID.
            var user = new FirebaseUser(false);
            user.applyProfile(user.addProvider(credential));
            setCurrentUser(user);
            return Task.FromResult(user);
        }

        public void SignOut()
        {
            setCurrentUser(null);
        }

        private void setCurrentUser(FirebaseUser user)
        {
            CurrentUser = user;
            UnityEngine.Debug.LogFormat("[Firebase Auth] current user: {0}", user == null ? "none" : user.UserId);
            StateChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
