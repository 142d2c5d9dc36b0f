/*
 * Tests for the menu and screen scripts. Each test builds the objects a script reads, advances
 * time with Host.Run and simulates input with SendMessage. It then asserts on active flags, label
 * text, prefs and the loaded scene. Within one test, prefs and persistent objects carry over from
 * one step to the next; only the base constructor clears them between tests.
 */
using System;
using UnityEngine;
using Xunit;

public class ScreenTests : Scene
{
    [Fact]
    public void AThirdMissedTouchWithinThreeSecondsShowsTouchNotSuitable()
    {
        var sound = Add<AudioSource>("Level");
        var background = Add<FailedClickOrTouch>("Background", sound.transform);
        // The alarm array is given three slots before the first touch.
        background.AlarmTimesNew = new float[3];
        background.TouchNotSuitable = Hidden("TouchNotSuitable");
        // The touches land at 0.1, 1.1 and 2.1 seconds, so all three fall within three seconds.
        // Only the third one shows the message.
        Host.Run(0.1f);
        background.gameObject.SendMessage("OnMouseDown");
        Assert.True(sound.isPlaying);
        Host.Run(1);
        background.gameObject.SendMessage("OnMouseDown");
        Assert.False(background.TouchNotSuitable.activeSelf);
        Host.Run(1);
        background.gameObject.SendMessage("OnMouseDown");
        Assert.True(background.TouchNotSuitable.activeSelf);

        // The message is still up 4.1 seconds after the third touch and gone 0.2 seconds later.
        Host.Run(4.1f);
        Assert.True(background.TouchNotSuitable.activeSelf);
        Host.Run(0.2f);
        Assert.False(background.TouchNotSuitable.activeSelf);
    }

    [Fact]
    public void AHoveredBorderScrollsUpToMaxChangeThenHides()
    {
        var camera = Add<Camera>("Main Camera");
        var border = Add<BlueBorder>("BlueBorderTop");
        var sprite = border.gameObject.AddComponent<SpriteRenderer>();
        var other = Add<SpriteRenderer>("BlueBorderBottom");
        border.Positive = true;
        border.MaxChange = 0.5f;
        border.OtherBlueBorder = other.transform;
        // One frame runs first so the border's start-up logic can hide its sprite before hovering
        // begins.
        Host.Run(Host.Step);
        Assert.False(sprite.enabled);
        border.gameObject.SendMessage("OnMouseEnter");
        Assert.True(sprite.enabled);
        for (int frame = 0; frame < 20; frame++)
        {
            border.gameObject.SendMessage("OnMouseOver");
            Host.Run(Host.Step);
        }

        // MaxChange is 0.5, and the bound of 0.56 allows for the last frame's step past the limit.
        // Both borders must then sit at the camera's height to three decimals.
        Assert.InRange(camera.transform.position.y, 0.5f, 0.56f);
        Assert.Equal(camera.transform.position.y, border.transform.position.y, 3);
        Assert.Equal(camera.transform.position.y, other.transform.position.y, 3);
        Assert.False(sprite.enabled || other.enabled);
        border.gameObject.SendMessage("OnMouseEnter");
        border.gameObject.SendMessage("OnMouseExit");
        Assert.False(sprite.enabled);
    }

    [Fact]
    public void FirstLaunchSetsTheClockAndCoinsShowTheBalance()
    {
        Add<CheckLastLaunch>("Launch");
        Host.Run(Host.Step);
        // On a first launch there is no stored time, so the script must write a time that parses
        // and create a coin balance.
        Assert.True(DateTime.TryParse(PlayerPrefs.GetString("LastLaunchTime"), out _));
        Assert.True(PlayerPrefs.HasKey("Coins"));

        PlayerPrefs.SetInt("Coins", 250);
        var coins = Add<Coins>("Coins");
        coins.Coin = Label("CoinsText", "");
        Host.Run(Host.Step);
        Assert.Equal("250", coins.Coin.text);
    }

