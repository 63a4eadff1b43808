/*
 * Exercises the main menu scene: language, the sound toggle, the coin text, the colour and
 * special-ball shops, the leaderboard panel, the play buttons, the store link, camera
 * letterboxing, the save file and a float script. xUnit builds a new instance for each test, so
 * the constructor reloads scene 1 with cleared prefs every time and keeps its MenuController.
 * Tests call its handlers directly or through Host.Run clicks, then read prefs and UI state.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    readonly MenuController menu;

    public MenuTests()
    {
        Play.Load(1);
        menu = Play.Script<MenuController>();
    }

    static string Text(string name) => Play.Find(name).GetComponent<Text>().text;

    [Fact]
    public void TextsFollowTheSystemLanguage()
    {
        // LANG is process-wide and the stub's systemLanguage reads it, so its old value is
        // restored in finally even when an assertion fails.
        var lang = Environment.GetEnvironmentVariable("LANG");
        try
        {
            Environment.SetEnvironmentVariable("LANG", "ru_RU.UTF-8");
            Play.Load(1);
            Assert.Equal("Играть", Text("PlayLabel"));
            Environment.SetEnvironmentVariable("LANG", "en_GB.UTF-8");
            Play.Load(1);
            Assert.Equal("Play", Text("PlayLabel"));
        }
        finally { Environment.SetEnvironmentVariable("LANG", lang); }
    }

    [Fact]
    public void SoundTurnsOffAndOnAndTheButtonShowsIt()
    {
        Host.Run("click Menu SoundOnOff");
        // From the default 0, the first toggle stores 1 and greys the button; the second toggle
        // stores 0 and turns the button red.
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(menu.colorGrey, menu.BTNSOUND.color);
        Assert.Equal(menu.colorGrey, menu.IMGSOUND2.color);
        menu.SoundOnOff();
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(new Color(1, 0, 0), menu.BTNSOUND.color);
        Assert.Equal(new Color(1, 1, 1), menu.IMGSOUND1.color);
    }

    [Fact]
    public void TheCoinTextFollowsMoney()
    {
        PlayerPrefs.SetInt("Money", 42);
        Engine.Frame();
        Assert.Equal("42", menu.coin.text);
    }

    [Fact]
    public void TheShopSellsAColourOnlyForEnoughMoneyAndMarksTheEquippedOne()
    {
        menu.OpenShop();
        Engine.Frame();
        var red = Play.Find("Color1").GetComponent<BuyColor>();
        var free = Play.Find("Color0").GetComponent<BuyColor>();
        // At 9 money the purchase is refused and nothing changes. At 15 it takes 10, leaving 5,
        // marks Color1 owned and equips it.
        PlayerPrefs.SetInt("Money", 9);
        red.BuyThisColor();
        Assert.Equal((9, 0, 0), (PlayerPrefs.GetInt("Money"), PlayerPrefs.GetInt("Color1"), PlayerPrefs.GetInt("ColorSet")));
        Assert.True(red.CostText.activeSelf && !red.ColorImg.activeSelf);
        PlayerPrefs.SetInt("Money", 15);
        red.BuyThisColor();
        Engine.Frame();
        Assert.Equal((5, 1, 1), (PlayerPrefs.GetInt("Money"), PlayerPrefs.GetInt("Color1"), PlayerPrefs.GetInt("ColorSet")));
        Assert.True(red.ColorImg.activeSelf && !red.CostText.activeSelf && red.ColorSetImg.activeSelf && !free.ColorSetImg.activeSelf);
        // Color0 is equipped again at no cost, and only the equipped colour shows its mark.
        free.BuyThisColor();
        Engine.Frame();
        Assert.Equal((5, 0), (PlayerPrefs.GetInt("Money"), PlayerPrefs.GetInt("ColorSet")));
        Assert.True(free.ColorSetImg.activeSelf && !red.ColorSetImg.activeSelf);
        menu.CloseShop();
        Assert.False(menu.PanelBuy.activeSelf);
    }

    [Fact]
    public void ASpecialBallIsOfferedForEnoughMoneyBoughtEquippedAndPutAway()
    {
        menu.OpenShop();
        var bird = Play.Find("Bird2").GetComponent<BuyBird>();
        // At 199 no panel opens, but at 250 it does. Buying takes 200, marks Bird2 owned and sets
        // Bird to 2.
        PlayerPrefs.SetInt("Money", 199);
        bird.OpenBuyPanel();
        Assert.False(bird.BuyPanel.activeSelf);
        PlayerPrefs.SetInt("Money", 250);
        bird.OpenBuyPanel();
        Assert.True(bird.BuyPanel.activeSelf);
        bird.BuyThisBird();
        Assert.Equal((50, 1, 2), (PlayerPrefs.GetInt("Money"), PlayerPrefs.GetInt("Bird2"), PlayerPrefs.GetInt("Bird")));
        Assert.True(bird.ColorSetImg.activeSelf && bird.BtnDes.activeSelf && !bird.CostText.activeSelf);
        bird.ClosePanel();
        Assert.False(bird.BuyPanel.activeSelf);
        // DesBird unequips, setting Bird to 0; opening an owned bird re-equips it with no charge
        // and no panel.
        bird.DesBird();
        Assert.Equal(0, PlayerPrefs.GetInt("Bird"));
        Assert.False(bird.ColorSetImg.activeSelf || bird.CostText.activeSelf);
        bird.OpenBuyPanel();
        Assert.Equal((2, 50), (PlayerPrefs.GetInt("Bird"), PlayerPrefs.GetInt("Money")));
        Assert.False(bird.BuyPanel.activeSelf);
    }

    [Fact]
    public void TheLeaderboardPanelOpensAndEachOfItsButtonsClosesIt()
    {
        // Each of the three actions must close the panel that was opened just before it.
        foreach (Action close in new Action[] { menu.CloseLeaderBoard, menu.ShowLeaderBoardEasy, menu.ShowLeaderBoardHard })
        {
            menu.ShowLeaderBoard();
            Assert.True(menu.PanelLeader.activeSelf);
            close();
            Assert.False(menu.PanelLeader.activeSelf);
        }
    }

    [Theory]
    [InlineData("OnPlayClickEasy", 0)]
    [InlineData("OnPlayClickHard", 1)]
    public void PlayPicksTheGameAndLoadsIt(string button, int easyHard)
    {
        // EasyHard is preset to 5 so that the asserted value can only come from the click; the
        // scene itself changes on the next frame.
        PlayerPrefs.SetInt("EasyHard", 5);
        Host.Run("click Menu " + button);
        Assert.Equal(easyHard, PlayerPrefs.GetInt("EasyHard"));
        Engine.Frame();
        Assert.Equal("Game", Engine.SceneName);
    }

    [Fact]
    public void TheStoreLinkOpensItsAddress() =>
        Assert.Contains("OpenURL market://details?id=", Play.Output(menu.GoToAngry));

    [Theory]
    [InlineData(1080, 1920, 0, 0.05f, 1, 0.9f)]
    [InlineData(1600, 1000, 0.3046875f, 0, 0.390625f, 1)]
    public void TheCameraIsLetterboxedToTenBySixteen(int width, int height, float x, float y, float w, float h)
    {
        (Screen.width, Screen.height) = (width, height);
        // Screen is static, so its size is set for this load only and restored at once. The target
        // ratio 10:16 is 0.625. At 1080x1920 the ratio is 0.5625, so the height is 0.5625/0.625 =
        // 0.9 and y is 0.05. At 1600x1000 the ratio is 1.6, so the width is 0.625/1.6 = 0.390625
        // and x is (1 - 0.390625)/2 = 0.3046875.
        Play.Load(1);
        (Screen.width, Screen.height) = (1080, 1920);
        var rect = Camera.main.rect;
        Assert.Equal(new[] { x, y, w, h }, new[] { rect.x, rect.y, rect.width, rect.height }, (a, b) => Math.Abs(a - b) < 1e-5);
    }

    [Fact]
    public void TheSaveFileIsReadAtStartAndWrittenOnQuit()
    {
        // The save goes to a fresh temporary folder; the finally block restores the old path and
        // deletes the folder.
        var (dir, old) = (Directory.CreateTempSubdirectory().FullName, Application.persistentDataPath);
        Application.persistentDataPath = dir;
        var file = Path.Combine(dir, "Save.json");
        try
        {
            Play.Load(1);
            Engine.Send("OnApplicationQuit");
            // With no file present, quitting writes the default mas of 0 to 9. A file written by
            // hand is read back on the next load, and a change to masg is written on the next
            // quit.
            Assert.Equal("{\"mas\":[0,1,2,3,4,5,6,7,8,9]}", File.ReadAllText(file));
            File.WriteAllText(file, "{\"mas\":[7,3]}");
            Play.Load(1);
            Assert.Equal(new[] { 7, 3 }, Play.Script<SaveGame>().masg);
            Play.Script<SaveGame>().masg[0] = 5;
            Engine.Send("OnApplicationQuit");
            Assert.Equal("{\"mas\":[5,3]}", File.ReadAllText(file));
        }
        finally
        {
            Application.persistentDataPath = old;
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void SpaceDividesTheFloatByTenAndLogsIt()
    {
        // The stub's Debug.Log formats with the invariant culture, so the logged text is 0.1 under
        // any locale.
        var output = Play.Output(() => Host.Run("key Space"));
        Assert.Equal(0.1f, Play.Script<floatUi>().i);
        Assert.Equal("0.1", output.Trim());
    }
}
