// Stand-in for the ads service (UnityEngine.Advertisements): Initialize makes ads ready, and Show
// prints that an ad shows and reports it finished. No ad network is reached.
namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public System.Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;

        public static bool isShowing => false;

        public static void Initialize(string gameId, bool testMode) => initialized = true;
        public static bool IsReady() => initialized;
        public static bool IsReady(string placementId) => initialized;
        public static void Show() => Show(null, null);

        public static void Show(string placementId, ShowOptions options)
        {
            Host.Print("Ad shown" + (placementId == null ? "" : " in " + placementId));
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }

        internal static void Reset() => initialized = false;
    }
}
