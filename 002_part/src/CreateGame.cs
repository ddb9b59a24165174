/*
 * Runs one match against the computer: a three-step countdown, live play with one or two balls,
 * scoring when a ball drops into a hole, and an end screen that also shows achievement progress.
 * GameState controls the flow: -1 while Update runs the countdown, 0 during play, 1 while paused
 * or while a goal banner plays, and 3 once the match is decided. IntoHole updates the scores, then
 * either starts the banner chain FadeDisplay, DisplayOut, DisplayOver, ReStartGame, StartTime, or
 * calls GameOVer or TimeGameOver, which freeze the balls and call DelayGameOver one second later.
 * In game mode 2, Update also runs a 60-second clock and ends the match when it reaches zero.
 * Pause and resume save and restore ball velocities through shared fields, and bPause tells the
 * countdown which of those paths to take.
 */
using UnityEngine;

public class CreateGame : MonoBehaviour
{
     /// <summary>
     /// Update reads this every frame. Below 0 it steps the countdown, at exactly 0 it runs the
     /// match clock, and at any other value it does neither, which is how pause, goal banners and
     /// the end screen stop time.
     /// </summary>
     public int GameState = -1;

     /// <summary>
     /// Goals needed to end a match. IntoHole checks it against both PlayNum and AiNum, and in mode
     /// 1 DelayGameOver counts PlayNum reaching it as the win.
     /// </summary>
     private int MaxGoal = 5;
	 /// <summary>
	 /// Seconds left in mode 2. Update subtracts the elapsed fixedTime from it on each frame of
	 /// play, and Start and ReplayGame reset it to 60.
	 /// </summary>
	 private float playtime = 60.0f;
     public GameObject AiObj;
     public GameObject PlayerObj;
     public GameObject GoalObj;
     public GameObject BackObj;
     public GameObject ParObj;

     private exSprite Num1exs;
     private exSprite Num2exs;

     /// <summary>
     /// Holder for spawned particle objects. CreatePar counts its children to cap them at five.
     /// </summary>
     private GameObject ParentObj;

     /// <summary>
     /// AiNum drives the Num1 sprite and PlayNum drives the Num2 sprite, and both are reset to 0 in
     /// Start and ReplayGame.
     /// </summary>
     public int AiNum;
     public int PlayNum;

     /// <summary>
     /// Sphere1 motion captured when play freezes. It is written back only at the end of a resume
     /// countdown, that is, only while bPause is set.
     /// </summary>
     private Vector3 saveVelocity;
     private Vector3 saveAngularVelocity;

     /// <summary>
     /// The same saved motion for Sphere2 in the two-ball game.
     /// </summary>
     private Vector3 saveVelocity2;
     private Vector3 saveAngularVelocity2;

     private ManData MD;

     private GameObject TimeObj;
     /// <summary>
     /// fixedTime of the last countdown step. Update takes the next step once 0.5 s of fixedTime
     /// has passed since it.
     /// </summary>
     private float BeginTime;
     /// <summary>
     /// Countdown steps left. StartTime sets 3 and Update decrements it, so s_countdown2 and
     /// s_countdown1 follow s_countdown3, and play starts at 0, about 1.5 s after StartTime.
     /// </summary>
     private int TimeCount;
     /// <summary>
     /// Set by ResumeGame and cleared when its countdown ends. While it is set, StartTime does not
     /// reactivate two-ball spheres, and Update restores the saved velocities instead of only
     /// releasing the balls.
     /// </summary>
     private bool bPause;


     /// <summary>
     /// Glows for the four left border sections, chosen by BorderGlow from the z of a hit. The R
     /// fields below are the right side.
     /// </summary>
     private itfade LUFade;
     private itfade LTFade;
     private itfade LBFade;
     private itfade LLFade;

     private itfade RUFade;
     private itfade RTFade;
     private itfade RBFade;
     private itfade RLFade;

     public GameObject Sphere1;
     public GameObject Sphere2;
     /// <summary>
     /// Last scorer for each ball in the two-ball game: 2 after a player goal and 1 after a
     /// computer goal. When a round resets, each ball goes to its TwoAi position after 2 and its
     /// TwoPlayer position after 1. Both balls have been holed by then, so both values are current.
     /// </summary>
     public int HoleType1;
     public int HoleType2;

     /// <summary>
     /// Serve points. Start and ReplayGame use the player positions, while IntoHole uses the Ai
     /// positions after a player goal and the player positions after a computer goal.
     /// </summary>
     public Transform SinglePlayerPos;
     public Transform TwoPlayerPos1;
     public Transform TwoPlayerPos2;

     public Transform SingleAiPos;
     public Transform TwoAiPos1;
     public Transform TwoAiPos2;
     
     /// <summary>
     /// Two digits of the mode 2 clock above 10 seconds. The RedTimeNum pair replaces them from 10
     /// down, and SetTimeDisplay shows one pair while hiding the other.
     /// </summary>
     public GameObject TimeNum1;
     public GameObject TimeNum2;

     public GameObject RedTimeNum1;
	 public GameObject RedTimeNum2;

     // variables for achievement
     public GameObject AchieveObj;

     /// <summary>
     /// fixedTime of the last clock update. It is reset when each countdown ends, so paused time,
     /// banners and countdowns are never taken off playtime.
     /// </summary>
     private float playstart;
     private int ModeAchindex = -1;
     /// <summary>
     /// The last red-clock value that played the alarm, so the sound plays once per displayed
     /// second rather than every frame.
     /// </summary>
     int lasttimme;

     public void Awake()
     {
     }

     /// <summary>
     /// Sets the active flag on obj and on every descendant, depth first with children before the
     /// parent. Each child's own flag is written, so the whole tree ends in one state even if some
     /// children had been switched on their own.
     /// </summary>
     public void ActiveObjectWithParent(GameObject obj, bool bActive)
     {
          for(int i=0; i< obj.transform.childCount; i++)
          {
               ActiveObjectWithParent(obj.transform.GetChild(i).gameObject, bActive);
          }

          obj.active = bActive;

     }

