/*
 * Picks a small achievement picture from the ManData mode, the stored difficulty and Goalcount,
 * and destroys this object when none applies.
 */
using UnityEngine;

public class SmallGetAch : MonoBehaviour 
{
	// Use this for initialization
	ManData MD;
	void Start () 
	{
		GameObject go = GameObject.FindGameObjectWithTag("data");   
		MD = (ManData)go.GetComponent(typeof(ManData));
		
		int iIndex = -1;
		// Mode 3 gives 12 plus 0, 1 or 2 for easy, medium or hard.
		if(MD.GameMode == 3)
		{
			iIndex = (MD.GameMode-1)* 6;
			string sd = PlayerPrefs.GetString("difficult","easy");
			if(sd.Equals("medium"))
			{
				iIndex++;
			}
			else if(sd.Equals("hard"))
			{
				iIndex += 2;
			}			
		}
		else
		{
			// Other modes add 0–2 for Goalcount 1 or 3–5 for Goalcount 2. For example, mode 1,
			// medium, Goalcount 2 gives 4. Any other Goalcount keeps the base.
			iIndex = (MD.GameMode-1)* 6;
			string sd = PlayerPrefs.GetString("difficult","easy");
			if(sd.Equals("easy"))
			{
				if(MD.Goalcount == 1)
				{
					iIndex = iIndex;
				}
				else if(MD.Goalcount == 2)
				{
					iIndex += 3;
				}
			}
			if(sd.Equals("medium"))
			{
				if(MD.Goalcount == 1)
				{
					iIndex = iIndex+1;
				}
				else if(MD.Goalcount == 2)
				{
					iIndex = iIndex+4;
				}
			}
			else if(sd.Equals("hard"))
			{
				if(MD.Goalcount == 1)
				{
					iIndex = iIndex + 2;
				}
				else if(MD.Goalcount == 2)
				{
					iIndex = iIndex+5;
				}
			}			
		}
		Debug.Log("SmallGetAch index="+iIndex);
		
		if(iIndex >= 0)
		{
			string strPicName=MD.GetSamllAchByIndex(iIndex);
			// An empty name from GetSamllAchByIndex means there is no picture, so the object is
			// removed.
			if(strPicName.Length > 0)
			{
				exSprite spriteTarget = (exSprite)GetComponent(typeof(exSprite));
				int iSmallIndex = spriteTarget.atlas.GetIndexByName(strPicName);
				if(iSmallIndex != spriteTarget.index)
					spriteTarget.SetSprite(spriteTarget.atlas, iSmallIndex, false);			
			}
			else
			{
			DestroyObject(gameObject);
			}
		}
		else
		{
			DestroyObject(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
