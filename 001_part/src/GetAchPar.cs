/*
 * Each time the object is enabled, after 0.1 seconds the child "GetAchBut" shrinks from scale 5 to
 * 0.875 over 0.8 seconds and the child "p_claim" emits one particle. Disabling stops the button's
 * tween.
 */
using UnityEngine;

public class GetAchPar : MonoBehaviour {
	bool buse=false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnEnable()
	{
		Invoke("StarDong",0.1f);
	}
	

	void StarDong()
	{
		GameObject go=this.transform.FindChild("GetAchBut").gameObject;
		Vector3 os=new Vector3(0.875f,0.875f,0.875f);

		go.transform.localScale=new Vector3(5.0f,5.0f,5.0f);
		iTween.ScaleTo(go,iTween.Hash("scale",os,
		                                        "time",0.8f,"easetype",iTween.EaseType.easeOutExpo,
		                                        "delay",0));
		GameObject particle=this.transform.FindChild("p_claim").gameObject;
		ParticleSystem ps=(ParticleSystem)particle.GetComponent(typeof(ParticleSystem));
		// Stopping first halts continuous emission, so only the single emitted particle shows.
		ps.Stop();
		ps.Emit(1);
	}

	void OnDisable()
	{
		GameObject go=this.transform.FindChild("GetAchBut").gameObject;
		iTween.Stop(go);
	}
}
