/*
 * Holds the data that outlives scenes: sound and rate settings, per-level shuffle lists, fifteen
 * achievement flags and a pool of sound objects, all loaded from PlayerPrefs in Start and kept
 * alive by DontDestroyOnLoad. The fifteen indices form three modes (0-5 classic, 6-11 time trial,
 * 12-14 shooting), and each mode splits into groups of three easy, medium and hard entries; the
 * achievement, scene and name methods all map indices this way. Sounds play by cloning an
 * AudioList prefab as a child of this object, and Update removes finished ones.
 */
using UnityEngine;
using System.Collections.Generic;

public class ManData : MonoBehaviour {
	
	[System.NonSerialized]
	public int GameFirst = 0;
	
	[System.Serializable]
	public class AudioData{		
		[SerializeField]
		public string AudioName;
		[SerializeField]
		public GameObject go;
	}
	/// <summary>
	/// Each prefab must carry an AudioSource. PlaySource finds a prefab by AudioName, but the
	/// reuse, isPlaying, StopPlay and PausePlay lookups match the clip's name, so the two names
	/// should agree.
	/// </summary>
	public List<AudioData> AudioList = new List<AudioData>();
	
	public List<int> Level1List = new List<int>();
	public List<int> Level2List = new List<int>();
	public List<int> Level3List = new List<int>();
	
	public int[] AchivArray = new int[15];
	public int GameMode = 1;
	public int sound = 1;
	private int music;
	private int irate = -1;
	private int irealrate = 0;	
	
	//pool count
	public int Goalcount;
	
	/// <summary>
	/// Advances the persisted counter and returns true when it lands on a multiple of five,
	/// resetting it to 0. Starting from the stored default of -1, calls 1, 6, 11 and so on return
	/// true. Once saverate has stored a nonzero value, it returns false without counting.
	/// </summary>
	public bool AddRate(){
		if(irealrate != 0){
			return false;
		}
		irate++;
		if(irate%5 == 0){
			irate = 0;
			PlayerPrefs.SetInt("GlowHockeyData_Rate",irate);
			return true;
		}else{
			PlayerPrefs.SetInt("GlowHockeyData_Rate",irate);
			return false;
		}
	}
	
	//save is rate
	public void saverate(int i){
		irealrate = i;
		PlayerPrefs.SetInt("GlowHockeyData_RealRate",i);				
	}
	
	public void savelevelstate(int level,int iindex,int cont){
		PlayerPrefs.SetInt("GlowShootLevel"+level+"_"+iindex,cont);
	}
	
	
	/// <summary>
	/// Picks a random unused entry (value 0) from the 13-entry list of level 1, 2 or 3 and marks it
	/// 1 in memory; only the reset branch writes PlayerPrefs. Any other level leaves the local list
	/// empty, and indexing it throws. Example: if only entries 4 and 9 are 0, Random.Range(0,2)
	/// picks one of them.
	/// </summary>
	public int GetLevelIndex(int level){
		List<int> matchlist = new List<int>();
		List<int> chageList = new List<int>();
		
		if(level == 1){
			chageList = Level1List;
		}else if(level == 2){
			chageList = Level2List;
		}else if (level == 3){
			chageList = Level3List;
		}
		
		
		for(int i = 0; i<13; i++){
			if(chageList[i] == 0){
				matchlist.Add(i);	
			}
		}
		
		if(matchlist.Count > 0){
			int iindex = Random.Range(0,matchlist.Count);
			chageList[matchlist[iindex]] = 1;
			return matchlist[iindex];
		}else{
			// All 13 are used, which is also true on the first draw because Start defaults every
			// entry to 1. The branch clears every entry in memory and in storage, then picks from
			// all 13.
			for(int i = 0; i < 13; i++){
				savelevelstate(level,i,0);
				chageList[i] = 0;
			}
			int iindex = Random.Range(0,13);
			chageList[iindex] = 1;
			return iindex;
		}
		
	}
	
	/// <summary>
	/// Unlocks every achievement from the start of achindex's group of three up to achindex and
	/// saves each one; 7 unlocks 6 and 7. Indices outside 0-14 do nothing.
	/// </summary>
	public void SetPlayAchiev(int achindex){
		
		if(achindex >= 0 && achindex < 3){
			for(int i=0;i<achindex+1;i++){
				AchivArray[i] = 1;
				SaveGetAchiev(i,1);
			}
		} if (achindex >= 3 && achindex < 6){
			for(int i=3;i<achindex+1;i++){
				AchivArray[i] = 1;
				SaveGetAchiev(i,1);
			}
		} else if (achindex >= 6 && achindex < 9){
			for(int i=6;i<achindex+1;i++){
				AchivArray[i] = 1;
				SaveGetAchiev(i,1);
			}
		} else if (achindex >= 9 && achindex < 12){
			for(int i=9;i<achindex+1;i++){
				AchivArray[i] = 1;
				SaveGetAchiev(i,1);
			}
		} else if (achindex >= 12 && achindex < 15){
			for(int i=12;i<achindex+1;i++){
				AchivArray[i] = 1;
				SaveGetAchiev(i,1);
			}
		}
		
	}
	
