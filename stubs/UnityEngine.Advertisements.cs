// Stand-in for the Unity Ads service (UnityEngine.Advertisements): an ad is always ready; Show
// prints that it played and calls the result callback with Finished on the next frame.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool IsReady()
        {
            return true;
        }

        public static void Show(ShowOptions options)
        {
            Console.WriteLine("Unity ad shown");
            Engine.nextFrame.Add(() => options.resultCallback?.Invoke(ShowResult.Finished));
        }
    }
}
