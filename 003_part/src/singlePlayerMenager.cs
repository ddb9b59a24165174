/*
 * Runs the single-player match each frame. It copies the scores into the text scripts and turns
 * the Sphere's goal flags into points. It spawns the Player and AI prefabs when the menu starts a
 * game, and destroys them and resets the scores when the game ends.
 */
using UnityEngine;

public class singlePlayerMenager : MonoBehaviour 
{
	public GameObject PlayerPrefab ;
	public GameObject AIPrefab ;
	public int pointAI;
	public int pointPlayer;
	
	void Start () 
	{
		
	}
	
	void Update () 
	{
		Application.targetFrameRate = 60;
		GameObject menuA = GameObject.Find("Menu");
		GameObject textPlayerG = GameObject.Find("PlayerText");
		GameObject textAiG = GameObject.Find("AiText");
		GameObject PlayerG = GameObject.Find("Player(Clone)");
		GameObject AiG = GameObject.Find("AI(Clone)");
		GameObject SphereG = GameObject.Find("Sphere");
		
		
		AiText textAi = (AiText)textAiG.GetComponent(typeof(AiText));
		PlayerText textPlayer = (PlayerText)textPlayerG.GetComponent(typeof(PlayerText));
		menu  menuMenager = (menu)menuA.GetComponent(typeof(menu));
		maxRigidBodyVelocity  sphereGoal = (maxRigidBodyVelocity)SphereG.GetComponent(typeof(maxRigidBodyVelocity));
		
		textPlayer.point =pointPlayer;
		textAi.point =pointAI;
		
		// Each flag is cleared right after counting, so one goal scores once; the text values set
		// above show the new score one frame later.
		if(sphereGoal.AiP)
		{
			pointAI++;
			sphereGoal.AiP=false;
		}
		if(sphereGoal.PlayerP)
		{
			pointPlayer++;
			sphereGoal.PlayerP=false;
		}
		
		bool inst=false;
		
		// The check for an existing Player(Clone) stops a second spawn on later frames.
		if(menuMenager.singlePlayer && PlayerG == null) 
		{
			inst=true;
		}
		
		if(!menuMenager.singlePlayer && PlayerG != null)
		{
			Screen.showCursor = true;
			pointPlayer=0;
			pointAI=0;
			Destroy(PlayerG);
			Destroy(AiG);
		}

		if(inst==true) 
		{
			Instantiate(PlayerPrefab,new Vector3(1.20173f  ,-0.6184071f, 0.3f),Quaternion.identity);
			Instantiate(AIPrefab,new Vector3(1.20173f ,-0.6184071f, 4.72928f),Quaternion.identity);
			inst = false;
		}
	}
}