	/// <summary>
	/// Returns the highest unlocked index in the group of three that contains achindex, or -1 if
	/// none is unlocked or achindex is out of range; with 9 and 10 unlocked, any of 9-11 gives 10.
	/// </summary>
	public int FindModeAchiv(int achindex){
		int iret = -1;
		if(achindex >= 0 && achindex < 3){
			for(int i=0;i<3;i++){
				if(AchivArray[i] == 1){
					iret = i;
				}
			}
		} if (achindex >= 3 && achindex < 6){
			for(int i=3;i<6;i++){
				if(AchivArray[i] == 1){
					iret = i;
				}
			}
		} else if (achindex >= 6 && achindex < 9){
			for(int i=6;i<9;i++){
				if(AchivArray[i] == 1){
					iret = i;
				}
			}
		} else if (achindex >= 9 && achindex < 12){
			for(int i=9;i<12;i++){
				if(AchivArray[i] == 1){
					iret = i;
				}
			}
		} else if (achindex >= 12 && achindex < 15){
			for(int i=12;i<15;i++){
				if(AchivArray[i] == 1){
					iret = i;
				}
			}
		}		
		return iret;
		
	}

	/// <summary>
	/// Each loop breaks on its first 0, and i &gt; -1 holds every time, so the result is the lowest
	/// locked index across 0-14, or -1 when all fifteen are unlocked.
	/// </summary>
	public int FindAchivFirst(){
		int iret = -1;
		for(int i=0;i<6;i++){
			if(AchivArray[i] == 0 && i > iret){
				iret = i;
				break;
			}
		}
		if(iret >= 0){
			return iret;
		}
		
		iret = -1;
		for(int i=6;i<12;i++){
			if(AchivArray[i] == 0 && i > iret){
				iret = i;
				break;
			}
		}
		if(iret >= 0){
			return iret;
		}
			
		iret = -1;
		for(int i=12;i<15;i++){
			if(AchivArray[i] == 0 && i > iret){
				iret = i;
				break;
			}
		}
		return iret;
	}

	/// <summary>
	/// Uses the same group search as FindModeAchiv and turns the result into a name numbered within
	/// its mode: best unlocked 4 gives t1_classic5, 10 gives t2_timeTrial5 and 13 gives
	/// t3_shooting2. Returns empty when nothing in the group is unlocked.
	/// </summary>
	public string GetSamllAchByIndex(int achindex)
	{
        Debug.Log("GetSamllAchByIndex=" + achindex);
		int iret = -1;
		string strreturn = string.Empty;
		if(achindex >= 0 && achindex < 3){
			for(int i=0;i<3;i++){
				if(AchivArray[i] == 1){
					iret = i;
				}
			}
			if(iret >= 0){
				strreturn = "t1_classic"+(iret+1);
				return strreturn;
			}
		} if (achindex >= 3 && achindex < 6){
			for(int i=3;i<6;i++){
				if(AchivArray[i] == 1){
					iret = i;
				}
			}
			if(iret >= 0){
				strreturn = "t1_classic"+(iret+1);
				return strreturn;
			}
		} else if (achindex >= 6 && achindex < 9){
			for(int i=6;i<9;i++){
				if(AchivArray[i] == 1){
					iret = i;
				}
			}
			if(iret >= 0){
				strreturn = "t2_timeTrial"+(iret+1-6);
				return strreturn;
			}
		} else if (achindex >= 9 && achindex < 12){
			for(int i=9;i<12;i++){
				if(AchivArray[i] == 1){
					iret = i;
				}
			}
			if(iret >= 0){
				strreturn = "t2_timeTrial"+(iret+1-6);
				return strreturn;
			}
		} else if (achindex >= 12 && achindex < 15){
			for(int i=12;i<15;i++){
				if(AchivArray[i] == 1){
					iret = i;
				}
			}
			if(iret >= 0){
				strreturn = "t3_shooting"+(iret+1-12);
				return strreturn;
			}
		}		
		return string.Empty;
	}
	
