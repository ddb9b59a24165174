/*
 * Loads scenes by name with no menu in front: the single-player table, the tween samples and the
 * trail test. The single-player tests pick options through the on-screen GUI, play scripted
 * strokes and read the goal labels, the glow alphas and the puck's speed; the samples test times
 * the tweened objects.
 */
using UnityEngine;
using Xunit;

/// <summary>The scenes no menu loads: the older single-player screen, the tween samples and the trail test.</summary>
public class ExtraScenesTests
{
    static string Text(string name) { return GameObject.Find(name).guiText.text; }
    /// <summary>
    /// Two decimals, so the paddle's position can be matched as 0.62 and 0.71.
    /// </summary>
    static float Round(float f) { return (float)System.Math.Round(f, 2); }

    // Strokes of the pointer at a puck of the two: into the computer's goal, and each into the player's own goal.
    static readonly string[] UpField = { "move 157.2 139.0", "move 162.9 174.1", "move 400 200" };
    static readonly string[] OwnGoal1 = { "move 149.5 277.8", "move 157.9 247.6", "move 400 200" };
    static readonly string[] OwnGoal2 = { "move 330.0 277.8", "move 321.6 247.6", "move 400 200" };

    [Fact]
    public void SinglePlayerPutsBothPaddlesOnTheTableAndCountsGoalsOnItsLabels()
    {
        Play p = new Play("single").Do("wait 2");
        Assert.Equal(new[] { "Single Player" }, p.Gui());
        Assert.Equal(("", "", Color.red), (Text("PlayerText"), Text("AiText"), GameObject.Find("AiText").guiText.material.color));
        Assert.Equal("50.00", Text("FPS"));
        // guitap picks a GUI control by its place in the list: here Single Player, and next easy
        // from the three difficulties.
        p.Do("guitap 0", "wait 0.1");
        Assert.Equal(new[] { "easy", "medium", "hard" }, p.Gui());
        p.Do("guitap 0", "wait 1");
        Assert.Equal("easy", PlayerPrefs.GetString("difficult"));
        Assert.Equal(new[] { "exit game" }, p.Gui());
        Assert.Equal(("Player  0", "Ai  0"), (Text("PlayerText"), Text("AiText")));
        Assert.True(GameObject.Find("AI(Clone)"));

        p.Do(UpField[0]);
        Assert.Equal((0.62f, 0.71f), (Round(p.Pos("Player(Clone)").x), Round(p.Pos("Player(Clone)").z)));
        p.Do(UpField[1], UpField[2]);
        Assert.True(p.Alpha("pltex2") > 0.8f);
        float aiGlow = 0;
        // The computer's glow is read every 0.02 s for 4 s and the largest alpha is kept.
        for (int i = 0; i < 200; i++) aiGlow = System.Math.Max(aiGlow, p.Do("wait 0.02").Alpha("Aitex2"));
        Assert.True(aiGlow > 0.8f);
        // This stroke raises PlayerText, not AiText, to 1; in the second game OwnGoal1 and then
        // OwnGoal2 leave Ai at 1 instead.
        p.Do(OwnGoal2).Do("wait 6");
        Assert.Equal(("Player  1", "Ai  0"), (Text("PlayerText"), Text("AiText")));

        // Control 0 is now exit game, which removes both paddles and blanks the labels.
        p.Do("guitap 0", "wait 0.1");
        Assert.False(GameObject.Find("Player(Clone)") || GameObject.Find("AI(Clone)"));
        Assert.Equal(("", ""), (Text("PlayerText"), Text("AiText")));

        p = new Play("single").Do("wait 2", "guitap 0", "wait 0.1", "guitap 0", "wait 1").Do(OwnGoal1).Do("wait 2").Do(OwnGoal2).Do("wait 6");
        Assert.Equal(("Player  0", "Ai  1"), (Text("PlayerText"), Text("AiText")));
    }

    [Fact]
    public void WallPushesThePuckBackHarder()
    {
        Play p = new Play("single").Do("wait 2", "guitap 0", "wait 0.1", "guitap 0", "wait 1", "move 239.8 209.2", "move 208.4 209.2", "move 400 200", "wait 0.1");
        float before = GameObject.Find("Sphere").rigidbody.velocity.x;
        Assert.True(before < -3);
        p.Do("wait 0.2");
        // Precision 0 rounds both to whole units: with before at -4, the speed after the wall must
        // round to 8.
        Assert.Equal(-2 * before, GameObject.Find("Sphere").rigidbody.velocity.x, 0);
    }

    [Fact]
    public void SamplesMoveAlongThePathTiltAndLink()
    {
        // MoveSample is at x 2 after 2.5 s, at 4 after 5 s, back at 0 after 10 s and leaving 0
        // again, so it goes out and back in 5 s each way.
        Play p = new Play("samples").Do("wait 2.5");
        Assert.Equal(2, p.Pos("MoveSample").x, 0);
        p.Do("wait 2.5");
        Assert.Equal(new Vector3(4, 0, 0), p.Pos("MoveSample"));
        p.Do("wait 5");
        Assert.Equal(0, p.Pos("MoveSample").x, 2);
        p.Do("wait 0.1");
        Assert.True(p.Pos("MoveSample").x > 0);

        p = new Play("samples").Do("wait 1.4");
        // RotateSample tilts to 30 degrees about x by 1.4 s and is back at 0 a second later.
        Assert.Equal(30, GameObject.Find("RotateSample").transform.rotation.eulerAngles.x, 1);
        p.Do("wait 1");
        Assert.Equal(0, GameObject.Find("RotateSample").transform.rotation.eulerAngles.x, 1);

        Assert.Equal("http://itween.pixelplacement.com", p.Gui()[2]);
        p.Do("guitap 2");
        Assert.Equal("url http://itween.pixelplacement.com", p.Lines[p.Lines.Count - 1]);
    }

    [Fact]
    public void TrailIsAddedToTheController()
    {
        // One 0.02 s frame is enough for the controller's list to hold exactly the Trail's own
        // WeaponTrail.
        new Play("trail").Do("wait 0.02");
        GameObject trail = GameObject.Find("Trail");
        Assert.Equal(new[] { trail.GetComponent<WeaponTrail>() }, trail.GetComponent<AnimationController>().trails);
    }
}
