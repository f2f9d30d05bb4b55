// Stand-ins for the outside code the game calls on a device: the ad SDK, the store's rating page,
// the package manager and a type of the Master Audio plug-in. No network; each prints what a
// player would see happen.
using System;
using System.Collections.Generic;

namespace SDK.Api
{
    // The ad SDK's interstitial: it shows only an ad that was loaded, once.
    public class InterstitialAdControl
    {
        readonly HashSet<string> loaded = new HashSet<string>();
        public void loadAds(string placement) { loaded.Add(placement); }
        public void showAds(string placement)
        {
            if (loaded.Remove(placement)) Console.WriteLine("ad shown: interstitial " + placement);
        }
    }
}

namespace ConstantSdk
{
    // The store's rating page.
    public static class sdkControl
    {
        public static void RateGame() { Console.WriteLine("rating asked for"); }
    }
}

// The device's package manager: a package is installed when the host or a test adds its name.
public static class checkInstall
{
    public static readonly HashSet<string> installed = new HashSet<string>();
    public static bool CheckInstallPackage(string packageName) { return installed.Contains(packageName); }
}

namespace DarkTonic.MasterAudio
{
    // A type of the Master Audio plug-in, named by ICustomEventReceiver.
    public class AudioEventGroup { }
}
