/*
 * Wraps one Android Java object that shows ads and opens the share, rate, more-games and exit
 * screens. Awake creates it, sets its static configuration fields and only then calls init, so the
 * fields are in place before init runs. Every later method just forwards to a named Java method.
 * The handle is static, so all PlayMy instances share it and each Awake replaces it.
 */
using UnityEngine;

public class PlayMy : MonoBehaviour {
	//single init	
	static AndroidJavaObject jo;
	
	void Awake()
    {
        jo = new AndroidJavaObject("com.quatatia.gamead.playads");
        jo.SetStatic<string>("ObjectName", this.name);		
        SetGameData();
        jo.Call("init");
    }

    private void SetGameData()
    {
        jo.SetStatic<string>("GAME_SID", "GlowHockeyTwo");
        jo.SetStatic<string>("PREFER_KEY", "com.quatatia.glowhockeytwo");
        jo.SetStatic<string>("PREFERENCE_KEY", "com.quatatia.glowhockeytwo.key");
        jo.SetStatic<string>("AD_PID", "ca-app-pub-0000000000000000/0000000000");
        jo.SetStatic<int>("GAMEAD_ID", 3016);
        jo.SetStatic<string>("MORE_GAME_URL", "market://search?q=pub:\"EvlaVan\"");
        jo.SetStatic<string>("GAME_LIST_URL", "http://gamead.example/wbc_game_ad/quatatia/game_list.txt");
        jo.SetStatic<string>("GAME_IMG_URL_HEAD", "http://gamead.example/wbc_game_ad/quatatia/");
        jo.SetStatic<string>("GAME_AD_FILE_SHOW", "gad_gs");
    }
	
	
	public void MoreGame()
    {
        jo.Call("gaShowMoreGame");
	}
	
	public void ShareGame()
    {
       jo.Call("startShareActivity");
	}
	
	public void RateGame()
    {
		jo.Call("appStartRateActivity");
	}
	
	public void ExitApp()
    {
		jo.Call("AdSplash");
	}
	
      	
	/// <summary>
	/// pos is passed through unchanged; GuiScript uses 3 on pause, 2 on game over and 1 on resume
	/// or replay.
	/// </summary>
	public void PlayAd(int pos)
    {
        jo.Call("DisplayAd", pos);
	}
	
	
	public void CloseAd()
    {
        jo.Call("CloseAd");
	}
		
    // Use this for initialization
	void Start () {
        jo.SetStatic<string>("ObjectName", transform.name);
	}
	
	// Update is called once per frame
	void Update () {
	}
    /// <summary>
    /// Quits the application whatever result string is passed.
    /// </summary>
    public void AdFinish(string result)
    {
        Application.Quit();
    }
	
}
