using UnityEngine;

public class FPSonBuild : MonoBehaviour {
 
    public float updateInterval = 0.5F;
    private float accum   = 0; // FPS accumulated over the interval
    private int   frames  = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval
    
    // Use this for initialization
    void Start()
    {
        // Without a GUIText there is nothing to draw on, so the script disables itself.
        if( !guiText )
        {
            print("FramesPerSecond needs a GUIText component!");
            enabled = false;
            return;
        }
        timeleft = updateInterval;
    }
    
    // Update is called once per frame
    void Update()
    {
        timeleft -= Time.deltaTime;
        // The time scale divided by frame time gives each frame's rate, so a slowed game reads
        // lower; the display shows the mean over the interval.
        accum += Time.timeScale/Time.deltaTime;
        ++frames;
		guiText.material.color = Color.black;
        // Interval ended - update GUI text and start new interval
        if( timeleft <= 0.0 )
        {
            // display two fractional digits (f2 format)
            guiText.text = ""+(accum/frames).ToString("f2");
            // Each interval starts over from zero, so a reading reflects only the last half second
            // by default.
            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }
    }

	//skrypt do wyswietlania FPS
}
