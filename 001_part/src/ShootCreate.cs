/*
 * Plays a round of five shots and shows its result. Start caches the glow effects and the ManData
 * component, resets the five result slots, records where the player starts, and calls StartGame.
 * StartGame sets up one shot from the level data and restarts a countdown that Update steps every
 * half second. Play begins when the countdown ends. ShpereRig reports each outcome through
 * PlayerWin or PlayerFail. Both mark the shot's slot and, 0.5 s later, call displayoutover, which
 * starts the next shot or, after the fifth, shows the end screen and achievements.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShootCreate : MonoBehaviour 
{
	public GameObject		Player;
	public GameObject		Sphere;
	public GameObject		obstobj;
	public GameObject		TimeObj;
	public GameObject		BackObj;
	public GameObject		GoalWinObj;
	public GameObject		GoalFailObj;
	public GameObject		MenuObj;
	public GameObject		ReplayObj;
	public GameObject		NextObj;
	public GameObject		ManResult;
	public GameObject		OverTitle;
	public GameObject		PlayerPar;
	/// <summary>
	/// Holds the particle instance made by DispearPlayer until DestroyPar removes it 1.2 s later.
	/// </summary>
	private GameObject 		ParTemp;
	/// <summary>
	/// One marker per level: its position gives the sphere's x/z and each of its children gives one
	/// obstacle's x/z.
	/// </summary>
	public List<Transform>  PosList = new List<Transform>();
	/// <summary>
	/// Obstacles created for the current shot; StartGame destroys and clears them before creating
	/// the next set.
	/// </summary>
	List<GameObject> 		ObstacleList;
	/// <summary>
	/// Fixed-time stamp of the last countdown step; Update compares against it to step every 0.5 s.
	/// </summary>
	private float 			BeginTime;
	private ManData			MD;
	public int				idifficult;
	/// <summary>
	/// 1-based number of the current shot, raised by StartGame; it also selects the result slot,
	/// and reaching 5 ends the round in displayoutover.
	/// </summary>
	private int				ShotCount;
	/// <summary>
	/// Wins in this round; 3 or more selects the success sound and the achievement-earned branch.
	/// </summary>
	private int				WinCount;
	/// <summary>
	/// -1 while counting down, 0 while playing, 1 after a win, 2 after a fail.
	/// </summary>
	public int				GameState = -1;
	private Vector3			playerpos;
	
	/// <summary>
	/// Countdown value, shown as the sprite "s_countdown" followed by the number.
	/// </summary>
	private int				TimeCount = 3;
	
	itfade LUFade;
	itfade LTFade;
	itfade LBFade;
	itfade LLFade;
	
	itfade RUFade;
	itfade RTFade;
	itfade RBFade;
	itfade RLFade;
	
	/// <summary>
	/// Scene object "Par", whose child count limits CreatePar to five live particles.
	/// </summary>
	GameObject ParentObj;
	public GameObject ParObj;
	
	public GameObject RateObj;
	public GameObject AchieveObj;
	// Use this for initialization
	void Start ()
	{	
		// Each glow is looked up by scene name, so renaming a border object breaks Start.
		LUFade = (itfade)GameObject.Find("BorderLU1Glow").GetComponent(typeof(itfade));
		LTFade = (itfade)GameObject.Find("BorderLT1Glow").GetComponent(typeof(itfade));
		LBFade = (itfade)GameObject.Find("BorderLB1Glow").GetComponent(typeof(itfade));
		LLFade = (itfade)GameObject.Find("BorderLL1Glow").GetComponent(typeof(itfade));
		
		RUFade = (itfade)GameObject.Find("BorderRU1Glow").GetComponent(typeof(itfade));
		RTFade = (itfade)GameObject.Find("BorderRT1Glow").GetComponent(typeof(itfade));
		RBFade = (itfade)GameObject.Find("BorderRB1Glow").GetComponent(typeof(itfade));
		RLFade = (itfade)GameObject.Find("BorderRL1Glow").GetComponent(typeof(itfade));
		
		ParentObj = GameObject.Find("Par");
		// Result-rating and achievement panels stay hidden until the round ends.
		ActiveObjectWithParent(RateObj,false);
		ActiveObjectWithParent(AchieveObj,false);
		
		ShotCount = 0;
		WinCount = 0;
		GameObject go = GameObject.FindGameObjectWithTag("data");   
		MD = (ManData)go.GetComponent(typeof(ManData));

	    ObstacleList = new List<GameObject>();
		
		// Slots 1 to 5 match the values ShotCount takes over a round.
		for(int i = 1; i < 6; i++)
		{
			SetResltState(i,1);
		}

		// Copied once so every StartGame can put the player back at the starting point.
		playerpos.x = Player.transform.position.x;
		playerpos.y = Player.transform.position.y;		
		playerpos.z = Player.transform.position.z;
		// The first call raises ShotCount from 0 to 1.
		StartGame();
	}
	/// <summary>
	/// Recurses depth-first, switching each child before its parent, so a whole hierarchy turns on
	/// or off together.
	/// </summary>
	public void ActiveObjectWithParent(GameObject obj, bool bActive)
	{
		for(int i = 0;i<obj.transform.childCount;++i)
		{
			ActiveObjectWithParent(obj.transform.GetChild(i).gameObject, bActive);
		}
		
		obj.active = bActive;
	}
	
	/// <summary>
	/// Spawns the effect where the player is, hides the player's hierarchy, and schedules the
	/// effect's removal.
	/// </summary>
	public void DispearPlayer()
	{
		ParTemp = Instantiate(PlayerPar) as GameObject;
		ParTemp.transform.position = new Vector3(Player.transform.position.x,Player.transform.position.y,Player.transform.position.z);
		
		ActiveObjectWithParent(Player,false);
		
		Invoke("DestroyPar",1.2f);
	}
	void DestroyPar()
	{
		DestroyObject(ParTemp);
	}
	public void StartGame()
	{
		ShotCount = ShotCount + 1;
		// Restarting the stamp delays the first countdown step by a full 0.5 s.
		BeginTime = Time.fixedTime;
		TimeCount = 3;
		TimeObj.active = true;
		BackObj.active = false;
		GoalWinObj.active = false;
		GoalFailObj.active = false;
		MenuObj.active = false;
		ReplayObj.active = false;
		NextObj.active = false;
		OverTitle.active = false;
		// Puts Update back into countdown mode; play input waits until it reaches 0.
		GameState = -1;
		
		// The same level index is saved with state 1 and selects the PosList entry, so it must lie
		// within PosList's range.
		int iIndex = MD.GetLevelIndex(idifficult);
		
		MD.savelevelstate(idifficult,iIndex, 1);
		// Keeps the sphere's own height and takes only x/z from the level marker.
		Sphere.transform.position = new Vector3(PosList[iIndex].position.x,Sphere.transform.position.y,PosList[iIndex].position.z);
		
		if(ObstacleList.Count > 0)
		{
			foreach(GameObject obj in ObstacleList)
			{
				DestroyObject(obj);
			}
			ObstacleList.Clear();
		}
		
		// One obstacle per child of the marker; each keeps the prefab's height.
		for(int i = 0;i < PosList[iIndex].childCount;++i)
		{
			GameObject obst = Instantiate(obstobj) as GameObject;
			ObstacleList.Add(obst);
			Transform trans = PosList[iIndex].GetChild(i);
			obst.transform.position = new Vector3(trans.position.x,obst.transform.position.y,trans.position.z);
		}
		
		// Clears leftover motion from the previous shot before the sphere is shown again.
		Sphere.rigidbody.velocity = Vector3.zero;
		ActiveObjectWithParent(Sphere,true);
		Player.transform.position = new Vector3(playerpos.x,playerpos.y,playerpos.z);
		ActiveObjectWithParent(Player,true);
		
		ShpereRig sr = (ShpereRig)Sphere.GetComponent(typeof(ShpereRig));
		// Disarms ShpereRig's stop check until the player strikes the sphere again.
		sr.SetCollider(false);
		
		exSprite s = (exSprite)TimeObj.GetComponent(typeof(exSprite));
		// Shows the first countdown sprite, "s_countdown3".
		s.SetSprite(s.atlas, s.atlas.GetIndexByName("s_countdown"+TimeCount), false);
	}
	
	/// <summary>
	/// Looks up base{n}/Result{n} under ManResult; state 1 sets normal, 2 win and 3 fail, and any
	/// other value changes nothing. For example, (2,3) shows fail on slot 2.
	/// </summary>
	public void SetResltState(int iIndex,int state)
	{
		GameObject baseResult = ManResult.transform.FindChild("base"+iIndex).gameObject;
		GameObject temResult = baseResult.transform.FindChild("Result"+iIndex).gameObject;
		ShootResult spriteTarget = (ShootResult)temResult.GetComponent(typeof(ShootResult));
		if(state == 1)
		{
			spriteTarget.SetNormal();
		}
		else if(state == 2)
		{
			spriteTarget.SetWin();
		}
		else if(state == 3)
		{
			spriteTarget.SetFail();
		}
	}
	// Update is called once per frame
	void Update () 
	{
		if(GameState < 0)
		{
			// Counts down every 0.5 s: 3 is shown at start, 2 at 0.5 s and 1 at 1.0 s; at 1.5 s
			// TimeCount hits 0, the sprite hides and play begins.
			if((Time.fixedTime - BeginTime) >= 0.5f)
			{
				BeginTime = Time.fixedTime;
				TimeCount -= 1;
				if(TimeCount > 0)
				{
					exSprite s = (exSprite)TimeObj.GetComponent(typeof(exSprite));
					s.SetSprite(s.atlas, s.atlas.GetIndexByName("s_countdown"+TimeCount), false);
				}
				else
				{
					TimeObj.active = false;
					GameState = 0;
					// Clears the input state so presses made during the countdown do not act on
					// the first frame of play.
					Input.ResetInputAxes();
				}
			}
		}
	}
	/// <summary>
	/// Raises WinCount before displayoutover reads it, which matters for the fifth shot.
	/// </summary>
	public void PlayerWin()
	{
		MD.PlaySource("combo5",false,1);
		GameState = 1;
		GoalWinObj.active = true;
		GoalWinObj.transform.localScale = new Vector3(0.00005f,0.00005f,0.00005f);
		WinCount++;
		
		SetResltState(ShotCount,2);
		ActiveObjectWithParent(Sphere,false);
		FadeDisplay();
	}
	public void PlayerFail()
	{
		MD.PlaySource("failed2",false,1);
		GameState = 2;
		GoalFailObj.active = true;
		GoalFailObj.transform.localScale = new Vector3(0.00005f,0.00005f,0.00005f);
		SetResltState(ShotCount,3);
		ActiveObjectWithParent(Sphere,false);
		FadeDisplay();
	}
	/// <summary>
	/// Runs displayoutover directly after 0.5 s, without the scale tween in DisplayOut.
	/// </summary>
	public void FadeDisplay()
	{
		Invoke("displayoutover",0.5f);
	}
	/// <summary>
	/// Shrinks the active banner with iTween and calls displayoutover when the tween completes. The
	/// win tween waits 1.0 s, then runs 0.8 s; the fail tween starts at once.
	/// </summary>
	public void DisplayOut()
	{
		if(GameState == 1)
		{
			//displayout
            iTween.ScaleTo(GoalWinObj, iTween.Hash("scale",new Vector3(0.00005f,0.00005f,0.00005f) ,"time",0.8f,"easetype" ,iTween.EaseType.easeOutExpo, "delay",1.0f ,
                                                    "oncompletetarget",gameObject, "oncomplete", "displayoutover"));
		}
		else if(GameState == 2)
		{
			//display out
			iTween.ScaleTo(GoalFailObj, iTween.Hash("scale",new Vector3(0.005f,0.005f,0.005f) ,"time",0.8f,"easetype" ,iTween.EaseType.easeOutExpo, "delay",0 ,
                                                    "oncompletetarget",gameObject, "oncomplete", "displayoutover"));
		}
	}
	void displayoutover()
	{
		// Below five shots the next shot simply starts; at five the end screen is built.
		if(ShotCount >= 5)
		{
			//show
			displaybut();
			// Moves the result row to y 5, z 2.25 while keeping its x.
			ManResult.transform.position = new Vector3(ManResult.transform.position.x,5,2.25f);
			if(WinCount >= 3)
			{
				MD.PlaySource("sucesssd",false,1);
			}
			else
			{
				MD.PlaySource("failsd",false,1);
			}
			
			// Achievement index is (GameMode-1)*6 plus 0 for easy, 1 for medium or 2 for hard. For
			// example, GameMode 2 on hard gives 6+2=8. Any other stored value counts as easy.
			int idiff = (MD.GameMode-1)* 6;
			string sd = PlayerPrefs.GetString("difficult","easy");
			if(sd.Equals("medium"))
			{
				idiff++;
			}
			else if(sd.Equals("hard"))
			{
				idiff += 2;
			}
			
			string AchPicName; 
			GameObject AchNameObj;
			exSprite sprAchName;
			int iIndex;
			int iNextAch;
			AchivSet spriteTarget;
			GameObject NexNameObj;
			int numAch;
			string NexAchPicName;
			AchivSet NexAchSp;
			exSprite sprNexAchName;
			int iNextIndex;
			
			//chechout
			if(WinCount >= 3)
			{
				// With 3 or more wins, the index is recorded as earned and its picture is shown.
				// FindNexAchiv then picks the next one; a negative result hides the NextAchive
				// child.
				MD.SetPlayAchiev(idiff);
				ActiveObjectWithParent(AchieveObj,true);
				AchPicName = MD.GetAchNameByIndex(idiff);
				AchNameObj = AchieveObj.transform.FindChild("GetAchive").gameObject;
				sprAchName = (exSprite)AchNameObj.GetComponent(typeof(exSprite));
				iIndex = sprAchName.atlas.GetIndexByName(AchPicName);
				// The sprite is replaced only when the index differs from the current one.
				if(iIndex != sprAchName.index)
					sprAchName.SetSprite(sprAchName.atlas, iIndex, false);			
			
				iNextAch = MD.FindNexAchiv(idiff);
				if(iNextAch >= 0)
				{
					//NextAchive
					AchPicName = MD.GetAchNameByIndex(iNextAch);
					NexNameObj = AchieveObj.transform.FindChild("NextAchive").gameObject;
					spriteTarget = (AchivSet)NexNameObj.GetComponent(typeof(AchivSet));
					spriteTarget.SetIndex(iNextAch);
					sprAchName = (exSprite)NexNameObj.GetComponent(typeof(exSprite));
					iIndex = sprAchName.atlas.GetIndexByName(AchPicName);
					if(iIndex != sprAchName.index)
						sprAchName.SetSprite(sprAchName.atlas, iIndex, false);
				}
				else
				{
					NexNameObj = AchieveObj.transform.FindChild("NextAchive").gameObject;
					ActiveObjectWithParent(NexNameObj,false);
				}
			}
			else
			{
				//NextAchive
				ActiveObjectWithParent(AchieveObj,true);
				AchNameObj = AchieveObj.transform.FindChild("GetAchive").gameObject;
				ActiveObjectWithParent(AchNameObj,false);
				numAch = MD.FindNexAchiv(idiff);
				if(numAch >= 0)
				{
					NexAchPicName = MD.GetAchNameByIndex(numAch);
					AchNameObj = AchieveObj.transform.FindChild("NextAchive").gameObject;
					NexAchSp= (AchivSet)AchNameObj.GetComponent(typeof(AchivSet));
					NexAchSp.SetIndex(numAch);
					sprNexAchName = (exSprite)AchNameObj.GetComponent(typeof(exSprite));
					iNextIndex = sprNexAchName.atlas.GetIndexByName(NexAchPicName);
					if(iNextIndex != sprNexAchName.index)
						sprNexAchName.SetSprite(sprNexAchName.atlas, iNextIndex, false);
				}
				else
				{
					ActiveObjectWithParent(AchieveObj,false);
				}
			}
			// Uses the gamead component on this object, calling CallAdClose before
			// CallAdDisplay(2).
			gamead gadsp = (gamead)GetComponent(typeof(gamead));
			gadsp.CallAdClose();
			gadsp.CallAdDisplay(2);				
		}
		else
		{
			StartGame();
		}
	}
	public void PlayInHole()
	{
		MD.PlaySource("inhole",false,1);
	}
	/// <summary>
	/// Shows the end-of-round buttons, hides both goal banners and sets the rating title from
	/// WinCount.
	/// </summary>
	void displaybut()
	{
		MenuObj.active = true;
		BackObj.active = true;
		ReplayObj.active = true;
		GoalWinObj.active = false;
		GoalFailObj.active = false;
		
		OverTitle.active = true;
		ShootOver so = (ShootOver)OverTitle.GetComponent(typeof(ShootOver));
		so.SetResult(WinCount);
	}
	
	public void DisplayOver()
	{
		Invoke("DisplayOut",0.5f);
	}
	
	/// <summary>
	/// Picks one of eight glows: x below 1.202495 is left, otherwise right. Then z above 5.028068
	/// gives U, z above 2.410649 gives T, z below -0.1858287 gives B, and any other z gives L. For
	/// example, (0,0,3) lights LTFade.
	/// </summary>
	public void BorderGlow(Vector3 pos)
	{
		if(pos.x < 1.202495f)
		{
			if(pos.z > 2.410649f)
			{
				if(pos.z > 5.028068f)
				{
					LUFade.StartGlow();
				}
				else
				{
					LTFade.StartGlow();
				}
			}
			else
			{
				if(pos.z < -0.1858287)
				{
					LBFade.StartGlow();
				}
				else
				{
					LLFade.StartGlow();
				}
			}
		}
		else
		{
			if(pos.z > 2.410649f)
			{
				if(pos.z > 5.028068f)
				{
					RUFade.StartGlow();
				}
				else
				{
					RTFade.StartGlow();
				}
			}
			else
			{
				if(pos.z < -0.1858287)
				{
					RBFade.StartGlow();
				}
				else
				{
					RLFade.StartGlow();
				}
			}
		}
	}
	/// <summary>
	/// The hit sound plays only while fewer than five "hitcount"-tagged objects exist; the glow is
	/// on the child "sptex2".
	/// </summary>
	public void SphereGlow(GameObject sphereobj)
	{
		//play hit music
		if(GameObject.FindGameObjectsWithTag("hitcount").Length < 5)
		{
			MD.PlaySource("HitSd",false,1);
		}
		GameObject tem = sphereobj.transform.FindChild("sptex2").gameObject;
		itfade ifd = (itfade)tem.GetComponent(typeof(itfade));
		ifd.StartGlow();
	}
	public void PlayerGlow()
	{
		GameObject tem = GameObject.Find("pltex2");
		itfade ifd = (itfade)tem.GetComponent(typeof(itfade));
		ifd.StartGlow();
	}
	public void AiGlow()
	{
		GameObject tem = GameObject.Find("Aitex2");
		itfade ifd = (itfade)tem.GetComponent(typeof(itfade));
		ifd.StartGlow();
	}
	
	public void CreatePar(Vector3 pos)
	{
		// At five children under Par, no further particle is spawned.
		if(ParentObj.transform.childCount < 5)
		{
			 GameObject par = Instantiate(ParObj,pos,Quaternion.identity) as GameObject;
			 par.transform.parent = ParentObj.transform;
		}
	}
	/// <summary>
	/// Swaps the result row and end buttons for the rating panel; OverRate undoes exactly these
	/// changes.
	/// </summary>
	public void DisplayRate()
	{
		ActiveObjectWithParent(RateObj,true);
		ActiveObjectWithParent(ManResult,false);
		OverTitle.active = false;
		MenuObj.active = false;
		ReplayObj.active = false;
	}
	public void OverRate()
	{
		ActiveObjectWithParent(RateObj,false);
		ActiveObjectWithParent(ManResult,true);
		OverTitle.active = true;
		MenuObj.active = true;
		ReplayObj.active = true;
	}
}
