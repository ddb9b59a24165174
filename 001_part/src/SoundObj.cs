/*
 * Acts as a sound on/off button with four sprites (on/off, each up/down). Start reads the stored
 * setting, defaulting to 1, and shows its up sprite. Every frame, Update raycasts from the mouse
 * against layer 8 only and shows the down sprite while the cursor is over this object. Releasing
 * the left button over it flips the setting. If a ManData is found, it plays the button sound,
 * updates its sound field and saves the value.
 */
using UnityEngine;

public class SoundObj : MonoBehaviour 
{
	/// <summary>
	/// 0 means off; any other value is treated as on in Update, while Start sets a sprite only for
	/// 0 or 1.
	/// </summary>
	private int sound = 0;
	/// <summary>
	/// Reused by both raycasts each frame; only its transform is checked against this object.
	/// </summary>
	private	RaycastHit hitt = new RaycastHit();
	public string OndownName= string.Empty;
	public string OnupName= string.Empty;
	public string OffdownName= string.Empty;
	public string OffupName= string.Empty;
	private ManData MD;
	void Start () 
	{
		GameObject mandata = GameObject.FindGameObjectWithTag("data");   
		if(mandata != null)
		{
			MD = (ManData)mandata.GetComponent(typeof(ManData));
		}
		
	    sound = PlayerPrefs.GetInt("GlowHockeyData_Sound",1);
		if(sound == 0)
		{
			exSprite spriteTarget = (exSprite)GetComponent(typeof(exSprite));
			spriteTarget.SetSprite(spriteTarget.atlas, spriteTarget.atlas.GetIndexByName(OffupName), false);
		}
		else if(sound == 1)
		{
			exSprite spriteTarget = (exSprite)GetComponent(typeof(exSprite));
			spriteTarget.SetSprite(spriteTarget.atlas, spriteTarget.atlas.GetIndexByName(OnupName), false);
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
		Camera cam = (Camera)GameObject.Find("Main Camera").GetComponent(typeof(Camera));
		if(cam != null)
		{
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			// The mask 1<<8 limits the ray to layer 8, so other colliders cannot block the button.
			Physics.Raycast(ray,out hitt,Mathf.Infinity,1<<8);
		
			if(null != hitt.transform && hitt.transform.gameObject == gameObject)
			{
				exSprite spriteTarget = (exSprite)GetComponent(typeof(exSprite));
				if(sound == 0)
				{				
					spriteTarget.SetSprite(spriteTarget.atlas, spriteTarget.atlas.GetIndexByName(OffdownName), false);
				}
				else
				{
					spriteTarget.SetSprite(spriteTarget.atlas, spriteTarget.atlas.GetIndexByName(OndownName), false);
				}
			}
			else
			{
				exSprite spriteTarget = (exSprite)GetComponent(typeof(exSprite));
				if(sound == 0)
				{
					spriteTarget.SetSprite(spriteTarget.atlas, spriteTarget.atlas.GetIndexByName(OffupName), false);
				}
				else
				{
					spriteTarget.SetSprite(spriteTarget.atlas, spriteTarget.atlas.GetIndexByName(OnupName), false);
				}
			}
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			Camera cam2 = (Camera)GameObject.Find("Main Camera").GetComponent(typeof(Camera));
			if(cam2 != null)
			{
				Ray ray = cam2.ScreenPointToRay(Input.mousePosition);
				Physics.Raycast(ray,out hitt,Mathf.Infinity,1<<8);
			
				if(null != hitt.transform && hitt.transform.gameObject == gameObject)
				{
					exSprite spriteTarget = (exSprite)GetComponent(typeof(exSprite));
					// ManData may not have existed at Start, so it is looked up again at click
					// time.
					if(MD == null)
					{
						GameObject mandata = GameObject.FindGameObjectWithTag("data");   
						if(mandata != null)
						{
							MD = (ManData)mandata.GetComponent(typeof(ManData));
						}
					}
					
					
					// After a click the up sprite of the new state is shown, so releasing never
					// leaves the down sprite.
					if(sound == 0)
					{		
						
						sound = 1;
						spriteTarget.SetSprite(spriteTarget.atlas, spriteTarget.atlas.GetIndexByName(OnupName), false);
					}
					else
					{
						sound = 0;
						spriteTarget.SetSprite(spriteTarget.atlas, spriteTarget.atlas.GetIndexByName(OffupName), false);
					}
					// Without ManData the toggle still changes locally but is neither played nor
					// saved.
					if(MD != null)
					{
						MD.PlaySource("buttons",false,1);
						MD.sound = sound;
						MD.SaveSound(sound);
					}
					
				}
				else
				{
					exSprite spriteTarget = (exSprite)GetComponent(typeof(exSprite));
					if(sound == 0)
					{
						spriteTarget.SetSprite(spriteTarget.atlas, spriteTarget.atlas.GetIndexByName(OffupName), false);
					}
					else
					{						
						spriteTarget.SetSprite(spriteTarget.atlas, spriteTarget.atlas.GetIndexByName(OnupName), false);
					}
				}
			}
		}
		
	}
}
