/*
 * Escape goes back one screen: from "puck" to "StartG", and from "LevSel" to "StartG" when
 * ManData.GameMode is 3, otherwise to "puck".
 */
using UnityEngine;

public class BackRet : MonoBehaviour {
	ManData MD;

	// Use this for initialization
	void Start () {
		GameObject gd=GameObject.FindGameObjectWithTag("data");
		MD=gd.GetComponent(typeof(ManData)) as ManData;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Application.loadedLevelName=="puck")Application.LoadLevel("StartG");
			else  if(Application.loadedLevelName=="LevSel")
			{
				if(MD.GameMode==3)Application.LoadLevel("StartG");
				else  Application.LoadLevel("puck");
			}
		}
	}
}
