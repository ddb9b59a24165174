/*
 * Ensures a single "data"-tagged object exists, creating it from ManObj if none is found. Update
 * runs its body once: if GameFirst is positive and FindAchivFirst returns an index, it shows that
 * achievement and slides it in. It then calls PlayAd(2) on the data object's PlayMy; OnDestroy
 * calls CloseAd.
 */
using UnityEngine;

public class StartGame : MonoBehaviour 
{
	public GameObject ManObj;
	bool bCallAd;
	GameObject GameData;
	public GameObject AchieveObject;
	
	void Start () 
	{
		AchieveObject.SetActive(false);
		
		GameData = null;
		// Reusing an existing data object avoids creating a duplicate when this scene loads again.
		if(GameObject.FindGameObjectsWithTag("data").Length <= 0)
		{
			
			GameData = Instantiate(ManObj) as GameObject;          
		}
		else
		{
			GameData = GameObject.FindGameObjectWithTag("data");   
		}
		
	}
	
	void Update () 
	{
		// bCallAd starts false, so this block runs on the first Update only.
		if(!bCallAd)
		{
			ManData temp = (ManData)GameData.GetComponent(typeof(ManData));
			if(temp.GameFirst > 0)
			{
				//first 
				int iIndex = temp.FindAchivFirst();
				
				if(iIndex >= 0)
				{					
					AchieveObject.SetActive(true);
					AchivSet AchiveSetSp = (AchivSet)AchieveObject.GetComponent(typeof(AchivSet));
					AchiveSetSp.SetIndex(iIndex);
					string strPicName = temp.GetAchNameByIndex(iIndex);
					exSprite sprAchName = (exSprite)AchieveObject.GetComponent(typeof(exSprite));
					int sp= sprAchName.atlas.GetIndexByName(strPicName);
					if(sp != sprAchName.index)
						sprAchName.SetSprite(sprAchName.atlas, sp, false);
				}
				else
				{
					AchieveObject.SetActive(false);
				}
				// Slides the panel in from x = -3 over 1 s, keeping its y and z.
				iTween.MoveFrom(AchieveObject, iTween.Hash("position",new Vector3(-3,AchieveObject.transform.position.y,AchieveObject.transform.position.z) ,"time",1.0f,"easetype" ,iTween.EaseType.easeOutExpo, "delay",0 ));
			}
			else
			{
				AchieveObject.SetActive(false);
			}
			
			bCallAd = true;
			PlayMy pm = (PlayMy)GameData.GetComponent(typeof(PlayMy));
			pm.PlayAd(2);
		}
	}
	void OnDestroy() 
	{
		PlayMy pm = (PlayMy)GameData.GetComponent(typeof(PlayMy));
		pm.CloseAd();
	}
}
