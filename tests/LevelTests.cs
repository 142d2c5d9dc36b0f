/*
 * Plays a level through Host's simulated clock: it clicks hidden objects with OnMouseDown, runs
 * game time, then checks the score, stars, the 131 PlayerPrefs keys and the loaded level. Each
 * test first runs 0.1 s, five frames, so behaviours have had Awake and Start before the first
 * click.
 */
using UnityEngine;
using Xunit;

public class LevelTests : LevelScene
{
    public LevelTests() : base(10, 10, 10)
    {
    }

    [Fact]
    public void FindingEveryObjectWinsSavesTheScoreAndGoesBack()
    {
        Host.Run(0.1f);
        foreach (var hidden in Objects)
        {
            hidden.SendMessage("OnMouseDown");
            Host.Run(0.5f);
        }

        Assert.Equal("30", Level.Score.text);
        Assert.True(Level.WinParticle.GetComponent<ParticleSystem>().isPlaying);
        Assert.True(Level.Stars.activeSelf);
        Assert.Equal(30, PlayerPrefs.GetInt("131Score"));
        Assert.Equal(100, PlayerPrefs.GetInt("131Skill"));
        // The win leads to Empty within 3.4 s of game time after the last click's half second, and
        // to the level selection 0.2 s after that.
        Host.Run(3.4f);
        Assert.Equal("Empty", Application.loadedLevelName);
        Host.Run(0.2f);
        Assert.Equal("3- SelectLevel", Application.loadedLevelName);
    }

    [Fact]
    public void WhenTheTimeRunsOutWithFewFoundATryIsNeeded()
    {
        Host.Run(0.1f);
        Objects[0].SendMessage("OnMouseDown");
        Host.Run(59);
        Assert.False(Level.TryIsNeeded.activeSelf);
        // TryIsNeeded appears only after this second run, so the time limit ends between about
        // 59.1 and 61.1 s of game time.
        Host.Run(2);

        Assert.True(Level.TryIsNeeded.activeSelf);
        Assert.False(Level.StarLeft.activeSelf);
        // One object of three found yields 33, against 100 when all three are found.
        Assert.Equal(33, PlayerPrefs.GetInt("131Skill"));
    }

    [Fact]
    public void HelpPointsAtAnObjectForTimeButNotInTheLastTenSeconds()
    {
        Host.Run(0.1f);
        Level.gameObject.SendMessage("FindActiveObject");
        Assert.True(Level.HelpParticle.GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(Objects[2].transform.position.x, Level.HelpParticle.position.x);
        Assert.Equal("2", Level.HelpText.text);
        Assert.Equal("00:33", Level.CanvasTime.text);

        // The clock showed 00:33 after the first help. Twenty-five seconds later it is near 8,
        // inside the last ten seconds, so the second help must leave the count at 2.
        Host.Run(25);
        Level.gameObject.SendMessage("FindActiveObject");
        Assert.Equal("2", Level.HelpText.text);
        Assert.False(Level.Stars.activeSelf);
    }
}

public class GradingTests : LevelScene
{
    public GradingTests() : base(20, 20, 20, 40)
    {
    }

    [Fact]
    public void SixtyOutOfAHundredLosesOneStar()
    {
        Host.Run(0.1f);
        for (int i = 0; i < 3; i++)
            Objects[i].SendMessage("OnMouseDown");
        Host.Run(61);

        // Three of four objects give 60 here, not 75, so the expected skill follows the base
        // arguments rather than the count of objects found.
        Assert.Equal(60, PlayerPrefs.GetInt("131Skill"));
        Assert.False(Level.StarLeft.activeSelf);
        Assert.True(Level.StarRight.activeSelf);
        Assert.False(Level.TryIsNeeded.activeSelf);
    }
}
