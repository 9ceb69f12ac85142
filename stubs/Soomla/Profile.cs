// Stand-in for the Soomla.Profile social sign-in plug-in: Login signs in at once and raises the
// loginComplete flag the game polls; posts and the rating page are printed. No network is reached.
using UnityEngine;

namespace Soomla.Profile
{
    public enum Provider { FACEBOOK, TWITTER }

    public static class ProfileEvents
    {
        public static bool cancel;
        public static bool loginComplete;
    }

    public static class SoomlaProfile
    {
        public static void Initialize() { }

        public static void Login(Provider provider, string payload, object reward)
        {
            Host.Print("Signed in to " + provider);
            ProfileEvents.loginComplete = true;
        }

        public static void UpdateStatus(Provider provider, string status, string payload, object reward) =>
            Host.Print("Posted to " + provider + ": " + status);

        public static void OpenAppRatingPage() => Host.Print("Open app rating page");
    }
}
