// Stand-in for the TGSDK ad SDK, not the SDK: no network and no ads. Once initialized and preloaded it
// reports an ad ready; ShowAd reports a successful show, then a close with the award.
using System;

namespace Together
{
    public static class TGSDK
    {
        static bool initialized, preloaded;
        public static Action<string, string> AdShowSuccessCallback;
        public static Action<string, string, bool> AdCloseCallback;
        public static Action<string, string> AdClickCallback;

        public static void Initialize(string appId) { initialized = true; }
        public static void PreloadAd() { preloaded = initialized; }
        public static bool CouldShowAd(string sceneId) => initialized && preloaded;
        public static void ShowAd(string sceneId)
        {
            AdShowSuccessCallback?.Invoke(sceneId, "");
            AdCloseCallback?.Invoke(sceneId, "", true);
        }
    }
}
