/*
 * Pulses the object's alpha endlessly. DisplayOver fades it to 1 and on completion calls
 * DispearOver, which fades it to 0 and calls DisplayOver again. Each leg takes 1 second after a
 * 0.2 second delay.
 */
using UnityEngine;

public class GlowLogo : MonoBehaviour {

	// Use this for initialization
	void Start () {
		DisplayOver();
	}

	void DispearOver()
	{
		iTween.FadeTo(gameObject,iTween.Hash("alpha",0.0f,
		                               "time",1.0f,"easetype",iTween.EaseType.linear,"delay",0.2f,
		                               "oncompletetarget",gameObject,
		                               "oncomplete","DisplayOver"));
	}

	void DisplayOver()
	{
		iTween.FadeTo(gameObject,iTween.Hash("alpha",1.0f,
		                                     "time",1.0f,"easetype",iTween.EaseType.linear,"delay",0.2f,
		                                     "oncompletetarget",gameObject,
		                                     "oncomplete","DispearOver"));
	}

	// Update is called once per frame
	void Update () {
	
	}
}
