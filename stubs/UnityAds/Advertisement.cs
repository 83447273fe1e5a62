// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad network is reached. No ad
// is ready unless a test's own call makes one ready and picks how it ends.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished,
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool ready;
        static ShowResult outcome;

        /// <summary>For a test: the next ad is ready and ends with result.</summary>
        public static void MakeReady(ShowResult result)
        {
            ready = true;
            outcome = result;
        }

        internal static void Clear()
        {
            ready = false;
        }

        public static bool IsReady()
        {
            return ready;
        }

        public static void Show()
        {
            Show(null, null);
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            if (!ready)
            {
                return;
            }
            ready = false;
            Host.Print("Ad shown");
            showOptions?.resultCallback?.Invoke(outcome);
        }
    }
}
