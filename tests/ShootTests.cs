/*
 * Plays the shot challenge through Play sessions and strokes the puck with touch commands. Each
 * command's screen point comes from projecting a world point behind the puck through the main
 * camera. Shot waits out the countdown, strokes, and reads the goal or miss sound. Round chains
 * the strokes from the start menu. The tests then check result sprites, saved layout slots, rating
 * titles, achievements, ad calls and the replay and menu prompts. Level builds saved pref lines
 * that Play writes before the host starts.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>The shot challenge, sceneshoot1-3: five shots, the result row, the rating title and achievements.</summary>
public class ShootTests
{
    static string Level(int difficulty, int only)
    {
        string[] saved = new string[13];
        // Each of the 13 slots gets 1 except the one at index only, which gets 0; Level(2, 4)
        // yields GlowShootLevel2_4=0 and twelve other lines set to 1.
        for (int i = 0; i < 13; i++) saved[i] = "GlowShootLevel" + difficulty + "_" + i + "=" + (i == only ? 0 : 1);
        // Joined with newlines into one string, which Play appends as a single element, so the
        // prefs file still gets one line per slot.
        return string.Join("\n", saved);
    }

    /// <summary>A stroke at the puck from the side opposite the direction (dx, dz), as a player aims by eye.</summary>
    static string[] Aim(float dx, float dz)
    {
        // Read on each call, and Shot invokes the stroke only after the countdown, so the aim
        // starts from wherever the previous shot left the puck.
        Vector3 at = GameObject.Find("SphereShoot").transform.position;
        Camera cam = GameObject.Find("Main Camera").camera;
        // Length of (dx, dz), used to make a unit direction so that d below is a distance in world
        // units.
        float n = Mathf.Sqrt(dx * dx + dz * dz);
        Func<float, string> point = d =>
        {
            // World point d units back from the puck against the direction, on y = 0 and shifted
            // 0.28 toward negative z; for AtGoal from (1.2, _, 1.3), point(0.6) projects (1.2, 0,
            // 0.42).
            Vector3 s = cam.WorldToScreenPoint(new Vector3(at.x - dx / n * d, 0, at.z - dz / n * d - 0.28f));
            // Invariant culture keeps a dot as the decimal mark, so the command text is the same
            // under any locale.
            return s.x.ToString("F1", CultureInfo.InvariantCulture) + " " + s.y.ToString("F1", CultureInfo.InvariantCulture);
        };
        // Touches 0.6 behind the puck and drags to 0.3 behind, a swing heading along (dx, dz); it
        // then sweeps on to screen point (20, 60) and lifts.
        return new[] { "touch " + point(0.6f), "move " + point(0.3f), "move 20 60", "lift" };
    }

    /// <summary>
    /// Aims toward (1.2, 5.15), the goal the tests expect to score in; AtOwnGoal aims toward (1.2,
    /// -0.5) instead.
    /// </summary>
    static string[] AtGoal() { Vector3 at = GameObject.Find("SphereShoot").transform.position; return Aim(1.2f - at.x, 5.15f - at.z); }
    static string[] AtOwnGoal() { Vector3 at = GameObject.Find("SphereShoot").transform.position; return Aim(1.2f - at.x, -0.5f - at.z); }
    /// <summary>
    /// Aims purely along x toward the line x = 1.2; a puck exactly on that line gets -1.
    /// </summary>
    static string[] Sideways() { return Aim(GameObject.Find("SphereShoot").transform.position.x < 1.2f ? 1 : -1, 0); }

    /// <summary>Waits for the countdown, strokes, and gives the shot's sound: combo5 for a goal, failed2 for a miss.</summary>
    static string Shot(Play p, Func<string[]> stroke)
    {
        p.Do("wait 0.6");
        while (GameObject.Find("NumTime")) p.Do("wait 0.02");
        // Counts both outcome sounds so far, so that a new one of either kind marks the end of
        // this shot.
        int before = p.Count("sound combo5") + p.Count("sound failed2");
        p.Do(stroke());
        // Gives up after 750 frames of 0.02 s, which is 15 seconds; if no new sound came, the
        // result is the previous shot's sound, or null when none was ever printed.
        for (int i = 0; i < 750 && p.Count("sound combo5") + p.Count("sound failed2") == before; i++) p.Do("wait 0.02");
        return p.Lines.FindLast(l => l == "sound combo5" || l == "sound failed2");
    }

    static Play Round(string level, params Func<string[]>[] strokes)
    {
        Play p = new Play();
        p.Do("tap ShootGame", "tap " + level);
        foreach (var stroke in strokes) Shot(p, stroke);
        // Shot results are dropped here; the extra 0.6 s matches the wait the first test takes
        // before it reads the end title.
        return p.Do("wait 0.6");
    }

    [Fact]
    public void FiveShotsOnLayoutsNotRepeatedAndEachMarksItsSlot()
    {
        // Only slot 4 of difficulty 2 is saved as 0 before start-up.
        Play p = new Play("StartG", null, Level(2, 4)).Do("tap ShootGame", "tap MedGame", "wait 0.1");
        Assert.Equal("s_countdown3", p.Sprite("NumTime"));
        Assert.Equal(new Vector3(1.2f, -0.6114149f, 1.3f), p.Pos("SphereShoot"));
        Assert.Equal(2, Engine.All().FindAll(g => g.name == "Obstacle(Clone)").Count);
        Assert.Equal("sound combo5", Shot(p, AtGoal));
        p.Do("wait 0.1");
        Assert.False(GameObject.Find("PlayerShoot"));
        Assert.True(GameObject.Find("PlayerPar(Clone)"));
        Assert.Equal("r_win", p.Sprite("Result1"));
        Assert.Equal("r_normal", p.Sprite("Result2"));

        // Result sprites fill in shot order: the own-goal shot and the sideways shot mark r_fail
        // in slots 2 and 3.
        Assert.Equal("sound failed2", Shot(p, AtOwnGoal));
        Assert.Equal("r_fail", p.Sprite("Result2"));
        Assert.Equal("sound failed2", Shot(p, Sideways));
        Assert.Equal("r_fail", p.Sprite("Result3"));
        Assert.Equal("sound combo5", Shot(p, AtGoal));
        Assert.Equal("sound combo5", Shot(p, AtGoal));
        Assert.Equal("r_win", p.Sprite("Result5"));
        int used = 0;
        // After five shots, exactly four of the 13 difficulty-2 slots read 1.
        for (int i = 0; i < 13; i++) used += PlayerPrefs.GetInt("GlowShootLevel2_" + i);
        Assert.Equal(4, used);
        // The difficulty-1 key was never written, so the default -1 comes back.
        Assert.Equal(-1, PlayerPrefs.GetInt("GlowShootLevel1_0", -1));

        p.Do("wait 0.6");
        Assert.Equal("o_good", p.Sprite("OverTitle"));
        Assert.True(p.Saw("sound sucesssd"));
        // Three goals set achievements 12 and 13 but not 14; the banners show the one just earned
        // and the next.
        Assert.Equal((1, 1, 0), (PlayerPrefs.GetInt("Hcoky_Achiev_12"), PlayerPrefs.GetInt("Hcoky_Achiev_13"), PlayerPrefs.GetInt("Hcoky_Achiev_14")));
        Assert.Equal("ac3_shooting_list2", p.Sprite("GetAchive"));
        Assert.Equal("ac3_shooting_list3", p.Sprite("NextAchive"));
        // The two lines right after the success sound must be the ad close and then the ad
        // display.
        Assert.Equal(new[] { "ad CloseAd", "ad DisplayAd 2" }, p.Lines.GetRange(p.Lines.IndexOf("sound sucesssd") + 1, 2).ToArray());
        p.Do("wait 1.5", "tap NextAchBut");
        Assert.Equal(("sceneshoot3", "hard"), (Application.loadedLevelName, PlayerPrefs.GetString("difficult")));
    }

    [Fact]
    public void FewerThanThreeGoalsFailAndShowOnlyTheNextAchievement()
    {
        // Two goals out of five give the middle title o_so and earn no achievement.
        Play p = Round("EasyGame", AtGoal, AtGoal, AtOwnGoal, AtOwnGoal, AtOwnGoal);
        Assert.Equal("o_so", p.Sprite("OverTitle"));
        Assert.True(p.Saw("sound failsd"));
        Assert.False(GameObject.Find("GetAchive"));
        Assert.Equal("ac3_shooting_list1", p.Sprite("NextAchive"));
        Assert.Equal(0, PlayerPrefs.GetInt("Hcoky_Achiev_12"));
    }

    [Fact]
    public void ReplayAndMenuAskForARatingFirst()
    {
        Play p = Round("EasyGame", AtOwnGoal, AtOwnGoal, AtOwnGoal, AtOwnGoal, AtOwnGoal);
        Assert.Equal("o_bad", p.Sprite("OverTitle"));
        // Replay first shows the yes/no prompt and hides the results row and menu button; No
        // restores them, and a second replay tap loads sceneshoot1 again, so it is printed twice
        // in all.
        p.Do("tap ShootReplayBut");
        Assert.True(GameObject.Find("ShootYesBut") && GameObject.Find("ShootNoBut"));
        Assert.False(GameObject.Find("Result1") || GameObject.Find("ShootMenuBut"));
        p.Do("tap ShootNoBut");
        Assert.False(GameObject.Find("ShootYesBut"));
        Assert.True(GameObject.Find("Result1") && GameObject.Find("ShootReplayBut"));
        p.Do("tap ShootReplayBut");
        Assert.Equal(2, p.Count("scene sceneshoot1"));

        // With a saved GlowHockeyData_Rate of 4, Yes on the menu prompt opens the rate activity
        // and stores RealRate as 1, and the next menu tap then loads StartG.
        p = new Play("StartG", null, "GlowHockeyData_Rate=4");
        p.Do("tap ShootGame", "tap HardGame");
        for (int i = 0; i < 5; i++) Shot(p, AtOwnGoal);
        p.Do("wait 0.6", "tap ShootMenuBut");
        Assert.True(GameObject.Find("ShootYesBut"));
        p.Do("tap ShootYesBut");
        Assert.True(p.Saw("ad appStartRateActivity"));
        Assert.Equal(1, PlayerPrefs.GetInt("GlowHockeyData_RealRate"));
        p.Do("tap ShootMenuBut");
        Assert.Equal("StartG", Application.loadedLevelName);
    }
}
