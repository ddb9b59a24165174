/*
 * Opens the achievements screen from the start menu with chosen saved values, then checks the card
 * layout, the drag limits and where a claim tap leads. Every step goes through Play, which takes
 * scripted taps, drags and waits and gives back positions, output lines and prefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The achievements screen, Achiev: fifteen cards in a list that scrolls, each with its claim button.</summary>
public class AchievTests
{
    /// <summary>
    /// Starts at StartG with each key=value save in place, taps AcheivGame and waits 0.1 s before
    /// the test reads the screen.
    /// </summary>
    static Play Open(params string[] saved) { return new Play("StartG", null, saved).Do("tap AcheivGame", "wait 0.1"); }

    [Fact]
    public void ListShowsFifteenCardsWithTheirStateAndTheAd()
    {
        Play p = Open("Hcoky_Achiev_1=1", "Hcoky_Achiev_13=1");
        Assert.Equal("ad DisplayAd 2", p.Lines[p.Lines.IndexOf("scene Achiev") + 1]);
        var cards = Engine.All().Select(g => g.GetComponent<AchivSet>()).Where(a => a != null).OrderBy(a => a.GetIndex()).ToList();
        Assert.Equal(Enumerable.Range(0, 15), cards.Select(a => a.GetIndex()));
        for (int i = 0; i < 15; i++)
        {
            // Cards step 74 units down from y 200, so card 14 sits at 200 - 74 * 14 = -836.
            Assert.Equal(200 - 74 * i, cards[i].transform.position.y, 3);
            exSprite s = cards[i].GetComponent<exSprite>();
            Assert.Equal(p.Data.GetAchNameByIndex(i), s.atlas.names[s.index]);
            bool got = i == 1 || i == 13;
            // Only saved indices 1 and 13 show ItemGet; every other card shows its claim button
            // instead.
            Assert.Equal(got, cards[i].transform.FindChild("ItemGet").gameObject.activeSelf);
            Assert.Equal(!got, cards[i].transform.FindChild("ItemClamBut").gameObject.activeSelf);
        }
    }

    [Fact]
    public void DraggingScrollsBetweenTheStartAndEndHeights()
    {
        Play p = Open().Do("touch 240 100", "move 240 300");
        Assert.Equal(400, p.Pos("AchList").y, 3);
        p.Do("move 240 900", "lift");
        // Another 600 units would reach 1000, so 844.9311 is the end height; further on, 744.9311
        // - 700 would give 44.93, which stops at the start height 200 instead.
        Assert.Equal(844.9311f, p.Pos("AchList").y, 3);
        p.Do("touch 240 500", "move 240 400", "lift");
        Assert.Equal(744.9311f, p.Pos("AchList").y, 3);
        p.Do("touch 240 700", "move 240 0", "lift");
        Assert.Equal(200, p.Pos("AchList").y, 3);
        p.Do("touch 240 860", "move 240 300", "lift");
        Assert.Equal(200, p.Pos("AchList").y, 3);
    }

    [Fact]
    public void ClaimInsideTheBandLoadsThatLevelAndBackGoesToTheMenu()
    {
        // This tap changes no scene and plays no button sound, while the next one loads Scene2
        // with the same mode, pucks and difficulty that GetSceneNameByIndex(4) gives in
        // ManDataTests.
        Play p = Open().Do("tap 390 35");
        Assert.Equal("Achiev", Application.loadedLevelName);
        Assert.True(p.Lines.LastIndexOf("sound buttons") < p.Lines.IndexOf("scene Achiev"));
        p.Do("tap 390 331");
        Assert.True(p.Lines.LastIndexOf("sound buttons") > p.Lines.IndexOf("scene Achiev"));
        Assert.Equal("Scene2", Application.loadedLevelName);
        Assert.Equal((1, 2, "medium"), (p.Data.GameMode, p.Data.Goalcount, PlayerPrefs.GetString("difficult")));

        Open().Do("touch 240 100", "move 240 1000", "lift", "tap 390 236");
        Assert.Equal("sceneshoot3", Application.loadedLevelName);
        Open().Do("tap AchvBackBut");
        Assert.Equal("StartG", Application.loadedLevelName);
    }
}
