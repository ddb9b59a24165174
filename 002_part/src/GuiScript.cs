/*
 * Draws the pause, game-over and rate-prompt panels with Unity's immediate-mode GUI, switching
 * between them through the state field and bDisplayRate. ToPause and ToOver show an ad and set the
 * state, and OnGUI then draws the matching panel on each GUI pass. The panel buttons resume,
 * replay or load the StartG scene. Start must run first, because ToPause, ToOver and the buttons
 * use the ManData found on the object tagged "data", and that object must also hold a PlayMy.
 */
using UnityEngine;

public class GuiScript : MonoBehaviour {

	public Texture   PausePic;
	public Texture   WinPic;
	public Texture   LostPic;
	public Texture   TiePic;
	public Texture   RatePic;
	public GUIStyle  ResumeStyle;
	public GUIStyle  MenuStype;
	public GUIStyle  ReplayStyle;
	public GUIStyle  RateY;
	public GUIStyle  RateN;
	
	//menu state: 0 normal, 1 pause, 2 gameover
	private int state = 0;
		
	private ManData MD;
	
	private bool bDisplayRate = false;
	// Use this for initialization
	void Start ()
	{
		GameObject DataOb = GameObject.FindGameObjectWithTag("data");
		MD = (ManData)DataOb.GetComponent(typeof(ManData));
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	public void ToPause(){
		PlayMy py =(PlayMy) MD.gameObject.GetComponent(typeof(PlayMy));
		py.PlayAd(3);
		state = 1;
	}
	
	public void ToOver(){
		PlayMy py =(PlayMy) MD.gameObject.GetComponent(typeof(PlayMy));
		py.PlayAd(2);
		state = 2;
	}
	
	void OnGUI(){					
		//			btn x * 278 y*101
		float fscale = Screen.height/(float)854;
		if(state == 1){
			float fitemp = 360;
			GUI.DrawTexture(new Rect(Screen.width/2 - 151.5f*fscale, fitemp*fscale,303*fscale,108*fscale),PausePic);		
			
			if(GUI.Button(new Rect(Screen.width/2-139*fscale,(fitemp + 108+20)*fscale,278*fscale,101*fscale),string.Empty,MenuStype)){
				MD.PlaySource("buttons",false);
				Application.LoadLevel("StartG");
			}
			if(GUI.Button(new Rect(Screen.width/2-139*fscale,(fitemp + 108+20+103+20)*fscale,278*fscale,101*fscale),string.Empty,ResumeStyle)){
				MD.PlaySource("buttons",false);
				
				CreateGame CG = (CreateGame) GameObject.Find("Main Camera").GetComponent(typeof(CreateGame));
				PlayMy py =(PlayMy) MD.gameObject.GetComponent(typeof(PlayMy));
				py.PlayAd(1);
				state = 0;
				CG.ResumeGame();
			}

		}else if (state == 2){
			if(!bDisplayRate){
				float fitemp = 280;
				CreateGame CG = (CreateGame) GameObject.Find("Main Camera").GetComponent(typeof(CreateGame));
				
				// More AI goals than player goals shows LostPic, fewer shows WinPic, and equal
				// shows TiePic.
				if(CG.AiNum > CG.PlayNum){
					GUI.DrawTexture(new Rect(Screen.width/2 - 275*fscale, fitemp*fscale,550*fscale,189*fscale),LostPic);		
					
				}else if (CG.AiNum < CG.PlayNum){
					GUI.DrawTexture(new Rect(Screen.width/2 - 275*fscale, fitemp*fscale,550*fscale,189*fscale),WinPic);		
			
				}else{
					GUI.DrawTexture(new Rect(Screen.width/2 - 275*fscale,fitemp*fscale,550*fscale,189*fscale),TiePic);
				}
				
				if(GUI.Button(new Rect(Screen.width/2-139*fscale,(fitemp + 189+20)*fscale,278*fscale,101*fscale),string.Empty,ReplayStyle)){
					MD.PlaySource("buttons",false);
					// AddRate returns true on every fifth tap while the game is unrated; the rate
					// panel then replaces this one and the replay is skipped. State stays 2, so
					// this panel comes back once the rate panel closes, and the next tap goes
					// through because the counter has moved on.
					bDisplayRate = MD.AddRate();
					if(!bDisplayRate){
						state = 0;
						CG.ReplayGame();
						PlayMy py =(PlayMy) MD.gameObject.GetComponent(typeof(PlayMy));				
						py.PlayAd(1);
					}
				}
				if(GUI.Button(new Rect(Screen.width/2-139*fscale,(fitemp + 189+20+101+20)*fscale,278*fscale,101*fscale),string.Empty,MenuStype)){
					MD.PlaySource("buttons",false);
					bDisplayRate = MD.AddRate();
					if(!bDisplayRate){
						Application.LoadLevel("StartG");
					}		
				}
			}else{
				float fitemp = 300;
				GUI.DrawTexture(new Rect((Screen.width - 456*fscale)/2,fitemp*fscale,456*fscale,319*fscale), RatePic);
						
				if(GUI.Button(new Rect((Screen.width - 456*fscale)/2,fitemp*fscale + 319*fscale + 5*fscale,228*fscale,76*fscale),string.Empty,RateY)){
					MD.PlaySource("buttons",false);
					
					gamead ga = (gamead)GameObject.Find("Main Camera").GetComponent(typeof(gamead));
					// Storing a nonzero value makes AddRate return false from now on, so the
					// prompt stops appearing.
					MD.saverate(1);					
					ga.CallRate(100);
					bDisplayRate = false;
				}
				
				if(GUI.Button(new Rect((Screen.width - 456*fscale)/2 + 456*fscale - 228*fscale,fitemp*fscale + 319*fscale + 5*fscale,228*fscale,76*fscale),string.Empty,RateN)){
					MD.PlaySource("buttons",false);
					
					bDisplayRate = false;
				}
			}

		}
	}
}