	 /// <summary>
	 /// Shows timecount as two atlas digits: above 10 it uses nums2_ sprites on TimeNum1/2, and at
	 /// 10 or below it uses nums3_ sprites on RedTimeNum1/2 plus an alarm. The two-character
	 /// slicing needs a value from 0 to 99, and the callers pass 60 down to 0.
	 /// </summary>
	 void SetTimeDisplay(int timecount)
	 {
		string strnum;
		// The strict comparison sends 10 itself to the red branch.
		if( timecount > 10 )
		{
			// The active checks skip flags that already match, since this runs on every frame of
			// play.
			if(RedTimeNum1.active)
				RedTimeNum1.active = false;

			if(RedTimeNum2.active)
				RedTimeNum2.active = false;

			if(!TimeNum1.active)
				TimeNum1.active = true;

			if(!TimeNum2.active)
				TimeNum2.active = true;
			
			// D2 zero-pads the value. For example, 45 gives "45" and the sprites nums2_4 and
			// nums2_5.
			strnum = string.Format("{00:D2}",timecount);

			exSprite exs =  (exSprite)TimeNum1.GetComponent(typeof(exSprite));
			exs.SetSprite (exs.atlas, exs.atlas.GetIndexByName("nums2_"+strnum.Substring(0,1)), false);

			exs =  (exSprite)TimeNum2.GetComponent(typeof(exSprite));
			exs.SetSprite (exs.atlas, exs.atlas.GetIndexByName("nums2_"+strnum.Substring(1,1)), false);

		}
		else
		{


			// As the clock falls 10, 9, 8 and so on, each new value differs from lasttimme, so the
			// alarm sounds once per value, starting when the red digits first appear.
			if( lasttimme != timecount )
			{
				MD.PlaySource("alarm", false,1);
				lasttimme = timecount;
			}
			
			if(!RedTimeNum1.active)
				RedTimeNum1.active = true;
			
			if(!RedTimeNum2.active)
				RedTimeNum2.active = true;
			
			if(TimeNum1.active)
				TimeNum1.active = false;
			
			if(TimeNum2.active)
				TimeNum2.active = false;
			
			// For example, 7 becomes "07", which selects nums3_0 and nums3_7.
			strnum = string.Format("{00:D2}",timecount);

			exSprite exs =  (exSprite)RedTimeNum1.GetComponent(typeof(exSprite));
			exs.SetSprite (exs.atlas, exs.atlas.GetIndexByName("nums3_"+strnum.Substring(0,1)), false);
			
			exs =  (exSprite)RedTimeNum2.GetComponent(typeof(exSprite));
			exs.SetSprite (exs.atlas, exs.atlas.GetIndexByName("nums3_"+strnum.Substring(1,1)), false);
		}
	 }

    
     // Use this for initialization
     void Start()
     {
		 // The achievement panel stays hidden until DelayGameOver fills it.
		 ActiveObjectWithParent(AchieveObj, false);
		 

          bPause = false;
          // MD comes from the object tagged data and must be found before the mode and ball-count
          // checks below.
          GameObject findobj = GameObject.FindGameObjectWithTag("data");
          MD = (ManData)findobj.GetComponent(typeof(ManData));
          GameState = -1;

          // Only mode 2 has a clock, so other modes hide its digits.
          if(MD.GameMode == 2)
          {
               playtime = 60.0f;
               SetTimeDisplay((int)playtime);
               
          }
          else
          {
               TimeNum1.active = false;
               TimeNum2.active =false;
          }

          // GameObject.Find returns only active objects, so these must be active when the scene
          // loads. They are stored and hidden here so that later code can show them again by
          // reference.
          TimeObj = GameObject.Find("NumTime");
          TimeObj.active = false;

          GoalObj = GameObject.Find("GameResult");
          GoalObj.active = false;

          BackObj = GameObject.Find("Back");
          BackObj.active = false;

          ParentObj = GameObject.Find("Par");

          AiNum = 0;
          PlayNum = 0;

          // Both scoreboard sprites start at nums1_0.
          Num1exs = (exSprite)GameObject.Find("Num1").GetComponent(typeof(exSprite));
          Num1exs.SetSprite (Num1exs.atlas, Num1exs.atlas.GetIndexByName("nums1_"+AiNum), false);

          Num2exs = (exSprite)GameObject.Find("Num2").GetComponent(typeof(exSprite));
          Num2exs.SetSprite (Num2exs.atlas, Num1exs.atlas.GetIndexByName("nums1_"+PlayNum), false);
          
          // Eight border glows, looked up by name and used only by BorderGlow.
          LUFade = (itfade)GameObject.Find("BorderLU1Glow").GetComponent(typeof(itfade));
          LTFade = (itfade)GameObject.Find("BorderLT1Glow").GetComponent(typeof(itfade));
          LBFade = (itfade)GameObject.Find("BorderLB1Glow").GetComponent(typeof(itfade));
          LLFade = (itfade)GameObject.Find("BorderLL1Glow").GetComponent(typeof(itfade));

          RUFade = (itfade)GameObject.Find("BorderRU1Glow").GetComponent(typeof(itfade));
          RTFade = (itfade)GameObject.Find("BorderRT1Glow").GetComponent(typeof(itfade));
          RBFade = (itfade)GameObject.Find("BorderRB1Glow").GetComponent(typeof(itfade));
          RLFade = (itfade)GameObject.Find("BorderRL1Glow").GetComponent(typeof(itfade));

          // The prefab fields are replaced by the spawned instances, so later code moves the
          // objects in the scene. AddAiGoal, AddPlayGoal and IntoHole reset them to these same
          // coordinates.
          PlayerObj = (GameObject)Instantiate(PlayerObj, new Vector3(1.20173f, -0.6114149f, 0.06867553f), Quaternion.identity);
          AiObj = (GameObject)Instantiate(AiObj, new Vector3(1.20173f, -0.6114149f, 4.753047f), Quaternion.identity);

          // Goalcount is the ball count: 1 uses Sphere1 alone, and 2 places both balls at their
          // player serve points. Any other value leaves the spheres where the scene put them.
          if(MD.Goalcount == 1)
          {
               Sphere1.transform.position = new Vector3(SinglePlayerPos.position.x, SinglePlayerPos.position.y, SinglePlayerPos.position.z);
               
               // main ball off
               ActiveObjectWithParent(Sphere2, false);
          }
          else if(MD.Goalcount == 2)
          {
               Sphere1.transform.position = new Vector3(TwoPlayerPos1.position.x, TwoPlayerPos1.position.y, TwoPlayerPos1.position.z);
               Sphere2.transform.position = new Vector3(TwoPlayerPos2.position.x, TwoPlayerPos2.position.y, TwoPlayerPos2.position.z);
          }

	  // SetTimeDisplay has not run in modes other than 2, so the red digits are hidden here for
	  // those modes too.
	  if(RedTimeNum1.active)
	  	RedTimeNum1.active = false;

	  if(RedTimeNum2.active)
	  	RedTimeNum2.active = false;

          // start first
          StartTime();


     }
    