	/// <summary>
	/// Sets GameMode (1 for 0-5, 2 for 6-11, 3 for 12-14) and saves the difficulty under
	/// "difficult" from the position within the group of three. In modes 1 and 2 the first group
	/// uses Goalcount 1 and the second uses 2, while mode 3 leaves Goalcount as it was. Example: 10
	/// gives mode 2, Goalcount 2, medium and Scene2. Out-of-range input returns empty and changes
	/// nothing.
	/// </summary>
	public string GetSceneNameByIndex(int i){
		string sceneName = string.Empty;
		
		if(i >= 0 && i < 6){
			GameMode = 1;
			//ponit mode
			if(i < 3){		
				Goalcount = 1;
				switch(i){
				case 0:
					PlayerPrefs.SetString("difficult","easy");
					sceneName = "Scene1";
					break;
				case 1:
					PlayerPrefs.SetString("difficult","medium");
					sceneName = "Scene2";
					break;
				case 2:
					PlayerPrefs.SetString("difficult","hard");
					sceneName = "Scene3";
					break;
				}
			}else{
				Goalcount = 2;
				switch(i-3){
				case 0:
					PlayerPrefs.SetString("difficult","easy");
					sceneName = "Scene1";
					break;
				case 1:
					PlayerPrefs.SetString("difficult","medium");
					sceneName = "Scene2";
					break;
				case 2:
					PlayerPrefs.SetString("difficult","hard");
					sceneName = "Scene3";
					break;
				}			
			}
		}else if(i >= 6 && i < 12){
			GameMode = 2;
			int ih = i - 6;
			//time mode
			if(ih < 3){
				Goalcount = 1;
				switch(ih){
				case 0:
					PlayerPrefs.SetString("difficult","easy");
					sceneName = "Scene1";
					break;
				case 1:
					PlayerPrefs.SetString("difficult","medium");
					sceneName = "Scene2";
					break;
				case 2:
					PlayerPrefs.SetString("difficult","hard");
					sceneName = "Scene3";							
					break;
				}
			}else{
				Goalcount = 2;
				switch(ih-3){
				case 0:
					PlayerPrefs.SetString("difficult","easy");
					sceneName = "Scene1";
					break;
				case 1:
					PlayerPrefs.SetString("difficult","medium");
					sceneName = "Scene2";
					break;
				case 2:
					PlayerPrefs.SetString("difficult","hard");
					sceneName = "Scene3";
					break;
				}
			}
		}else if(i >= 12 && i < 15){
			//shoot mode
			GameMode = 3;
			switch(i-12){
			case 0:
				PlayerPrefs.SetString("difficult","easy");																					
				sceneName = "sceneshoot1";
				break;
			case 1:
				PlayerPrefs.SetString("difficult","medium");
				sceneName = "sceneshoot2";
				break;
			case 2:
				PlayerPrefs.SetString("difficult","hard");
				sceneName = "sceneshoot3";
				break;
			}
		}
		return sceneName;
	}
	
	/// <summary>
	/// Names are numbered from 1 within each mode, so 7 gives ac2_timeTrail_list2. Negative input
	/// takes the first branch, and 15 or more returns empty.
	/// </summary>
	public string GetAchNameByIndex(int i){
		string isname = string.Empty;
		if(i < 6){
			isname = "ac1_classic_list"+(i+1);
		}else if (i >= 6 && i < 12){
			isname = "ac2_timeTrail_list"+(i+1-6);
		}else if (i >= 12 && i < 15){
			isname = "ac3_shooting_list"+(i+1-12);
		}
		
		return isname;
	}
	
	
	/// <summary>
	/// Searches forward from curindex for a locked achievement, then wraps to the start: with 13
	/// and 14 unlocked and 2 locked, 13 gives 2. Returns -1 when all are unlocked, and curindex
	/// must not be negative.
	/// </summary>
	public int FindNexAchiv(int curindex){
		int iret = -1;
		for(int i = curindex;i<15;i++){
			if(AchivArray[i] == 0){
				iret = i;
				break;
			}
		}
		if(iret < 0){
			for(int i = 0;i<curindex;i++){
				if(AchivArray[i] == 0){
					iret = i;
					break;
				}
			}
		}
		return iret;
	}
	public void SaveGetAchiev(int No,int ivalue){
		PlayerPrefs.SetInt("Hcoky_Achiev_"+No,ivalue);
	}
	
