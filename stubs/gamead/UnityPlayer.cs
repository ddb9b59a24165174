// Stand-in for com.unity3d.player.UnityPlayer and the game's Android activity behind its currentActivity, which
// hands the calls on to the ad library; each call prints "ad METHOD".
using com.quatatia.gamead;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static Activity currentActivity = new Activity();
    }

    public class Activity
    {
        public void gaShowMoreGame() { playads.Print("gaShowMoreGame"); }
        public void adsplashActivty() { playads.Print("adsplashActivty"); }
        public void StartGameAd() { playads.Print("StartGameAd"); }
        public void ShareApp() { playads.Print("ShareApp"); }
    }
}