     // Update is called once per frame
     void Update()
     {
		// On Android the back key pauses only during live play and then switches the GUI to its
		// pause state. The button sound plays on every press.
		if(Application.platform == RuntimePlatform.Android ) {
			if (Input.GetKeyDown (KeyCode.Escape)) {
				MD.PlaySource("buttons", false,1);
				if (GameState == 0) {
					PauseGame ();
					GuiScript gui = (GuiScript)GameObject.Find ("GUI").GetComponent (typeof(GuiScript));
					gui.ToPause ();
				}
			}
		}


          // Countdown phase. It uses Time.fixedTime, so the steps follow scaled game time.
          if(GameState < 0)
          {
               // At most one step happens per frame. BeginTime is moved to the current time rather
               // than advanced by 0.5, so a long frame does not catch up on missed steps.
               if(Time.fixedTime - BeginTime >= 0.5)
               {
                    BeginTime = Time.fixedTime;
                    
                    TimeCount--;
                    if(TimeCount > 0)
                    {
                         exSprite exs =  (exSprite)TimeObj.GetComponent(typeof(exSprite));
                         exs.SetSprite (exs.atlas, exs.atlas.GetIndexByName("s_countdown"+TimeCount), false);
                    }
                    else
                    {
                         
                         // The countdown is finished: play starts, and playstart is stamped so the
                         // clock measures only from here.
                         TimeObj.active = false;
                         GameState = 0;
						playstart = Time.fixedTime;
                         // Clears axis input so that input held during the countdown does not
                         // carry into the first frame of play.
                         Input.ResetInputAxes();

                         // After a resume, the saved velocities are written back so the balls
                         // carry on as they were when paused. In the one-ball game Sphere1 is
                         // restored without an active check, matching PauseGame, which saved it
                         // without one.
                         if(bPause)
                         {
                              bPause = false;
                              if(MD.Goalcount == 1)
                              {
                                   Rigidbody rigsphere = (Rigidbody)Sphere1.GetComponent(typeof(Rigidbody));
                                   rigsphere.isKinematic = false;
                                   rigsphere.velocity = saveVelocity;
                                   rigsphere.angularVelocity = saveAngularVelocity;
                                   rigsphere.WakeUp ();
                                   
                              }
                              else if(MD.Goalcount == 2)
                              {
                                   // PauseGame saved only the balls still in play, so only those
                                   // are restored.
                                   if(Sphere1.active)
                                   {
                                        Rigidbody rigsphere = (Rigidbody)Sphere1.GetComponent(typeof(Rigidbody));
                                        rigsphere.isKinematic = false;
                                        rigsphere.velocity = saveVelocity;
                                        rigsphere.angularVelocity = saveAngularVelocity;
                                        rigsphere.WakeUp ();
                                   }
                                   
                                   if(Sphere2.active)
                                   {
                                        Rigidbody rigsphere = (Rigidbody)Sphere2.GetComponent(typeof(Rigidbody));
                                        rigsphere.isKinematic = false;
                                        rigsphere.velocity = saveVelocity2;
                                        rigsphere.angularVelocity = saveAngularVelocity2;
                                        rigsphere.WakeUp ();
                                   }
                              }
                         }
                         else 
                         {
                              // On a normal start or a restart after a goal, the balls are
                              // released from kinematic with the velocity they already have. After
                              // a goal, IntoHole has already zeroed it.
                              if(Sphere1.active)
                              {
                                   Rigidbody rigsphere = (Rigidbody)Sphere1.GetComponent(typeof(Rigidbody));
                                   rigsphere.isKinematic = false;
                              }

                              if(Sphere2.active)
                              {
                                   Rigidbody rigsphere = (Rigidbody)Sphere2.GetComponent(typeof(Rigidbody));
                                   rigsphere.isKinematic = false;
                              }
                         }
                    }
               }
          }
          else if(GameState == 0 && MD.GameMode == 2)
          {
				// Subtracts only the time since the previous frame. For example, with playtime 60,
				// playstart 10.0 and fixedTime 10.5, playtime becomes 59.5 and playstart moves to
				// 10.5.
				playtime -= (Time.fixedTime - playstart);
				playstart = Time.fixedTime;

                    // The cast truncates, so 59.5 is shown as 59.
                    SetTimeDisplay((int)playtime);
                    
                    
                    // The match ends on the first frame the remainder reaches zero, and the result
                    // passed on depends on the scores at that moment.
                    if(playtime <= 0.000001f)
                    {                   
                         // show player win or loose
                    
                         if(PlayNum > AiNum)
                         {
                              TimeGameOver(1);
                         }
                         else if(PlayNum == AiNum)
                         {
                              TimeGameOver(0);
                         }
                         else if(PlayNum < AiNum)
                         {
                              TimeGameOver(-1);
                         }
                    }
               
          }
     }

     /// <summary>
     /// Shows "s_countdown3" and resets the countdown, then reactivates the balls the current ball
     /// count needs. It is used by every restart: new match, after a goal, and after resume; a
     /// resume leaves a ball that has already scored in the two-ball game out of play.
     /// </summary>
     public void StartTime()
     {
          // Anchors the 0.5 s countdown steps to the current time.
          BeginTime = Time.fixedTime;
          TimeCount = 3;
          TimeObj.active = true;
          exSprite exs =  (exSprite)TimeObj.GetComponent(typeof(exSprite));
          exs.SetSprite (exs.atlas, exs.atlas.GetIndexByName("s_countdown3"), false);
          
          // With one ball, Sphere2 is kept off. With two balls, both come back unless this is a
          // resume.
          if(MD.Goalcount == 1)
          {
               ActiveObjectWithParent(Sphere2, false);
               ActiveObjectWithParent(Sphere1, true);
          }
          else if(MD.Goalcount == 2 && !bPause)
          {
               ActiveObjectWithParent(Sphere2, true);
               ActiveObjectWithParent(Sphere1, true);
          }
     }

