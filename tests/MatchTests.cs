/*
 * Plays whole matches from the start menu by tapping the menu buttons and feeding scripted
 * strokes, then reads sprites, positions, sounds, ad calls and prefs. Together the tests check
 * scoring, the countdown, pause and resume, the end screens, the rating prompt and the
 * achievements.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The match scenes Scene1-3: classic and time-trial play, pause, game over, rating, achievements.</summary>
public class MatchTests
{
    // Strokes up the table from below the puck's first spot: slightly left of its centre, and toward the right wall.
    static readonly string[] ShotLeft = { "touch 245.7 124.0", "move 242.7 166.6", "move 20 60", "lift" };
    static readonly string[] ShotWall = { "touch 205.0 131.2", "move 222.4 170.2", "move 20 60", "lift" };
    // A stroke down from above the puck, into the player's own goal.
    static readonly string[] OwnGoal = { "touch 239.8 294.6", "move 239.8 251.9", "move 20 60", "lift" };
    // The finger held low and left of centre, where the computer's serves rebound into its own goal.
    const string Hold = "touch 211.3 95.4";

    /// <summary>
    /// Each name is tapped in turn, with no wait between taps.
    /// </summary>
    static Play Menu(params string[] buttons)
    {
        Play p = new Play();
        foreach (string b in buttons) p.Do("tap " + b);
        return p;
    }

    [Fact]
    public void ClassicMatchCountsDownScoresForEachSideAndEndsAtFive()
    {
        // The countdown shows 3 at 0.02 s and 2 at 0.54 s and is gone by 1.64 s; with OnePuck no
        // Sphere2 exists.
        Play p = Menu("ClassicGame", "OnePuck", "EasyGame").Do("wait 0.02");
        Assert.Equal("s_countdown3", p.Sprite("NumTime"));
        p.Do("wait 0.52");
        Assert.Equal("s_countdown2", p.Sprite("NumTime"));
        p.Do("wait 1.1");
        Assert.False(GameObject.Find("NumTime"));
        Assert.False(GameObject.Find("Sphere2"));

        p.Do("touch 470 840");
        Assert.Equal(new Vector3(2.38799f, 0, 2.116754f), p.Pos("PlayerPaddle(Clone)"));
        p.Do("lift", ShotWall[0], ShotWall[1], ShotWall[2]);
        Assert.True(p.Saw("sound hit_ball"));
        Assert.True(p.Alpha("pltex2") > 0.9f && p.Alpha("sptex2") > 0.9f);
        Assert.Equal(2, GameObject.Find("Par").transform.childCount);
        p.Do(ShotWall[3]);
        // For up to 150 steps of 0.02 s, until the goal sound, the puck must keep to a speed of
        // 9.501 and stay inside x -0.5..2.94, z -0.48..5.38.
        for (int i = 0; i < 150 && !p.Saw("sound inhole"); i++)
        {
            p.Do("wait 0.02");
            Vector3 at = p.Pos("Sphere");
            Assert.True(GameObject.Find("Sphere").rigidbody.velocity.magnitude <= 9.501f);
            Assert.InRange(at.x, -0.5f, 2.94f);
            Assert.InRange(at.z, -0.48f, 5.38f);
        }
        // The player's goal raises Num2 and puts the puck back at z 3.7; the computer's goal then
        // raises Num1 and puts it at z 1.2.
        Assert.Equal(("nums1_0", "nums1_1"), (p.Sprite("Num1"), p.Sprite("Num2")));
        Assert.Equal("s_goal", p.Sprite("GameResult"));
        Assert.Equal(new Vector3(1.2f, -0.6114149f, 3.7f), p.Pos("Sphere"));

        for (int i = 0; i < 500 && p.Count("sound inhole") < 2; i++) p.Do("wait 0.02");
        Assert.Equal(("nums1_1", "nums1_1"), (p.Sprite("Num1"), p.Sprite("Num2")));
        Assert.Equal("s_goal_computer", p.Sprite("GameResult"));
        Assert.Equal(new Vector3(1.2f, -0.6114149f, 1.2f), p.Pos("Sphere"));

        // Four more own goals bring Num1 to 5, which ends the match with the fail sound and no
        // puck.
        for (int i = 0; i < 4; i++) p.Do("wait 4.2", OwnGoal[0], OwnGoal[1], OwnGoal[2], OwnGoal[3], "wait 0.5");
        Assert.Equal("nums1_5", p.Sprite("Num1"));
        Assert.True(p.Until("sound failsd", 2));
        Assert.False(GameObject.Find("Sphere"));
    }

    [Fact]
    public void ComputerPaddlePlaysAtTheStoredDifficultysSpeed()
    {
        float[] moved = new float[3];
        string[] levels = { "EasyGame", "MedGame", "HardGame" };
        for (int i = 0; i < 3; i++)
        {
            Play p = Menu("ClassicGame", "OnePuck", levels[i]).Do("wait 2").Do(ShotWall).Do("wait 0.2");
            // moved is the paddle's x less 1.20173; each harder level must move it further in the
            // same 0.2 s after the shot.
            moved[i] = p.Pos("AiPaddle(Clone)").x - 1.20173f;
        }
        Assert.True(0 < moved[0] && moved[0] < moved[1] && moved[1] < moved[2]);
    }

    [Fact]
    public void TwoPucksPlayTheRoundUntilBothAreIn()
    {
        Play p = Menu("ClassicGame", "TwoPuck", "EasyGame").Do("wait 2");
        Assert.True(GameObject.Find("Sphere") && GameObject.Find("Sphere2"));
        // The first puck in scores and is removed with no result shown; only once the second is in
        // does the round end and both pucks return to their spots.
        p.Do("touch 176.0 124.2", "move 172.3 166.7", "move 20 60", "lift", "wait 3");
        Assert.Equal(("nums1_0", "nums1_1"), (p.Sprite("Num1"), p.Sprite("Num2")));
        Assert.False(GameObject.Find("Sphere"));
        Assert.False(GameObject.Find("GameResult"));
        p.Do("touch 353.6 135.3", "move 332.3 172.3", "move 20 60", "lift", "wait 3");
        Assert.Equal(("nums1_1", "nums1_1"), (p.Sprite("Num1"), p.Sprite("Num2")));
        Assert.Equal("s_goal_computer", p.Sprite("GameResult"));
        Assert.Equal(new Vector3(0.7f, -0.6114149f, 3.7f), p.Pos("Sphere"));
        Assert.Equal(new Vector3(1.7f, -0.6114149f, 1.2f), p.Pos("Sphere2"));

        // A resume after one puck is in leaves that puck out of play.
        p = Menu("ClassicGame", "TwoPuck", "EasyGame").Do("wait 2", "touch 176.0 124.2", "move 172.3 166.7", "move 20 60", "lift", "wait 3");
        // guitap 2 is the resume control; 1.7 s later the scored puck is still gone.
        p.Do("tap PauseBut", "wait 0.1", "guitap 2", "wait 1.7");
        Assert.False(GameObject.Find("Sphere"));
    }

    [Fact]
    public void TimeTrialRunsSixtySecondsAndEndsByTheScore()
    {
        Play p = Menu("TimeGame", "OnePuck", "EasyGame").Do("wait 0.02");
        // The clock reads 60 at the start and 59 at 2.52 s; by 52.12 s the digits are red at 09
        // after two alarms, and ten seconds more make eleven alarms.
        Assert.Equal(("nums2_6", "nums2_0"), (p.Sprite("TimeNum1"), p.Sprite("TimeNum2")));
        p.Do("wait 2.5");
        Assert.Equal(("nums2_5", "nums2_9"), (p.Sprite("TimeNum1"), p.Sprite("TimeNum2")));
        p.Do("wait 49.6");
        Assert.Equal(("nums3_0", "nums3_9"), (p.Sprite("RedTimeNum1"), p.Sprite("RedTimeNum2")));
        Assert.False(GameObject.Find("TimeNum1"));
        Assert.Equal(2, p.Count("sound alarm"));
        p.Do("wait 10");
        Assert.Equal(11, p.Count("sound alarm"));
        Assert.True(p.Until("sound failsd", 2));
        // A 0-0 end gives TiePic.
        Assert.Equal("TiePic", p.Do("wait 0.1").Gui()[0]);

        // ShotLeft puts the player ahead and Hold keeps the lead until the win; the win saves
        // index 6.
        p = Menu("TimeGame", "OnePuck", "EasyGame").Do("wait 2").Do(ShotLeft).Do("wait 3", Hold);
        Assert.True(p.Until("sound sucesssd", 70));
        Assert.Equal("WinPic", p.Do("wait 0.1").Gui()[0]);
        Assert.Equal(1, PlayerPrefs.GetInt("Hcoky_Achiev_6"));

        // One own goal and nothing else loses the trial.
        p = Menu("TimeGame", "OnePuck", "EasyGame").Do("wait 2").Do(OwnGoal);
        Assert.True(p.Until("sound failsd", 70));
        Assert.Equal("LostPic", p.Do("wait 0.1").Gui()[0]);
    }

    [Fact]
    public void PauseFreezesThePucksAndResumeGoesOnAtTheirSpeed()
    {
        Play p = Menu("ClassicGame", "OnePuck", "EasyGame").Do("wait 2").Do(ShotWall).Do("wait 0.1");
        p.Do("tap PauseBut");
        // Pausing calls DisplayAd 3 and freezes the puck; resume shows the countdown and keeps the
        // puck still for 1.2 s, after which it moves at its old speed to the whole unit.
        Vector3 at = p.Pos("Sphere"), speed = GameObject.Find("Sphere").rigidbody.velocity;
        Assert.True(p.Saw("ad DisplayAd 3"));
        Assert.Equal(new[] { "PausePic", "MenuStype", "ResumeStyle" }, p.Do("wait 1").Gui());
        Assert.Equal(at, p.Pos("Sphere"));
        p.Do("guitap 2", "wait 0.1");
        Assert.Empty(p.Gui());
        Assert.Equal("s_countdown3", p.Sprite("NumTime"));
        p.Do("wait 1.2");
        Assert.Equal(at, p.Pos("Sphere"));
        p.Do("wait 0.4");
        Assert.Equal(speed.magnitude, GameObject.Find("Sphere").rigidbody.velocity.magnitude, 0);
        Assert.NotEqual(at, p.Pos("Sphere"));

        // Escape pauses too, with a second DisplayAd 3; control 1 is the menu control.
        p.Do("key Escape", "wait 0.1");
        Assert.Equal(2, p.Count("ad DisplayAd 3"));
        p.Do("guitap 1", "wait 0.1");
        Assert.Equal("StartG", Application.loadedLevelName);
    }

    [Fact]
    public void WinUnlocksTheAchievementShowsTheNextAndReplayStartsAgain()
    {
        Play p = Menu("ClassicGame", "OnePuck", "MedGame").Do("wait 2").Do(ShotLeft).Do("wait 3", Hold);
        Assert.True(p.Until("sound sucesssd"));
        p.Do("lift", "wait 0.1");
        Assert.Equal(new[] { "WinPic", "ReplayStyle", "MenuStype" }, p.Gui());
        // A medium classic win saves indices 0 and 1 but not 2.
        Assert.Equal((1, 1, 0), (PlayerPrefs.GetInt("Hcoky_Achiev_0"), PlayerPrefs.GetInt("Hcoky_Achiev_1"), PlayerPrefs.GetInt("Hcoky_Achiev_2")));
        Assert.Equal("ac1_classic_list2", p.Sprite("GetAchive"));
        // The won card starts scaled above 3 and the next one left of x 0; 1.3 s later they have
        // shrunk to 0.875 and moved to x 1.43.
        Assert.True(GameObject.Find("GetAchBut").transform.localScale.x > 3);
        Assert.Equal("ac1_classic_list3", p.Sprite("NextAchive"));
        Assert.True(p.Pos("NextAchive").x < 0);
        p.Do("wait 1.3");
        Assert.Equal(0.875f, GameObject.Find("GetAchBut").transform.localScale.x, 3);
        Assert.Equal(1.43f, p.Pos("NextAchive").x, 2);

        // Replay first asks for a rating; RateN and then replay restart at 0-0 with the countdown
        // and no achievement display.
        p.Do("guitap 1", "wait 0.1");
        Assert.Equal("RatePic", p.Gui()[0]);
        p.Do("guitap 2", "wait 0.1", "guitap 1", "wait 0.1");
        Assert.Equal(("nums1_0", "nums1_0"), (p.Sprite("Num1"), p.Sprite("Num2")));
        Assert.Equal("s_countdown3", p.Sprite("NumTime"));
        Assert.False(GameObject.Find("AchieveObj"));

        p = Menu("ClassicGame", "OnePuck", "MedGame").Do("wait 2").Do(ShotLeft).Do("wait 3", Hold);
        p.Until("sound sucesssd");
        // After 1.5 s the next-achievement button loads Scene3 on hard.
        p.Do("lift", "wait 1.5", "tap NextAchBut");
        Assert.Equal(("Scene3", "hard"), (Application.loadedLevelName, PlayerPrefs.GetString("difficult")));
    }

    [Fact]
    public void LossShowsOnlyTheNextAchievementAndMenuAsksForARatingFirst()
    {
        Play p = Menu("ClassicGame", "OnePuck", "EasyGame");
        // Five own goals lose the match: no won card, index 0 shown as next, and index 0 still
        // unsaved.
        for (int i = 0; i < 5; i++) p.Do("wait 4.2", OwnGoal[0], OwnGoal[1], OwnGoal[2], OwnGoal[3], "wait 0.5");
        p.Do("wait 1.1");
        Assert.Equal(new[] { "LostPic", "ReplayStyle", "MenuStype" }, p.Gui());
        Assert.False(GameObject.Find("GetAchive"));
        Assert.Equal("ac1_classic_list1", p.Sprite("NextAchive"));
        Assert.Equal(0, PlayerPrefs.GetInt("Hcoky_Achiev_0"));

        // Menu after the loss asks for a rating; RateY calls appStartRateActivity, saves the
        // rating and returns to LostPic, and Menu then goes to StartG.
        p.Do("guitap 2", "wait 0.1");
        Assert.Equal(new[] { "RatePic", "RateY", "RateN" }, p.Gui());
        p.Do("guitap 1", "wait 0.1");
        Assert.True(p.Saw("ad appStartRateActivity"));
        Assert.Equal(1, PlayerPrefs.GetInt("GlowHockeyData_RealRate"));
        Assert.Equal("LostPic", p.Gui()[0]);
        p.Do("guitap 2", "wait 0.1");
        Assert.Equal("StartG", Application.loadedLevelName);
    }

    [Fact]
    public void SmallIconShowsTheBestOfItsGroupOrGoes()
    {
        Play p = Menu("ClassicGame", "OnePuck", "EasyGame").Do("wait 0.1");
        Assert.False(GameObject.Find("SmallAch"));
        // With indices 0, 1 and 10 saved, the time-trial icon is t2_timeTrial5, the name
        // GetSamllAchByIndex(10) gives in ManDataTests; with nothing saved there is no icon.
        p = new Play("StartG", null, "Hcoky_Achiev_0=1", "Hcoky_Achiev_1=1", "Hcoky_Achiev_10=1");
        p.Do("tap TimeGame", "tap TwoPuck", "tap HardGame", "wait 0.1");
        Assert.Equal("t2_timeTrial5", p.Sprite("SmallAch"));
        p = new Play("StartG", p.Prefs).Do("tap ClassicGame", "tap OnePuck", "tap HardGame", "wait 0.1");
        Assert.Equal("t1_classic2", p.Sprite("SmallAch"));
    }
}
