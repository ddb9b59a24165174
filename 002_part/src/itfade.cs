using UnityEngine;

public class itfade : MonoBehaviour {

	/// <summary>
	/// Flashes the glow: it shows at full alpha at once, then fades out over half a second.
	/// </summary>
	public void StartGlow()
	{
		renderer.materials[0].color=new Color(renderer.materials[0].color.r,
			renderer.materials[0].color.g,
			renderer.materials[0].color.b,
			1.0f);
		iTween.FadeTo(gameObject,iTween.Hash("alpha",0.0f,
			"time",0.5f,"easetype",iTween.EaseType.easeOutExpo,"delay",0.0f));
	}
}
