/*
 * Drives the start menu scenes through Play sessions and checks what they print and save. It
 * covers the start-up ad calls, the single data object, the achievement banner and the mode, puck
 * count, difficulty and scene each button chain sets. It also covers Escape navigation, the sound
 * toggle, the house ad rotation and the pulsing logo. Several tests start a second Play on the
 * first one's prefs file to check what survives a restart.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The start and the menu scenes StartG, puck and LevSel.</summary>
public class StartMenuTests
{
    [Fact]
    public void StartUpMakesTheDataOnceShowsTheAdAndLaterTheFirstLockedAchievement()
    {
        Play p = new Play();
        // Start-up prints the scene, the ad init and the banner ad as its first three lines, in
        // that order.
        Assert.Equal(new[] { "scene StartG", "ad init", "ad DisplayAd 2" }, p.Lines.GetRange(0, 3));
        Assert.False(GameObject.Find("AchieveBanner"));
        GameObject data = GameObject.FindGameObjectWithTag("data");
        p.Do("tap ClassicGame", "key Escape");
        Assert.True(p.Saw("ad CloseAd"));
        // Going to the puck menu and back with Escape keeps the same single data object and does
        // not repeat the ad init.
        Assert.Equal(new[] { data }, GameObject.FindGameObjectsWithTag("data"));
        Assert.Equal(1, p.Count("ad init"));

        // Restarts on the same prefs file with achievement 0 appended; the banner enters from x =
        // -3.00 and after 1.1 s rests at (0, -3.2) showing ac1_classic_list2.
        p = new Play("StartG", p.Prefs, "Hcoky_Achiev_0=1");
        Assert.Contains("pos=(-3.00", p.Show("AchieveBanner"));
        p.Do("wait 1.1");
        Assert.Contains("pos=(0.00, -3.20, 0.00) scale=(1.00, 1.00, 1.00) screen=(240, 107) sprite=ac1_classic_list2", p.Show("AchieveBanner"));
        p.Do("tap ClamGame");
        Assert.True(p.Saw("scene Scene2"));
        // ClamGame goes straight to Scene2 with mode 1, Goalcount 1 and medium.
        Assert.Equal((1, 1, "medium"), (p.Data.GameMode, p.Data.Goalcount, PlayerPrefs.GetString("difficult")));
    }

    [Fact]
    public void ButtonsSetTheModeAndLoadTheNextMenuAndEscapeGoesBack()
    {
        Play p = new Play().Do("tap TimeGame", "tap TwoPuck", "tap HardGame");
        // The mode follows the first button (Time 2, Classic 1, Shoot 3), Goalcount follows the
        // puck button, and the difficulty and scene follow the level button.
        Assert.Equal((2, 2, "hard", "Scene3"), (p.Data.GameMode, p.Data.Goalcount, PlayerPrefs.GetString("difficult"), Application.loadedLevelName));
        p = new Play().Do("tap ClassicGame", "tap OnePuck", "tap EasyGame");
        Assert.Equal((1, 1, "easy", "Scene1"), (p.Data.GameMode, p.Data.Goalcount, PlayerPrefs.GetString("difficult"), Application.loadedLevelName));
        p = new Play().Do("tap ShootGame", "tap MedGame");
        Assert.Equal((3, "medium", "sceneshoot2"), (p.Data.GameMode, PlayerPrefs.GetString("difficult"), Application.loadedLevelName));
        new Play().Do("tap AcheivGame");
        Assert.Equal("Achiev", Application.loadedLevelName);

        // Escape steps back one menu at a time, from the level menu to puck and then to StartG;
        // from the shoot level menu it returns straight to StartG.
        p = new Play().Do("tap ClassicGame", "tap OnePuck", "key Escape");
        Assert.Equal("puck", Application.loadedLevelName);
        p.Do("key Escape");
        Assert.Equal("StartG", Application.loadedLevelName);
        p.Do("tap ShootGame", "key Escape");
        Assert.Equal("StartG", Application.loadedLevelName);

        // Both drags start on ClassicGame and lift away from it; neither loads a scene, and only
        // the MoreGame tap prints its ad call.
        p = new Play().Do("tap MoreGame", "touch ClassicGame", "move 100 287", "lift", "touch ClassicGame", "move 240 200", "lift");
        Assert.Equal(1, p.Count("ad gaShowMoreGame"));
        Assert.Equal("StartG", Application.loadedLevelName);
    }

    [Fact]
    public void SoundToggleIsSavedAndSilencesTheEffects()
    {
        Play p = new Play().Do("tap Sound", "tap 0 0");
        Assert.Contains("sprite=sound_off", p.Show("Sound"));
        // The default of 1 makes the 0 show that the toggle was written.
        Assert.Equal(0, PlayerPrefs.GetInt("GlowHockeyData_Sound", 1));
        // A restart on the same prefs keeps the off sprite, and with sound off no sound line is
        // printed at all.
        p = new Play("StartG", p.Prefs).Do("wait 0.1");
        Assert.Contains("sprite=sound_off", p.Show("Sound"));
        p.Do("tap ClassicGame");
        Assert.DoesNotContain(p.Lines, l => l.StartsWith("sound "));
        p.Do("key Escape", "tap Sound", "tap 0 0", "tap ClassicGame");
        // With sound back on, the ClassicGame tap prints sound buttons again, followed by two more
        // lines.
        Assert.Equal("sound buttons", p.Lines[p.Lines.Count - 3]);
    }

    [Fact]
    public void MoreShareAndExitReachTheAdLibrary()
    {
        Play p = new Play().Do("tap MoreGame", "tap ShareGame");
        Assert.True(p.Saw("ad gaShowMoreGame") && p.Saw("ad startShareActivity"));
        p.Do("tap ExitGame");
        // Exit prints the splash ad and then quit as the last two lines, and it sets the engine's
        // quit flag.
        Assert.Equal(new[] { "ad AdSplash", "quit" }, p.Lines.GetRange(p.Lines.Count - 2, 2));
        Assert.True(Engine.Quitted);
    }

    [Fact]
    public void HouseAdShowsOneOfNineFadesToAnotherEvery30SecondsAndOpensItsPage()
    {
        // ads and pages are parallel arrays: a sprite's index in ads picks its page suffix.
        string[] ads = { "bomb", "feedme", "unblockcar", "tobmjewels", "web_banner", "Amazing", "bowling", "dartwheel", "bmx" };
        string[] pages = { "destid=bomb", "destid=feed_me", "destid=unblock_car", "destid=tomb_jewels", "destid=all", "destid=light_up", "destid=3d_bowling", "destid=darts_man", "destid=bmx_monkey" };
        Play p = new Play();
        string first = Sprite(p);
        // Just past 30 s the sprite is unchanged but the banner is fading; a second later a
        // different sprite is fully opaque.
        p.Do("wait 30.2");
        Assert.Equal(first, Sprite(p));
        Assert.InRange(p.Alpha("AdBanner"), 0, 0.99f);
        p.Do("wait 1");
        Assert.NotEqual(first, Sprite(p));
        Assert.Equal(1, p.Alpha("AdBanner"));
        p.Do("tap AdBanner");
        // Tapping prints a url line that ends with the page for the sprite now shown.
        Assert.EndsWith(pages[System.Array.IndexOf(ads, Sprite(p))], p.Lines[p.Lines.Count - 1]);
        Assert.StartsWith("url http://", p.Lines[p.Lines.Count - 1]);
    }

    /// <summary>
    /// The sprite name is the text between sprite= and the next space in Show's output.
    /// </summary>
    static string Sprite(Play p) { return p.Show("AdBanner").Split("sprite=")[1].Split(' ')[0]; }

    [Fact]
    public void LogoPulsesWithoutEnd()
    {
        Play p = new Play();
        var extremes = new System.Collections.Generic.List<int>();
        // Samples alpha every 0.1 s for 11 s and classes it as 1 at 0.99 or above, 0 at 0.01 or
        // below, and -1 in between.
        for (int i = 0; i < 110; i++)
        {
            p.Do("wait 0.1");
            float a = p.Alpha("Logo");
            int e = a >= 0.99f ? 1 : a <= 0.01f ? 0 : -1;
            // Only a change of extreme is recorded, so the nine entries require five peaks and
            // four troughs in strict alternation, starting at full.
            if (e >= 0 && (extremes.Count == 0 || extremes[extremes.Count - 1] != e)) extremes.Add(e);
        }
        Assert.Equal(new[] { 1, 0, 1, 0, 1, 0, 1, 0, 1 }, extremes);
    }
}