     /// <summary>
     /// Counts a computer goal in the one-ball game: it plays the sound, raises the score, moves
     /// the player and Ai objects back to their spawn points and updates the scoreboard. IntoHole
     /// then handles the ball and the banner.
     /// </summary>
     public void AddAiGoal()
     {
          MD.PlaySource("inhole", false,1);
          AiNum++;          
          PlayerObj.transform.position = new Vector3(1.20173f, -0.6114149f, 0.06867553f);
          AiObj.transform.position = new Vector3(1.20173f, -0.6114149f, 4.753047f);
          Num1exs.SetSprite (Num1exs.atlas, Num1exs.atlas.GetIndexByName("nums1_"+AiNum), false);

     }

     /// <summary>
     /// Ends a timed match. Each active ball has its motion saved and is made kinematic so it stays
     /// in place, then DelayGameOver runs one second later.
     /// </summary>
     public void TimeGameOver(int iresult)
     {
          GameState = 3;

          if(Sphere1.active)
          {
               Rigidbody rigsphere = (Rigidbody)Sphere1.GetComponent(typeof(Rigidbody));
               saveVelocity = rigsphere.velocity;
               saveAngularVelocity = rigsphere.angularVelocity;
               rigsphere.isKinematic = true;
          }
          
          if(Sphere2.active)
          {
               Rigidbody rigsphere = (Rigidbody)Sphere2.GetComponent(typeof(Rigidbody));
               saveVelocity2 = rigsphere.velocity;
               saveAngularVelocity2 = rigsphere.angularVelocity;
               rigsphere.isKinematic = true;
          }

		// Invoke finds the method by its name string, so renaming DelayGameOver would stop this
		// call without any compile error.
		Invoke ("DelayGameOver", 1.0f);

     }

     /// <summary>
     /// Ends a match decided by goals, with the same freeze and delayed DelayGameOver as
     /// TimeGameOver. IntoHole calls it when PlayNum or AiNum reaches MaxGoal.
     /// </summary>
     public void GameOVer(bool bwin)
     {               
          GameState = 3;

          
          if(Sphere1.active)
          {
               Rigidbody rigsphere = (Rigidbody)Sphere1.GetComponent(typeof(Rigidbody));
               saveVelocity = rigsphere.velocity;
               saveAngularVelocity = rigsphere.angularVelocity;
               rigsphere.isKinematic = true;
          }
          
          if(Sphere2.active)
          {
               Rigidbody rigsphere = (Rigidbody)Sphere2.GetComponent(typeof(Rigidbody));
               saveVelocity2 = rigsphere.velocity;
               saveAngularVelocity2 = rigsphere.angularVelocity;
               rigsphere.isKinematic = true;
          }

          Invoke("DelayGameOver", 1);
     }

     /// <summary>
     /// Shows the end screen and achievement progress, deciding the win from the scores. In mode 1
     /// the player wins by reaching MaxGoal; in mode 2 PlayNum must be above AiNum, so a draw
     /// counts as a loss. Any other mode skips the sound, balls and GUI and reaches the achievement
     /// part with isWin false.
     /// </summary>
     public void DelayGameOver()
     {
          bool isWin = false;

          if(MD.GameMode == 1)
          {
               // In mode 1 a win means the player reached MaxGoal goals. A computer victory leaves
               // PlayNum below it.
               if(PlayNum >= MaxGoal)
               {
			MD.PlaySource("sucesssd", false,1);
			isWin = true;
               }
	      else
			MD.PlaySource("failsd", false,1);

               // BackObj covers the finished match, and ReplayGame hides it again.
               BackObj.active = true;

               // The balls are made dynamic again before being switched off, so they are not left
               // kinematic when a replay reactivates them.
               if(Sphere1.active)
               {
                    Rigidbody rigsphere = (Rigidbody)Sphere1.GetComponent(typeof(Rigidbody));
                    rigsphere.isKinematic = false;
               }

               if(Sphere2.active)
               {
                    Rigidbody rigsphere = (Rigidbody)Sphere2.GetComponent(typeof(Rigidbody));
                    rigsphere.isKinematic = false;
               }

               ActiveObjectWithParent(Sphere2, false);
               ActiveObjectWithParent(Sphere1, false);


			GuiScript gui = (GuiScript)GameObject.Find("GUI").GetComponent(typeof(GuiScript));
			gui.ToOver();
          }
          else if(MD.GameMode == 2)
          {
               // Equal scores fall through to the failure sound.
               if(PlayNum > AiNum)
               {
			MD.PlaySource("sucesssd", false,1);
			isWin = true;
               }
	      else
			MD.PlaySource("failsd", false,1);

               BackObj.active = true;

               if(Sphere1.active)
               {
                    Rigidbody rigsphere = (Rigidbody)Sphere1.GetComponent(typeof(Rigidbody));
                    rigsphere.isKinematic = false;
               }
               
               if(Sphere2.active)
               {
                    Rigidbody rigsphere = (Rigidbody)Sphere2.GetComponent(typeof(Rigidbody));
                    rigsphere.isKinematic = false;
               }

               ActiveObjectWithParent(Sphere2, false);
			ActiveObjectWithParent(Sphere1, false);

			GuiScript gui = (GuiScript)GameObject.Find("GUI").GetComponent(typeof(GuiScript));
			gui.ToOver();
          }

	  // Each game mode has six achievement slots: 0 to 2 for one ball and 3 to 5 for two balls, by
	  // difficulty. For example, mode 2, medium, two balls gives 6 + 4 = 10, and mode 1, hard, one
	  // ball gives 2.
	  int modeindex = (MD.GameMode - 1)*6;

	// Difficulty is read from PlayerPrefs, with easy as the default. A string other than easy,
	// medium or hard adds no offset, the same as easy with one ball.
	string sd = PlayerPrefs.GetString ("difficult", "easy");

	if( sd.Equals ("easy")) {
		if( MD.Goalcount == 1 )
 			modeindex += 0;
		else if (MD.Goalcount == 2 )
			modeindex += 3;
	} 

	if (sd.Equals ("medium")) {
		if(MD.Goalcount == 1 )
			modeindex += 1;
		else if(MD.Goalcount == 2 )
			modeindex += 4;
	} else if( sd.Equals ("hard")) {
		if(MD.Goalcount == 1 )
			modeindex += 2;
		else if(MD.Goalcount == 2 )
			modeindex += 5;
	}

	// On a win the slot is recorded and GetAchive shows its name. NextAchive shows the following
	// achievement, or is hidden when FindNexAchiv returns a negative value.
	if( isWin ) {

		MD.SetPlayAchiev (modeindex);

		ActiveObjectWithParent(AchieveObj, true);




		string achievename = MD.GetAchNameByIndex(modeindex);
		GameObject newach = AchieveObj.transform.FindChild("GetAchive").gameObject;
		exSprite newachs = (exSprite)newach.GetComponent (typeof(exSprite));

		int tempindex = newachs.atlas.GetIndexByName (achievename);
		// SetSprite runs only when the sprite would change.
		if (tempindex != newachs.index)
			newachs.SetSprite (newachs.atlas, tempindex, false);


		int nextachi = MD.FindNexAchiv (modeindex);


		if (nextachi >= 0) {
			achievename = MD.GetAchNameByIndex (nextachi);
			newach = AchieveObj.transform.FindChild ("NextAchive").gameObject;
			AchivSet newachset = (AchivSet)newach.GetComponent (typeof(AchivSet));
			// NextAchive's AchivSet receives the index as well as the sprite.
			newachset.SetIndex (nextachi);

			newachs = (exSprite)newach.GetComponent (typeof(exSprite));

			tempindex = newachs.atlas.GetIndexByName (achievename);
			if (tempindex != newachs.index)
				newachs.SetSprite (newachs.atlas, tempindex, false);

		} else {
			newach = AchieveObj.transform.FindChild ("NextAchive").gameObject;
			ActiveObjectWithParent (newach, false);
		}


	} else {

		// On a loss nothing is recorded: GetAchive is hidden and only the next achievement is
		// shown. With none left, the whole panel is hidden again.
		ActiveObjectWithParent(AchieveObj, true);

		GameObject newach = AchieveObj.transform.FindChild("GetAchive").gameObject;
		ActiveObjectWithParent(newach, false);

		int nextachi = MD.FindNexAchiv (modeindex);
		if (nextachi >= 0) {

			string achievename = MD.GetAchNameByIndex(nextachi);

			newach = AchieveObj.transform.FindChild("NextAchive").gameObject;
			AchivSet newachset = (AchivSet)newach.GetComponent (typeof(AchivSet));
			newachset.SetIndex (nextachi);

			exSprite newachs = (exSprite)newach.GetComponent (typeof(exSprite));

			int tempindex = newachs.atlas.GetIndexByName (achievename);
			if (tempindex != newachs.index)
				newachs.SetSprite (newachs.atlas, tempindex, false);

		} else {

			ActiveObjectWithParent (AchieveObj, false);

		}

	}

     }
    
