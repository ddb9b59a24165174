/*
 * Runs ManData alone: each test builds a scene holding only a ManData, runs one frame so its Start
 * reads PlayerPrefs from a temp file, and then calls its rules directly. Calling Start again
 * reloads from the same file, which is how saving is checked. Tests run one at a time because
 * Engine's state is static and shared.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The rules in ManData, through ManData as the game holds it: a component whose Start reads PlayerPrefs.</summary>
public class ManDataTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own empty prefs file.
    /// </summary>
    readonly string prefs = Path.GetTempFileName();

    ManData Start()
    {
        Engine.Reset(prefs);
        Engine.Output = line => { };
        Engine.Scenes["data"] = () => new GameObject("data").AddComponent<ManData>();
        Engine.LoadLevel("data");
        Engine.Frame();
        return GameObject.Find("data").GetComponent<ManData>();
    }

    [Fact]
    public void LevelSlotsAreNotRepeatedUntilAllThirteenWereUsedPerLevel()
    {
        ManData md = Start();
        var seen = new HashSet<int>();
        // Thirteen draws for level 1 give thirteen different slots; the fourteenth is again in
        // 0..12, and level 2 draws from its own full set.
        for (int i = 0; i < 13; i++) Assert.True(seen.Add(md.GetLevelIndex(1)));
        Assert.Equal(13, seen.Count);
        Assert.InRange(md.GetLevelIndex(1), 0, 12);
        Assert.Single(md.Level1List.FindAll(f => f == 1));
        var second = new HashSet<int>();
        for (int i = 0; i < 13; i++) Assert.True(second.Add(md.GetLevelIndex(2)));
    }

    [Fact]
    public void AchievementsUnlockFromTheStartOfTheirGroupAndAreSaved()
    {
        ManData md = Start();
        md.SetPlayAchiev(4);
        md.SetPlayAchiev(1);
        md.SetPlayAchiev(14);
        // SetPlayAchiev(4) sets indices 3 and 4, (1) sets 0 and 1, and (14) sets 12 to 14.
        Assert.Equal(new[] { 1, 1, 0, 1, 1, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1 }, md.AchivArray);
        md = Start();
        Assert.Equal(new[] { 1, 1, 0, 1, 1, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1 }, md.AchivArray);
        Assert.Equal(1, md.GameFirst);

        // With index 5 at 0, FindNexAchiv(5) gives 5; from 13 on all are 1, so it gives the first
        // 0, index 2; once 0..11 are all 1, FindAchivFirst gives -1.
        Assert.Equal(5, md.FindNexAchiv(5));
        Assert.Equal(2, md.FindNexAchiv(13));
        Assert.Equal(2, md.FindAchivFirst());
        for (int i = 0; i < 6; i++) md.AchivArray[i] = 1;
        Assert.Equal(6, md.FindAchivFirst());
        for (int i = 6; i < 12; i++) md.AchivArray[i] = 1;
        Assert.Equal(-1, md.FindAchivFirst());
        Assert.Equal(-1, md.FindNexAchiv(7));
    }

    [Fact]
    public void SpriteNamesFollowTheAchievementIndex()
    {
        ManData md = Start();
        Assert.Equal("", md.GetSamllAchByIndex(4));
        md.SetPlayAchiev(4);
        md.SetPlayAchiev(10);
        md.SetPlayAchiev(13);
        // After SetPlayAchiev(4), (10) and (13), index 3 names t1_classic5, while index 0, never
        // set, names nothing.
        Assert.Equal("t1_classic5", md.GetSamllAchByIndex(3));
        Assert.Equal("t2_timeTrial5", md.GetSamllAchByIndex(10));
        Assert.Equal("t3_shooting2", md.GetSamllAchByIndex(12));
        Assert.Equal("", md.GetSamllAchByIndex(0));
        Assert.Equal("ac1_classic_list1", md.GetAchNameByIndex(0));
        Assert.Equal("ac2_timeTrail_list2", md.GetAchNameByIndex(7));
        Assert.Equal("ac3_shooting_list3", md.GetAchNameByIndex(14));
    }

    [Fact]
    public void SceneNameSetsModePucksAndDifficulty()
    {
        ManData md = Start();
        // Index 4 gives mode 1 with two pucks on medium, 8 gives mode 2 with one puck on hard, 12
        // gives mode 3 on easy, and 15, past the last index, gives no scene.
        Assert.Equal("Scene2", md.GetSceneNameByIndex(4));
        Assert.Equal((1, 2, "medium"), (md.GameMode, md.Goalcount, PlayerPrefs.GetString("difficult")));
        Assert.Equal("Scene3", md.GetSceneNameByIndex(8));
        Assert.Equal((2, 1, "hard"), (md.GameMode, md.Goalcount, PlayerPrefs.GetString("difficult")));
        Assert.Equal("sceneshoot1", md.GetSceneNameByIndex(12));
        Assert.Equal((3, "easy"), (md.GameMode, PlayerPrefs.GetString("difficult")));
        Assert.Equal("", md.GetSceneNameByIndex(15));
    }

    [Fact]
    public void RatingIsAskedFirstAndEveryFifthTimeUntilRated()
    {
        ManData md = Start();
        var asked = new List<bool>();
        for (int i = 0; i < 11; i++) asked.Add(md.AddRate());
        // Calls 1, 6 and 11 ask; the count survives a reload, so calls 13 to 16 end with a yes at
        // 16, and after saverate(1) no call asks.
        Assert.Equal(new[] { true, false, false, false, false, true, false, false, false, false, true }, asked);
        md.AddRate();
        md = Start();
        Assert.Equal(new[] { false, false, false, true }, new[] { md.AddRate(), md.AddRate(), md.AddRate(), md.AddRate() });
        md.saverate(1);
        md = Start();
        for (int i = 0; i < 6; i++) Assert.False(md.AddRate());
    }
}
