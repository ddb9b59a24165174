using UnityEngine;

public class PlayerText : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// The player score label works like the AI label, and is blank unless single-player is on.
		GameObject menuA = GameObject.Find("Menu");
        menu menuMenager = (menu)menuA.GetComponent(typeof(menu));
		
		guiText.material.color = Color.red;
		if(!menuMenager.singlePlayer)
			guiText.text = "";
		if(menuMenager.singlePlayer)
			guiText.text = "Player" + "  " + point;
	
	}
	public int point;
    //skrypt do wyswietlania punktow gracza
}
