/*
 * Switches a result slot between its normal, win and fail sprites by atlas name. The win and fail
 * versions also tween the slot from 8x scale back to 1x.
 */
using UnityEngine;

public class ShootResult : MonoBehaviour 
{
	public string NormalStr;
	public string FailStr;
	public string WinStr;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void SetNormal()
	{
		exSprite spriteTarget = (exSprite)GetComponent(typeof(exSprite));
		int iIndex = spriteTarget.atlas.GetIndexByName(NormalStr);
		// The sprite is replaced only when the atlas index differs from the current one.
		if(iIndex != spriteTarget.index)
			spriteTarget.SetSprite(spriteTarget.atlas, iIndex, false);
	}
	public void SetWin()
	{
		exSprite spriteTarget = (exSprite)GetComponent(typeof(exSprite));
		int iIndex = spriteTarget.atlas.GetIndexByName(WinStr);
		if(iIndex != spriteTarget.index)
			spriteTarget.SetSprite(spriteTarget.atlas, iIndex, false);
		
		
		// Starts eight times larger and shrinks to normal over 0.8 s with an ease-out.
		transform.localScale = new Vector3(8,8,8);
		iTween.ScaleTo(gameObject, iTween.Hash("scale",new Vector3(1,1,1) ,"time",0.8f,"easetype" ,iTween.EaseType.easeOutExpo, "delay",0 ));
	}
	public void SetFail()
	{
		exSprite spriteTarget = (exSprite)GetComponent(typeof(exSprite));
		int iIndex = spriteTarget.atlas.GetIndexByName(FailStr);
		if(iIndex != spriteTarget.index)
			spriteTarget.SetSprite(spriteTarget.atlas, iIndex, false);		
		
		transform.localScale = new Vector3(8,8,8);
		iTween.ScaleTo(gameObject, iTween.Hash("scale",new Vector3(1,1,1) ,"time",0.8f,"easetype" ,iTween.EaseType.easeOutExpo, "delay",0 ));
	}
}
