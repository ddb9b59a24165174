/*
 * Shows a randomly chosen ad sprite, fades it out and in to a different ad every IntervalTime
 * seconds, and opens the matching URL when the sprite is both pressed and released on itself.
 * Start picks the first ad. Update checks the timer and calls DispearStart, whose tween completion
 * calls DispearEnd to pick a new index, swap the sprite and fade back in. AdNameArray and UrlArray
 * are read with the same AdIndex, so their order and length must match. A press and its release
 * are paired through downname.
 */
using UnityEngine;

public class AdClick : MonoBehaviour {
	int AdIndex;
	string[] AdNameArray=new string[9]{"bomb","feedme","unblockcar","tobmjewels","web_banner","Amazing","bowling","dartwheel","bmx"};
	string[] UrlArray=new string[9]{
 "http://www.adserver.example/unity/from_gamead.php?srcid=galaxy_hockey&destid=bomb",
 "http://www.adserver.example/unity/from_gamead.php?srcid=galaxy_hockey&destid=feed_me",
 "http://www.adserver.example/unity/from_gamead.php?srcid=galaxy_hockey&destid=unblock_car",
 "http://www.adserver.example/unity/from_gamead.php?srcid=galaxy_hockey&destid=tomb_jewels",
 "http://www.adserver.example/unity/from_gamead_android.php?srcid=galaxy_hockey&destid=all",
 "http://www.adserver.example/unity/from_gamead.php?srcid=galaxy_hockey&destid=light_up",
 "http://www.adserver.example/unity/from_gamead.php?srcid=galaxy_hockey&destid=3d_bowling",
 "http://www.adserver.example/unity/from_gamead.php?srcid=galaxy_hockey&destid=darts_man",
 "http://www.adserver.example/unity/from_gamead.php?srcid=galaxy_hockey&destid=bmx_monkey"
 	};
	RaycastHit hitt=new RaycastHit();
	/// <summary>
	/// Holds the name of this object when the press landed on it, or empty otherwise; a release
	/// opens the URL only while this still matches.
	/// </summary>
	string downname=string.Empty;
	public float StartTime;
	public float IntervalTime=30.0f;

	// Use this for initialization
	void Start () {
		// With IntervalTime 30, the first swap starts once fixedTime passes StartTime + 30.
		StartTime=Time.fixedTime;

		AdIndex=Random.Range(0,AdNameArray.Length);
		exSprite spr = GetComponent(typeof(exSprite)) as exSprite;
		var newid = spr.atlas.GetIndexByName(AdNameArray[AdIndex]);
		// SetSprite runs only when the atlas index actually changes.
		if (newid != spr.index)
		{
			spr.SetSprite(spr.atlas, newid);
		}

	}

	//轮转
	void DispearStart()
	{
		// Alpha is forced to 1 so the fade-out always starts from fully visible.
		renderer.materials[0].color=new Color(renderer.materials[0].color.r,
			renderer.materials[0].color.g,
			renderer.materials[0].color.b,
			Mathf.Clamp01(1.0f));
		iTween.FadeTo(gameObject,iTween.Hash("alpha",0.0f,
				"time",0.5f,"easetype",iTween.EaseType.easeInOutExpo,"delay",0.0f,
			"oncompletetarget",gameObject,
			"oncomplete","DispearEnd"));
	}
	
	void DispearEnd()
	{
		int i=0;
		// Redraws until the index differs from the current one, so each swap shows another ad;
		// with 9 entries each draw has an 8 in 9 chance.
		while(true)
		{
			i=Random.Range(0,AdNameArray.Length);
			if(i!=AdIndex){AdIndex=i;break;}	
		}

		// Alpha is set to 0 before the sprite swap, so the new ad is hidden until the fade-in.
		renderer.materials[0].color=new Color(renderer.materials[0].color.r,
		                                      renderer.materials[0].color.g,
		                                      renderer.materials[0].color.b,
		                                      Mathf.Clamp01(0.0f));
		exSprite spr = GetComponent(typeof(exSprite)) as exSprite;
		var newid = spr.atlas.GetIndexByName(AdNameArray[AdIndex]);
		if (newid != spr.index)
		{
			spr.SetSprite(spr.atlas, newid);
		}
		
		iTween.FadeTo(gameObject,iTween.Hash("alpha",1.0f,
			    "time",0.5f,"easetype",iTween.EaseType.easeInOutExpo,
			    "delay",0.0f));
	}

	// Update is called once per frame
	void Update () {
		if(StartTime+IntervalTime<Time.fixedTime)
		{
			// The timer is reset before fading, so the swap fires once per interval and not every
			// frame after it.
			StartTime=Time.fixedTime;
			DispearStart();
		}

		if(Input.GetMouseButtonDown(0))
		{
			Camera cm = GameObject.Find("Main Camera").GetComponent(typeof(Camera)) as Camera;
			if (cm != null) {
 			         Ray ray = cm.ScreenPointToRay(Input.mousePosition);
			         // The mask 1<<8 limits hits to colliders on layer 8.
			         Physics.Raycast(ray,out hitt,Mathf.Infinity,1<<8);
						
		
					if(null!=hitt.transform&&hitt.transform.gameObject==gameObject)
					{
				         downname=hitt.collider.gameObject.name;
						exSprite sp = GetComponent(typeof(exSprite)) as exSprite;
						// A press on the ad enlarges it to 1.1 as press feedback.
						if(sp.scale.x<1.1f)
						{
							sp.scale=new Vector2(1.1f,1.1f);
						}
						
					}else
					{
						// A press elsewhere clears the pending click and restores normal scale.
						downname=string.Empty;
						exSprite sp = GetComponent(typeof(exSprite)) as exSprite;
						if(sp.scale.x>1.0f)
						{
							sp.scale=new Vector2(1.0f,1.0f);
						}
					}
			}
		}else if(Input.GetMouseButtonUp(0))
		{
			Camera cm = GameObject.Find("Main Camera").GetComponent(typeof(Camera)) as Camera;
			if (cm != null) {
				Ray ray = cm.ScreenPointToRay(Input.mousePosition);
				Physics.Raycast(ray,out hitt,Mathf.Infinity,1<<8);
				// The URL opens only when the release is over this object and the press also began
				// on it.
				if(null!=hitt.transform&&hitt.transform.gameObject==gameObject&&downname==hitt.transform.gameObject.name)
				{
					Application.OpenURL(UrlArray[AdIndex]);
					downname=string.Empty;
				
				}

				// The scale is restored on every release, whether or not the ad was hit.
				exSprite sp = GetComponent(typeof(exSprite)) as exSprite;
				if(sp.scale.x>1.0f)
				{
					sp.scale=new Vector2(1.0f,1.0f);
				}
			}
		}
	}
}
