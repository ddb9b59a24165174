/*
 * Shows a rating sprite for a win count on this object's exSprite. Counts 0–1 use BadStr, 2 SoStr,
 * 3 GoodStr, 4 ExcStr and 5 AmaStr. Any other count leaves the name empty, so no sprite is
 * changed.
 */
using UnityEngine;

public class ShootOver : MonoBehaviour 
{
	public string BadStr;
	public string SoStr;
	public string GoodStr;
	public string ExcStr;
	public string AmaStr;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void SetResult(int count)
	{
		string strPicName = string.Empty;
		switch(count)
		{
		case 0:
		case 1:
			strPicName = BadStr;
			break;
		case 2:
			strPicName = SoStr;
			break;
		case 3:
			strPicName = GoodStr;
			break;
		case 4:
			strPicName = ExcStr;
			break;
		case 5:
			strPicName = AmaStr;
			break;
		}
		if(strPicName.Length > 0)
		{
			exSprite spriteTarget = (exSprite)GetComponent(typeof(exSprite));
			int iIndex = spriteTarget.atlas.GetIndexByName(strPicName);
			if(iIndex != spriteTarget.index)
				spriteTarget.SetSprite(spriteTarget.atlas, iIndex, false);		
		}
	}
}