     /// <summary>
     /// Starts a new match from the end screen: countdown, hidden overlays, the clock back to 60 in
     /// mode 2, scores at 0, and balls at their player serve points. StartTime runs first, but its
     /// first countdown step happens in a later Update, so the resets below are in place by then.
     /// </summary>
     public void ReplayGame()
     {
          GameState = -1;
          StartTime();
          
          BackObj.active = false;

		ActiveObjectWithParent(AchieveObj, false);

          if(MD.GameMode == 2)
          {
               playtime = 60.0f;
               SetTimeDisplay((int)playtime);
          }
          else
          {
               TimeNum1.active =false;
               TimeNum2.active =false;
          }
          
          AiNum = 0;
          PlayNum = 0;
          Num1exs.SetSprite (Num1exs.atlas, Num1exs.atlas.GetIndexByName("nums1_"+AiNum), false);
          Num2exs.SetSprite (Num2exs.atlas, Num1exs.atlas.GetIndexByName("nums1_"+PlayNum), false);
          
          
          // Each ball's velocity is zeroed as well as its position set, so it waits through the
          // countdown at rest on its serve point.
          if( MD.Goalcount == 1)
          {
               Sphere1.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
               
               ActiveObjectWithParent(Sphere1, true);
               
               Sphere1.transform.position = new Vector3(SinglePlayerPos.position.x, SinglePlayerPos.position.y, SinglePlayerPos.position.z);
               
               ActiveObjectWithParent(Sphere2, false);
          }
          else if(MD.Goalcount == 2)
          {
               ActiveObjectWithParent(Sphere1, true);
               ActiveObjectWithParent(Sphere2, true);
               
               Sphere1.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
               Sphere2.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
               
               Sphere1.transform.position = new Vector3(TwoPlayerPos1.position.x, TwoPlayerPos1.position.y, TwoPlayerPos1.position.z);
               Sphere2.transform.position = new Vector3(TwoPlayerPos2.position.x, TwoPlayerPos2.position.y, TwoPlayerPos2.position.z);
          }

     }

     /// <summary>
     /// The player-goal counterpart of AddAiGoal, updating PlayNum and the Num2 sprite.
     /// </summary>
     public void AddPlayGoal()
     {
          MD.PlaySource("inhole", false,1);
          PlayNum++;
          PlayerObj.transform.position = new Vector3(1.20173f, -0.6114149f, 0.06867553f);
          AiObj.transform.position = new Vector3(1.20173f, -0.6114149f, 4.753047f);
          Num2exs.SetSprite (Num2exs.atlas, Num1exs.atlas.GetIndexByName("nums1_"+PlayNum), false);

     }

     /// <summary>
     /// Last link of the goal banner chain: it hides the banner and starts a new countdown with the
     /// scores kept.
     /// </summary>
     public void ReStartGame()
     {
          GoalObj.active = false;
          GameState = -1;
          StartTime ();
     }

     /// <summary>
     /// Grows the banner from the 0.00005 scale IntoHole gave it to 0.005 over 0.8 s, then iTween
     /// calls DisplayOut on this object by name.
     /// </summary>
     public void FadeDisplay()
     {
          iTween.ScaleTo(GoalObj, iTween.Hash("scale", new Vector3(0.005f, 0.005f, 0.005f), "time", 0.8f, 
               "easetype", iTween.EaseType.easeOutExpo, "delay", 0,
               "oncompletetarget", this.gameObject, "oncomplete", "DisplayOut"));
     }

     public void DisplayOut()
     {
          // Waits 1 s and shrinks the banner back over 0.8 s, then calls DisplayOver. A banner
          // therefore takes about 2.6 s before the countdown begins.
          iTween.ScaleTo(GoalObj, iTween.Hash("scale", new Vector3(0.00005f, 0.00005f, 0.00005f), "time", 0.8f, 
               "easetype", iTween.EaseType.easeOutExpo, "delay", 1f,
               "oncompletetarget", this.gameObject, "oncomplete", "DisplayOver"));
     }

