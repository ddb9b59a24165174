// Stand-in for the Android ad library com.quatatia.gamead.playads (banner, interstitial, more-games, share, rate
// and exit ads), reached through AndroidJavaObject. Each call prints "ad METHOD ARGS"; nothing is shown or fetched.
using UnityEngine;

namespace com.quatatia.gamead
{
    public class playads
    {
        /// <summary>The game object that the library's answers (AdFinish) are sent to.</summary>
        public static string ObjectName;
        public static string GAME_SID, PREFER_KEY, PREFERENCE_KEY, AD_PID, MORE_GAME_URL, GAME_LIST_URL, GAME_IMG_URL_HEAD, GAME_AD_FILE_SHOW;
        public static int GAMEAD_ID;

        internal static void Print(string method, params object[] args)
        {
            Engine.Output(("ad " + method + " " + string.Join(" ", args)).TrimEnd());
        }

        public void init() { Print("init"); }
        public void DisplayAd(int pos) { Print("DisplayAd", pos); }
        public void CloseAd() { Print("CloseAd"); }
        public void gaShowMoreGame() { Print("gaShowMoreGame"); }
        public void startShareActivity() { Print("startShareActivity"); }
        public void appStartRateActivity() { Print("appStartRateActivity"); }

        /// <summary>Shows the exit ad; when it closes the library sends AdFinish to ObjectName.</summary>
        public void AdSplash()
        {
            Print("AdSplash");
            GameObject.Find(ObjectName).SendMessage("AdFinish", "closed");
        }
    }
}