    [Fact]
    public void ThreeDaysAwayFreeTheFirstTwoGiftsAndAddSixHundredOnce()
    {
        // The stored launch is set just over three days back, so elapsed time crosses the
        // three-day mark.
        PlayerPrefs.SetString("LastLaunchTime", DateTime.Now.AddDays(-3).AddMinutes(-1).ToString());
        PlayerPrefs.SetInt("Coins", 100);
        var gifts = Add<TimeLimitation>("Gifts");
        gifts.Coins200Text = Label("200", "");
        gifts.Coins600Text = Label("600", "");
        gifts.Coins1000Text = Label("1000", "");
        gifts.Coins2000Text = Label("2000", "");
        gifts.Coins5000Text = Label("5000", "");
        Host.Run(2.5f);

        // 100 + 600 = 700 after 2.5 seconds of frames, so the 600 was added only once and not on
        // every frame.
        Assert.Equal(700, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("آزاد", gifts.Coins200Text.text);
        Assert.Equal("آزاد", gifts.Coins600Text.text);
        Assert.StartsWith("1:", gifts.Coins1000Text.text);
        Assert.StartsWith("5:", gifts.Coins2000Text.text);
        Assert.StartsWith("16:", gifts.Coins5000Text.text);
        gifts.gameObject.SendMessage("AddFreeCoins");
        // AddFreeCoins adds 1000: 700 becomes 1700.
        Assert.Equal(1700, PlayerPrefs.GetInt("Coins"));
    }

    /// <summary>
    /// Builds a level button with level number 5 and runs one frame, so the button's start logic
    /// acts on the current coin balance.
    /// </summary>
    static LoadLevel LevelButton(string levelName, int price, int difficult = 1)
    {
        var button = Add<LoadLevel>("Level 5");
        button.LevelName = levelName;
        button.LevelNumber = 5;
        button.LevelDifficult = difficult;
        button.Coins = price;
        button.NeedCoins = Hidden("NeedCoins");
        button.CoinsText = Label("Price", "");
        Host.Run(Host.Step);
        return button;
    }

    [Fact]
    public void ALevelIsBoughtWithCoinsOnceThenLoadsFree()
    {
        PlayerPrefs.SetInt("Coins", 150);
        // 150 coins cannot pay 200, so the button shows NeedCoins and the price, and the scene
        // stays "Empty".
        var tooDear = LevelButton("Level 5", 200);
        Assert.True(tooDear.NeedCoins.activeSelf);
        Assert.Equal("200", tooDear.CoinsText.text);
        Assert.Equal("Empty", Application.loadedLevelName);

        LevelButton("Level 5", 100);
        Assert.Equal("Level 5", Application.loadedLevelName);
        // 150 - 100 = 50. The purchase also records 1 under "51Score".
        Assert.Equal(50, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("51Score"));

        Application.LoadLevel("Empty");
        // After the scene is reset, the same button loads the level again and the balance stays at
        // 50, so a bought level is charged only once.
        LevelButton("Level 5", 100);
        Assert.Equal("Level 5", Application.loadedLevelName);
        Assert.Equal(50, PlayerPrefs.GetInt("Coins"));

        // With no level name and difficulty 4, the button loads the level-select scene for that
        // difficulty.
        LevelButton(null, 0, 4);
        Assert.Equal("6- SelectLevel 4", Application.loadedLevelName);
    }

    [Fact]
    public void TheBackgroundMusicOutlivesItsSceneAndPlaysUntilStopped()
    {
        var music = Add<AudioSource>("Background Music");
        music.gameObject.AddComponent<ContinueAudio>();
        Host.Run(Host.Step);
        Application.LoadLevel("1- MainPage");
        var again = Add<AudioSource>("Background Music");
        again.gameObject.AddComponent<ContinueAudio>();
        Add<ContinueAudioActivator>("Music");
        Host.Run(Host.Step);
        // The second music object is destroyed, and Unity's bool conversion reports a destroyed
        // object as false; the first one keeps playing.
        Assert.False(again.gameObject);
        Assert.True(music.isPlaying);
        music.gameObject.SendMessage("StopMusic");
        Assert.False(music.isPlaying);
        // The first music object survived a scene load, so the next test's reset would not remove
        // it; it is destroyed here explicitly.
        UnityEngine.Object.Destroy(music.gameObject);
    }

    [Fact]
    public void TheGeneralHelpStaysUntilItsButtonIsPressed()
    {
        Add<HideGeneralHelp>("GeneralHelp");
        Host.Run(Host.Step);
        Assert.NotNull(GameObject.Find("GeneralHelp"));

        Add<SetGeneralHelpPlayerPrefs>("GotIt").gameObject.SendMessage("SetPlayerPrefs");
        Application.LoadLevel("1- MainPage");
        Add<HideGeneralHelp>("GeneralHelp");
        Host.Run(Host.Step);
        // The preference set by the button hides the help after the next scene load.
        Assert.Null(GameObject.Find("GeneralHelp"));
    }

    [Fact]
    public void TheCreditsShowWhileEnabledAndTheButtonsOpenThemAndTheSite()
    {
        var page = new GameObject("MainPage").transform;
        var canvas = new GameObject("Canvas").transform;
        var panel = Hidden("Makers");
        // The panel is placed under Canvas under the page, the same root the Makers component sits
        // on.
        canvas.parent = page;
        panel.transform.parent = canvas;
        var makers = Add<Makers>("Credits", page);
        makers.ItemsAnimator = Add<Animator>("MakersList");
        Host.Run(Host.Step);
        Assert.True(panel.activeSelf && makers.ItemsAnimator.GetBool("ShowMakersList"));
        makers.enabled = false;
        // Disabling the component both hides the panel and clears the animator flag.
        Assert.False(panel.activeSelf || makers.ItemsAnimator.GetBool("ShowMakersList"));

        var button = Add<LoadLevel>("MakersButton", page);
        button.enabled = false;
        button.gameObject.SendMessage("Makers");
        // After the Makers message, the panel stays up for 60 seconds: still active at 59.9 and
        // gone by 60.1.
        Host.Run(59.9f);
        Assert.True(panel.activeSelf);
        Host.Run(0.2f);
        Assert.False(panel.activeSelf);
        Assert.Contains("OpenURL: http://www.adventure-game.example", Printed(() => button.gameObject.SendMessage("OpenURL")));
    }

    [Fact]
    public void QuitAndResetAndTheIntroAndTheScreen()
    {
        var exit = Add<Exit>("Exit");
        // Quit and OpenURL are checked through console output, which is why the calls run inside
        // Printed.
        Assert.Contains("Quit", Printed(() => exit.gameObject.SendMessage("OnExit")));
        PlayerPrefs.SetInt("Coins", 5);
        exit.gameObject.SendMessage("DeleteAll");
        Assert.False(PlayerPrefs.HasKey("Coins"));

        PlayerPrefs.SetInt("Coins", 5);
        Add<DeletePlayerPrefs>("Reset");
        var intro = Add<ShowAnimation>("Intro");
        intro.FirstToMainPage = Add<Animator>("FirstToMainPage");
        intro.Slide1 = new GameObject("Slide1");
        intro.Slide2 = new GameObject("Slide2");
        intro.Slide3 = new GameObject("Slide3");
        Add<Functions>("Functions");
        // In one frame, the reset component clears prefs, the intro turns off its animator and
        // three slides, and Functions fixes the orientation.
        Host.Run(Host.Step);
        Assert.False(PlayerPrefs.HasKey("Coins"));
        Assert.False(intro.FirstToMainPage.enabled || intro.Slide1.activeSelf || intro.Slide2.activeSelf || intro.Slide3.activeSelf);
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
    }
}