     public void DisplayOver()
     {
          ReStartGame();
     }

     /// <summary>
     /// Freezes play: GameState 1 stops the clock and the countdown. Each ball's motion is saved
     /// before it is made kinematic, so the resume countdown can restore it.
     /// </summary>
     public void PauseGame()
     {
          GameState = 1;

          BackObj.active = true;

          if(MD.Goalcount == 1)
          {
               Rigidbody rigsphere = (Rigidbody)Sphere1.GetComponent(typeof(Rigidbody));
               saveVelocity = rigsphere.velocity;
               saveAngularVelocity = rigsphere.angularVelocity;
               rigsphere.isKinematic = true;
          }
          else if(MD.Goalcount == 2)
          {
               if(Sphere1.active)
               {
                    Rigidbody rigsphere = (Rigidbody)Sphere1.GetComponent(typeof(Rigidbody));
                         saveVelocity = rigsphere.velocity;
                         saveAngularVelocity = rigsphere.angularVelocity;
                    rigsphere.isKinematic = true;
               }

               if(Sphere2.active)
               {
                    Rigidbody rigsphere = (Rigidbody)Sphere2.GetComponent(typeof(Rigidbody));
                    saveVelocity2 = rigsphere.velocity;
                    saveAngularVelocity2 = rigsphere.angularVelocity;
                    rigsphere.isKinematic = true;
               }
          }


     }

     /// <summary>
     /// A resume goes through the full three-step countdown. bPause makes StartTime leave holed
     /// two-ball spheres off and makes Update restore the saved velocities when play starts.
     /// </summary>
     public void ResumeGame()
     {
          GameState = -1;
          bPause = true;
          // start re kinematic
          StartTime ();

          BackObj.active = false;
     }

     /// <summary>
     /// Spawns one ParObj at pos under the Par holder only while the holder has fewer than 5
     /// children. Further calls are dropped until the count falls.
     /// </summary>
     public void CreatePar(Vector3 pos)
     {
          if(ParentObj.transform.childCount < 5)
          {
               GameObject bubbles = (GameObject)Instantiate(ParObj, pos, Quaternion.identity);
               bubbles.transform.parent = ParentObj.transform;
          }
     }

     /// <summary>
     /// Chooses one of eight border glows from a hit position. An x below 1.202495 is the left side
     /// and anything else the right, and z falls into four bands split at 5.028068, 2.410649 and
     /// -0.1858287. For example, x 0.5 with z 3.0 lights LTFade.
     /// </summary>
     public void BorderGlow(Vector3 pos)
     {
          if(pos.x < 1.202495f)
          {
               //Left
               
               if(pos.z > 2.410649f)
               {
                    // Above 5.028068 lights U. Above 2.410649 up to and including 5.028068 lights
                    // T.
                    if(pos.z > 5.028068f)
                    {
                         LUFade.StartGlow();
                    }
                    else
                    {
                         LTFade.StartGlow();
                    }
               }
               else
               {
                    // Below -0.1858287 lights B. From there up to and including 2.410649 lights L.
                    if(pos.z < -0.1858287f)
                    {
                         LBFade.StartGlow();
                    }
                    else
                    {
                         LLFade.StartGlow();
                    }
               }

          }
          else
          {
               //Right
               
               if(pos.z > 2.410649f)
               {
                    if(pos.z > 5.028068f)
                    {
                         RUFade.StartGlow();
                    }
                    else
                    {
                         RTFade.StartGlow();
                    }
               }
               else
               {
                    if(pos.z < -0.1858287f)
                    {
                         RBFade.StartGlow();
                    }
                    else
                    {
                         RLFade.StartGlow();
                    }
               }

          }

     }

     /// <summary>
     /// Hit feedback for a ball: a collider name containing Cube plays hitsd, any other name plays
     /// hit_ball, and in both cases the ball's sptex2 child glows.
     /// </summary>
     public void SphereGlow(GameObject sphereobj, string colname)
     {
          if(colname.IndexOf("Cube") >= 0)
          {
			// hitsd is skipped once 5 or more objects carry the hitcount tag.
			int bcount = GameObject.FindGameObjectsWithTag("hitcount").Length;

			if( bcount < 5 )
				MD.PlaySource("hitsd", false,1);
          }
          else
               MD.PlaySource("hit_ball", false,1);

          // FindChild looks only among the ball's direct children.
          GameObject childobj = sphereobj.transform.FindChild("sptex2").gameObject;
          itfade glowfade = (itfade)childobj.GetComponent(typeof(itfade));
          glowfade.StartGlow();

     }

     /// <summary>
     /// The glow part is found by global name, so it must be active when this is called; AiGlow
     /// below works the same way.
     /// </summary>
     public void PlayerGlow()
     {
          GameObject childobj = GameObject.Find("pltex2");
          itfade glowfade = (itfade)childobj.GetComponent(typeof(itfade));
          glowfade.StartGlow();
     }

     public void AiGlow()
     {
          GameObject childobj = GameObject.Find("Aitex2");
          itfade glowfade = (itfade)childobj.GetComponent(typeof(itfade));
          glowfade.StartGlow();
     }

