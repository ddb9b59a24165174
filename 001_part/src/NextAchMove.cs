/*
 * On enable the object slides in from x -20 over 1.2 seconds; on disable its tween stops and its
 * local x resets to 113.2143.
 */
using UnityEngine;

public class NextAchMove : MonoBehaviour
{
    private void Start()
    {

    }

    private void Update()
    {

    }

    void OnEnable()
    {
        iTween.MoveFrom(this.gameObject, iTween.Hash("position", new Vector3(-20f, this.gameObject.transform.position.y, this.gameObject.transform.position.z), "time", 1.2f, "easetype", iTween.EaseType.easeOutExpo, "delay", 0));
    }

    void OnDisable()
    {
        iTween.Stop(this.gameObject);
        this.transform.localPosition = new Vector3(113.2143f, this.transform.localPosition.y, this.transform.localPosition.z);
    }
}
