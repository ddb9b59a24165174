/*
 * Draws an IMGUI menu whose state lives in two flags: the Single Player button, a difficulty panel
 * that stores easy, medium or hard in PlayerPrefs under "difficult", and an exit button while a
 * single-player game runs. Other scripts poll singlePlayer to show scores and to spawn or remove
 * the paddles.
 */
using UnityEngine;

public class menu : MonoBehaviour {



    // Use this for initialization
    
   void Start () 
   {
	  // All sizes scale with Screen.width; e.g. at 1280 pixels wide a button is 384 wide and 128
	  // high.
	  btnX=Screen.width*0.1f;//pozyzja x buyutnow
	  btnY=Screen.width*0.1f;//pozyzja y 
		btnH=Screen.width*0.1f;//wysokosc buyutnow
		btnW=Screen.width*0.3f;//szerokoisc buyutnow
   }
    public string stringToEdit="Player Name";
    public bool selectLevelDIfficult=false;
    public string gameName="";
    public float btnX;
    public float btnY;
    public float btnH;
    public float btnW;
    public bool refreshing;
    public GameObject ClientPrefab;
    public GameObject ServerPrefab;
    public bool singlePlayer=false;
    public bool start=false;

    void Update () 
    {
       
    }
    void OnGUI()
    {
        
        if(selectLevelDIfficult)
        {
            // Three buttons stacked around the vertical centre, one btnH apart; any choice closes
            // the panel and starts the game.
            if(GUI.Button(new Rect(Screen.width/2-(btnW/2),(Screen.height/2)-(btnH),btnW,btnH),"easy" ))
            {
                PlayerPrefs.SetString("difficult","easy");
                
                selectLevelDIfficult=false;
                singlePlayer=true;
            }
            if(GUI.Button(new Rect(Screen.width/2-(btnW/2),(Screen.height/2),btnW,btnH),"medium" ))
            {
                PlayerPrefs.SetString("difficult","medium");
                selectLevelDIfficult=false;
                singlePlayer=true;
            }
            if(GUI.Button(new Rect(Screen.width/2-(btnW/2),(Screen.height/2)+(btnH),btnW,btnH),"hard" ))
            {
                PlayerPrefs.SetString("difficult","hard");
                selectLevelDIfficult=false;
                singlePlayer=true;
            }
        }
       
            if(singlePlayer && GUI.Button(new Rect(50,50,120,80),"exit game" ))
                singlePlayer=false;
            
       
        // Shown only when no game runs and the difficulty panel is closed, in the slot of the hard
        // button.
        if(!singlePlayer && !selectLevelDIfficult && GUI.Button(new Rect(Screen.width/2-(btnW/2),(Screen.height/2)+(btnH),btnW,btnH),"Single Player" ))
                    selectLevelDIfficult=true;
            
        
    }
}