     /// <summary>
     /// Handles a ball falling in a hole. type says which ball (1 or 2) and Success says whether
     /// the player scored. A goal that reaches MaxGoal ends the match; any other goal shows the
     /// banner and re-serves.
     /// </summary>
     public void IntoHole(int type, bool Success)
     {
          // One ball: a player goal re-serves Sphere1 at SingleAiPos and a computer goal at
          // SinglePlayerPos, then shows the banner. If the scorer has reached MaxGoal, the match
          // ends instead and the ball is switched off.
          if(MD.Goalcount == 1)
          {
               if(Success == true)
               {
                    AddPlayGoal();
                    
                    // For example, PlayNum 4 becomes 5 here, fails this check and ends the match,
                    // while 3 becomes 4 and play continues.
                    if(PlayNum < MaxGoal)
                    {
                         // GameState 1 stops the clock while the banner runs, and ReStartGame sets
                         // it back to -1.
                         GameState = 1;
                         Sphere1.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
                         Sphere1.transform.position = new Vector3(SingleAiPos.position.x, SingleAiPos.position.y, SingleAiPos.position.z);
                         
                         GoalObj.active = true;
                         // The player-goal banner sits at z 0.863205, near the player object's
                         // spawn z of 0.0687. The computer-goal banner sits at 3.929826, near the
                         // Ai spawn z of 4.753.
                         GoalObj.transform.position = new Vector3(GoalObj.transform.position.x, GoalObj.transform.position.y, 0.863205f);
                         
                         
                         // Starting scale for FadeDisplay's grow animation.
                         GoalObj.transform.localScale = new Vector3(0.00005f, 0.00005f, 0.00005f);
                         
                         exSprite exs = (exSprite)GoalObj.GetComponent (typeof(exSprite));
                         exs.SetSprite (exs.atlas, exs.atlas.GetIndexByName ("s_goal"), false);
                         
                         FadeDisplay();
                    }
                    else
                    {
                         GameOVer(true);
                         Sphere1.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
                         Sphere1.transform.position = new Vector3(SingleAiPos.position.x, SingleAiPos.position.y, SingleAiPos.position.z);
                         // This clears only the ball's own flag. ReplayGame later reactivates the
                         // whole tree through ActiveObjectWithParent.
                         Sphere1.active = false;
                    }
               }
               else
               {
                    AddAiGoal();
                    
                    if(AiNum < MaxGoal)
                    {
                         GameState = 1;
                         
                         Sphere1.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
                         Sphere1.transform.position = new Vector3(SinglePlayerPos.position.x, SinglePlayerPos.position.y, SinglePlayerPos.position.z);
                         
                         
                         GoalObj.active = true;
                         GoalObj.transform.position = new Vector3(GoalObj.transform.position.x, GoalObj.transform.position.y, 3.929826f);
                         
                         GoalObj.transform.localScale = new Vector3(0.00005f, 0.00005f, 0.00005f);
                         
                         exSprite exs = (exSprite)GoalObj.GetComponent (typeof(exSprite));
                         exs.SetSprite (exs.atlas, exs.atlas.GetIndexByName ("s_goal_computer"), false);
                         
                         FadeDisplay();
                    }
                    else
                    {
                         GameOVer(false);
                         Sphere1.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
                         Sphere1.transform.position = new Vector3(SinglePlayerPos.position.x, SinglePlayerPos.position.y, SinglePlayerPos.position.z);
                         Sphere1.active = false;
                    }
               }
          }
          else if(MD.Goalcount == 2)
          {
               // Two balls: each goal counts at once and the holed ball is switched off, but the
               // round resets only when the other ball is already off. Until then play continues
               // with one ball, and reaching MaxGoal ends the match right away.
               if(type == 1)
               {
                    if(Success == true)
                    {
                         // Records a player goal with ball 1, so it is later re-served at
                         // TwoAiPos1.
                         HoleType1 = 2;
                         
                         MD.PlaySource("inhole", false,1);
                         PlayNum++;
                         
                         Num2exs.SetSprite (Num2exs.atlas, Num1exs.atlas.GetIndexByName("nums1_"+PlayNum), false);
                         ActiveObjectWithParent(Sphere1, false);
                         
                         if(PlayNum < MaxGoal)
                         {
                              // Both balls are down: the player and Ai objects are reset, the
                              // banner shows for this last goal, and both balls are placed by
                              // HoleType1 and HoleType2. They stay off until StartTime, run after
                              // the banner, reactivates them.
                              if(!Sphere2.active)
                              {
                                   GameState = 1;
                                   
                                   PlayerObj.transform.position = new Vector3(1.20173f, -0.6114149f, 0.06867553f);
                                   AiObj.transform.position = new Vector3(1.20173f, -0.6114149f, 4.753047f);
                                   
                                   GoalObj.active = true;
                                   GoalObj.transform.position = new Vector3(GoalObj.transform.position.x, GoalObj.transform.position.y, 0.863205f);
                                   
                                   GoalObj.transform.localScale = new Vector3(0.00005f, 0.00005f, 0.00005f);
                                   
                                   exSprite exs = (exSprite)GoalObj.GetComponent (typeof(exSprite));
                                   exs.SetSprite (exs.atlas, exs.atlas.GetIndexByName ("s_goal"), false);
                                   
                                   FadeDisplay();
                                   
                                   if(HoleType1 == 1)
                                   {
                                        Sphere1.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
                                        Sphere1.transform.position = new Vector3(TwoPlayerPos1.position.x, TwoPlayerPos1.position.y, TwoPlayerPos1.position.z);
                                   }
                                   else if(HoleType1 == 2)
                                   {
                                        Sphere1.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
                                        Sphere1.transform.position = new Vector3(TwoAiPos1.position.x, TwoAiPos1.position.y, TwoAiPos1.position.z);
                                        
                                   }
                                   
                                   if(HoleType2 == 1)
                                   {
                                        Sphere2.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
                                        Sphere2.transform.position = new Vector3(TwoPlayerPos2.position.x, TwoPlayerPos2.position.y, TwoPlayerPos2.position.z);
                                        
                                   }
                                   else if(HoleType2 == 2)
                                   {
                                        Sphere2.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
                                        Sphere2.transform.position = new Vector3(TwoAiPos2.position.x, TwoAiPos2.position.y, TwoAiPos2.position.z);
                                        
                                   }
                              }
                         }
                         else
                         {
                              // Reaching MaxGoal ends the match even while the other ball is still
                              // rolling. GameOVer freezes any ball still active.
                              GameOVer(true);
                         }
                    }
                    else
                    {
                         // Records a computer goal with ball 1, so it is later re-served at
                         // TwoPlayerPos1.
                         HoleType1 = 1;
                         
                         MD.PlaySource("inhole", false,1);
                         AiNum++;
                         
                         Num1exs.SetSprite (Num1exs.atlas, Num1exs.atlas.GetIndexByName("nums1_"+AiNum), false);
                         ActiveObjectWithParent(Sphere1, false);
                         
                         if(AiNum < MaxGoal)
                         {
                              if(!Sphere2.active)
                              {
                                   GameState = 1;
                                   
                                   PlayerObj.transform.position = new Vector3(1.20173f, -0.6114149f, 0.06867553f);
                                   AiObj.transform.position = new Vector3(1.20173f, -0.6114149f, 4.753047f);
                                   
                                   GoalObj.active = true;
                                   
                                   GoalObj.transform.position = new Vector3(GoalObj.transform.position.x, GoalObj.transform.position.y, 3.929826f);
                                   
                                   GoalObj.transform.localScale = new Vector3(0.00005f, 0.00005f, 0.00005f);
                                   
                                   exSprite exs = (exSprite)GoalObj.GetComponent (typeof(exSprite));
                                   exs.SetSprite (exs.atlas, exs.atlas.GetIndexByName ("s_goal_computer"), false);
                                   
                                   FadeDisplay();
                                   
                                   if(HoleType1 == 1)
                                   {
                                        Sphere1.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
                                        Sphere1.transform.position = new Vector3(TwoPlayerPos1.position.x, TwoPlayerPos1.position.y, TwoPlayerPos1.position.z);
                                   }
                                   else if(HoleType1 == 2)
                                   {
                                        Sphere1.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
                                        Sphere1.transform.position = new Vector3(TwoAiPos1.position.x, TwoAiPos1.position.y, TwoAiPos1.position.z);
                                   }
                                   
                                   if(HoleType2 == 1)
                                   {
                                        Sphere2.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
                                        Sphere2.transform.position = new Vector3(TwoPlayerPos2.position.x, TwoPlayerPos2.position.y, TwoPlayerPos2.position.z);
                                   }
                                   else if(HoleType2 == 2)
                                   {
                                        Sphere2.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
                                        Sphere2.transform.position = new Vector3(TwoAiPos2.position.x, TwoAiPos2.position.y, TwoAiPos2.position.z);
                                   }
                              }
                              
                         }
                         else
                         {
                              GameOVer(false);
                         }
                    }
               }
               else if(type == 2)
               {
                    // The ball 2 branches mirror ball 1, using HoleType2 and checking Sphere1
                    // instead.
                    if(Success == true)
                    {
                         HoleType2 = 2;

                         MD.PlaySource("inhole", false,1);
                         PlayNum++;
                         
                         Num2exs.SetSprite (Num2exs.atlas, Num1exs.atlas.GetIndexByName("nums1_"+PlayNum), false);
                         ActiveObjectWithParent(Sphere2, false);
                         
                         if(PlayNum < MaxGoal)
                         {
                              // The round resets only once Sphere1 is also down.
                              if(!Sphere1.active)
                              {
                                   GameState = 1;
                                   
                                   PlayerObj.transform.position = new Vector3(1.20173f, -0.6114149f, 0.06867553f);
                                   AiObj.transform.position = new Vector3(1.20173f, -0.6114149f, 4.753047f);
                                   
                                   GoalObj.active = true;
                                   GoalObj.transform.position = new Vector3(GoalObj.transform.position.x, GoalObj.transform.position.y, 0.863205f);
                                   
                                   GoalObj.transform.localScale = new Vector3(0.00005f, 0.00005f, 0.00005f);
                                   
                                   exSprite exs = (exSprite)GoalObj.GetComponent (typeof(exSprite));
                                   exs.SetSprite (exs.atlas, exs.atlas.GetIndexByName ("s_goal"), false);
                                   
                                   FadeDisplay();
                                   
                                   if(HoleType1 == 1)
                                   {
                                        Sphere1.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
                                        Sphere1.transform.position = new Vector3(TwoPlayerPos1.position.x, TwoPlayerPos1.position.y, TwoPlayerPos1.position.z);
                                   }
                                   else if(HoleType1 == 2)
                                   {
                                        Sphere1.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
                                        Sphere1.transform.position = new Vector3(TwoAiPos1.position.x, TwoAiPos1.position.y, TwoAiPos1.position.z);
                                   }
                                   
                                   if(HoleType2 == 1)
                                   {
                                        Sphere2.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
                                        Sphere2.transform.position = new Vector3(TwoPlayerPos2.position.x, TwoPlayerPos2.position.y, TwoPlayerPos2.position.z);
                                        
                                   }
                                   else if(HoleType2 == 2)
                                   {
                                        Sphere2.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
                                        Sphere2.transform.position = new Vector3(TwoAiPos2.position.x, TwoAiPos2.position.y, TwoAiPos2.position.z);
                                   }
                              }
                              
                         }
                         else
                         {
                              GameOVer(true);
                         }
                    }
                    else
                    {
                         // Records a computer goal with ball 2, so it is later re-served at
                         // TwoPlayerPos2.
                         HoleType2 = 1;
                         
                         MD.PlaySource("inhole", false,1);
                         AiNum++;

                         Num1exs.SetSprite (Num1exs.atlas, Num1exs.atlas.GetIndexByName("nums1_"+AiNum), false);
                         ActiveObjectWithParent(Sphere2, false);
                         
                         if(AiNum < MaxGoal)
                         {
                              if(!Sphere1.active)
                              {
                                   GameState = 1;
                                   
                                   PlayerObj.transform.position = new Vector3(1.20173f, -0.6114149f, 0.06867553f);
                                   AiObj.transform.position = new Vector3(1.20173f, -0.6114149f, 4.753047f);
                                   
                                   GoalObj.active = true;
                                   
                                   GoalObj.transform.position = new Vector3(GoalObj.transform.position.x, GoalObj.transform.position.y, 3.929826f);
                                   
                                   GoalObj.transform.localScale = new Vector3(0.00005f, 0.00005f, 0.00005f);
                                   
                                   exSprite exs = (exSprite)GoalObj.GetComponent (typeof(exSprite));
                                   exs.SetSprite (exs.atlas, exs.atlas.GetIndexByName ("s_goal_computer"), false);
                                   
                                   FadeDisplay();
                                   
                                   if(HoleType1 == 1)
                                   {
                                        Sphere1.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
                                        Sphere1.transform.position = new Vector3(TwoPlayerPos1.position.x, TwoPlayerPos1.position.y, TwoPlayerPos1.position.z);
                                   }
                                   else if(HoleType1 == 2)
                                   {
                                        Sphere1.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
                                        Sphere1.transform.position = new Vector3(TwoAiPos1.position.x, TwoAiPos1.position.y, TwoAiPos1.position.z);
                                   }
                                   
                                   if(HoleType2 == 1)
                                   {
                                        Sphere2.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
                                        Sphere2.transform.position = new Vector3(TwoPlayerPos2.position.x, TwoPlayerPos2.position.y, TwoPlayerPos2.position.z);
                                   }
                                   else if(HoleType2 == 2)
                                   {
                                        Sphere2.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
                                        Sphere2.transform.position = new Vector3(TwoAiPos2.position.x, TwoAiPos2.position.y, TwoAiPos2.position.z);
                                   }
                              }
                              
                         }
                         else
                         {
                              GameOVer(false);
                         }
                    }
               }
          }//end if(MD.Goalcount == 2)
     }
}
