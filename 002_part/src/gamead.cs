/*
 * Forwards ad and rate requests to the PlayMy on the object tagged "data". It shows the ad at
 * position posad once Start runs and closes it in OnDestroy. The other Call methods skip PlayMy
 * and call methods on the current Unity Android activity directly.
 */
using UnityEngine;

public class gamead : MonoBehaviour {
	
	
	private PlayMy pm;
	private System.IntPtr obj_Activity;   
	private System.IntPtr cls_OurAppNameActivityClass;
	
	public int posad = 1;	
	void Awake(){
	}
	
	// Use this for initialization
	void Start () {
		GameObject GOGA = GameObject.FindGameObjectWithTag("data");
		pm = (PlayMy) GOGA.GetComponent(typeof(PlayMy));
		CallAdDisplay(posad);
	}
	
	private void InitAndroidCall(){
	}

	//call android ad
	public void CallAdDisplay(int pos){
		pm.PlayAd(pos);

	}
	
	public void CallAdClose(){
		pm.CloseAd();
	}
		
	/// <summary>
	/// score is ignored; the call only opens the rating screen through PlayMy.
	/// </summary>
	public void CallRate(int score){	
		pm.RateGame();
	}
	
	public void CallMoreActivity(){
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject joobj = jc.GetStatic<AndroidJavaObject>("currentActivity");
		joobj.Call("gaShowMoreGame");
	}
	
	public void CallAdSplash(){
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject joobj = jc.GetStatic<AndroidJavaObject>("currentActivity");
		joobj.Call("adsplashActivty");
	}
	
	public void CallGameAd(){
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject joobj = jc.GetStatic<AndroidJavaObject>("currentActivity");
		joobj.Call("StartGameAd");

	}
	
	public void CallShareApp(){
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject joobj = jc.GetStatic<AndroidJavaObject>("currentActivity");
		joobj.Call("ShareApp");
	}
	
	void OnDestroy(){
		// pm is assigned in Start, so this depends on Start having found the data object.
		pm.CloseAd();
		
	}
	
}
