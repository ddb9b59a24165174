using UnityEngine;

public class AiText : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The label is blank outside single-player mode and shows the AI score inside it, looked
		// up again every frame.
		GameObject menuA = GameObject.Find("Menu");
        menu menuMenager = (menu)menuA.GetComponent(typeof(menu));
		
		guiText.material.color = Color.red;
		if(!menuMenager.singlePlayer)
			guiText.text = "";
		if(menuMenager.singlePlayer)
			guiText.text = "Ai" + "  " + point;
	}
	public int point;
    
}
