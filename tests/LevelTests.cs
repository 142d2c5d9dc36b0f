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
        Host.Run(2);

        Assert.True(Level.TryIsNeeded.activeSelf);
        Assert.False(Level.StarLeft.activeSelf);
        Assert.Equal(33, PlayerPrefs.GetInt("131Skill"));
    }
}
