/*
 * Plays the popup panel's entry effects: StartGetItemItween fires one particle from the claim
 * effect and grows the claim button to full size, while StartNextItemItween slides the
 * next-achievement object into place.
 */
using UnityEngine;

//下部ポップアップ演出
//ポップアップパネル内スクリプト

public class AchSceneItem : MonoBehaviour {
		
		void Start ()
		{
		}

		void Update ()
		{
		}

		public void StartGetItemItween ()
		{
				// The panel needs a GetAchive child holding p_claim and GetAchBut.
				GameObject GetItemObj = transform.FindChild ("GetAchive").gameObject;
				GameObject ClaimObj = GetItemObj.transform.FindChild ("p_claim").gameObject;
				ParticleSystem ClaimObjParticle = (ParticleSystem)ClaimObj.GetComponent (typeof(ParticleSystem));
				ClaimObjParticle.Emit (1);
		
				GameObject ButObj = GetItemObj.transform.FindChild ("GetAchBut").gameObject;
				// Grows only if the button starts below scale one.
				iTween.ScaleTo (ButObj, iTween.Hash (
			"scale", new Vector3 (1f, 1f, 1f),
						"time", 0.8f,
						"easetype", iTween.EaseType.easeOutExpo,
						"delay", 0));
		}

		public void StartNextItemItween ()
		{
				GameObject NextItemObj = transform.FindChild ("NextAchive").gameObject;
				// Jumps to world x -3, then eases back over one second.
				iTween.MoveFrom (NextItemObj, iTween.Hash (
			"position", new Vector3 (-3f, NextItemObj.transform.position.y, NextItemObj.transform.position.z),
						"time", 1f,
						"easetype", iTween.EaseType.easeOutExpo,
						"delay", 0));
		}
}