	// Use this for initialization
	void Start () {
		// The value is read before it is written, so GameFirst is 0 only on the first launch and 1
		// afterwards.
		GameFirst = PlayerPrefs.GetInt("HockeyFirst",0);
		PlayerPrefs.SetInt("HockeyFirst",1);
		
		sound = PlayerPrefs.GetInt("GlowHockeyData_Sound",1);
		irate = PlayerPrefs.GetInt("GlowHockeyData_Rate",-1);
		irealrate = PlayerPrefs.GetInt("GlowHockeyData_RealRate",0);
		
		
		for(int i = 0; i<13; i++) {
			int state = PlayerPrefs.GetInt("GlowShootLevel1_"+i,1);	
			Level1List.Add(state);
		}
		
		for(int i = 0; i<13; i++) {
			int state = PlayerPrefs.GetInt("GlowShootLevel2_"+i,1);	
			Level2List.Add(state);
		}
		
		for(int i = 0; i<13; i++) {
			int state = PlayerPrefs.GetInt("GlowShootLevel3_"+i,1);	
			Level3List.Add(state);
		}
		
		for(int i=0;i<15;i++){
			AchivArray[i] = PlayerPrefs.GetInt("Hcoky_Achiev_"+i,0);
		}
		
		// Keeps this object, its sound children and its other components, such as the PlayMy that
		// GuiScript fetches from it, across scene loads.
		DontDestroyOnLoad(this);

	}
	
	// Update is called once per frame
	void Update () {
		
		// Walks the children from last to first and destroys the first finished non-looping one,
		// so at most one is removed per frame; every child must carry an AudioSource.
		int iCount = transform.GetChildCount();
		for(int i=iCount-1;i>=0;i--){
			GameObject gor = transform.GetChild(i).gameObject;
			AudioSource aud = (AudioSource) gor.GetComponent(typeof(AudioSource));
			if(!(aud.isPlaying)&&(!aud.loop)){
				DestroyObject(gor);
				break;
			}
		}
		
		
	}
	
	public void SaveSound(int tsound){
		PlayerPrefs.SetInt("GlowHockeyData_Sound",tsound);
	}
	public GameObject FindObByName(string name){
		foreach(AudioData ad in AudioList){
			if(ad.AudioName == name){
				return ad.go;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Type 1 plays only when sound is 1, and any other type only when music is 1. Type 2 reuses a
	/// child with the same clip name, keeping the lowest-index match, and otherwise the prefab is
	/// cloned. The source is moved to the Main Camera's pose and parented here so that Update can
	/// clean it up.
	/// </summary>
	public void PlaySource(string audioname,bool loop = false,int type = 1){
		
		bool abplay = false;
		if(type == 1){
			if(sound == 1){
				abplay = true;	
			}
		}else{
			if(music == 1){
				abplay = true;	
			}
		}
		if(abplay){
			GameObject so = FindObByName(audioname);
			if(so == null){
				return;	
			}
			
			GameObject tr = null;
			if(type == 2){
				int iCount = transform.GetChildCount();
				for(int i=iCount-1;i>=0;i--){
					GameObject gor = transform.GetChild(i).gameObject;
					AudioSource aud = (AudioSource) gor.GetComponent(typeof(AudioSource));
					if(aud.clip.name == audioname){
						tr = gor;	
					}
				}				
			}
			
			if(tr == null){	
				tr = Instantiate(so) as GameObject;	
			}

			AudioSource ad = (AudioSource) tr.GetComponent(typeof(AudioSource));
			ad.loop = loop;
			ad.Play();
			
			GameObject camob = GameObject.Find("Main Camera");
			if(camob != null){
				tr.transform.position = new Vector3(camob.transform.position.x,camob.transform.position.y,camob.transform.position.z);
				tr.transform.rotation = new Quaternion(camob.transform.rotation.x,camob.transform.rotation.y,camob.transform.rotation.z,camob.transform.rotation.w);
			}
			
			tr.transform.parent = this.gameObject.transform;
		}
	}
	
	public bool isPlaying(string audioname){
		int iCount = transform.GetChildCount();
		for(int i=iCount-1;i>=0;i--){
			GameObject gor = transform.GetChild(i).gameObject;
			AudioSource aud = (AudioSource) gor.GetComponent(typeof(AudioSource));
			if(aud.clip.name == audioname){
				return aud.isPlaying;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Stops every playing match, but after stopping a looping one it destroys that child and ends
	/// the scan. Stopped non-looping children are left for Update to remove.
	/// </summary>
	public void StopPlay(string audioname){
		int iCount = transform.GetChildCount();
		for(int i=iCount-1;i>=0;i--){
			GameObject gor = transform.GetChild(i).gameObject;
			AudioSource aud = (AudioSource) gor.GetComponent(typeof(AudioSource));
			if((aud.isPlaying)&&(aud.clip.name == audioname)){
				aud.Stop();
				if(aud.loop){
					DestroyObject(gor);
					break;
				}
			}
		}	
	}
	
	public void PausePlay(string audioname){
		int iCount = transform.GetChildCount();
		for(int i=iCount-1;i>=0;i--){
			GameObject gor = transform.GetChild(i).gameObject;
			AudioSource aud = (AudioSource) gor.GetComponent(typeof(AudioSource));
			if((aud.isPlaying)&&(aud.clip.name == audioname)){
				aud.Pause();
			}
		}
	}
		
	
}
