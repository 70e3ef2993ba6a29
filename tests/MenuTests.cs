/*
 * Drives the main menu through the Play harness's script lines, where click names an object and a
 * button and wait advances game time. Each test then checks GameManager's panels, texts and the
 * lines the game printed. Every test begins in the scene Play has already started, so tests that
 * write PlayerPrefs press home afterwards, which reloads the scene, before checking the texts.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// Looked up on each use because the home button replaces the GameManager with a new one, and
    /// the old reference is then destroyed.
    /// </summary>
    GameManager Game => GameManager.instance;

    [Fact]
    public void StartShowsCoinsBestAndPlayerRequestsBannerAndCyclesEffects()
    {
        PlayerPrefs.SetInt("TotalCash", 40);
        PlayerPrefs.SetInt("scoreMax", 7);
        PlayerPrefs.SetInt("SelectPlayer", 1);
        // Home reloads the scene so the coins, best and player choice written above are read, and
        // the short wait lets the new scene run its start.
        string shown = Run("click GameManager homeBtn", "wait 0.02");
        Assert.Equal("40", Game.totalCash.text);
        Assert.Equal("7", Game.highScore.text);
        Assert.True(Game.bladeImage.activeSelf);
        Assert.False(Game.arrowImage.activeSelf);
        Assert.Contains("banner created", shown);
        // The effect's timer counts from the reload, including the 0.02 s waited after the click:
        // hidden at 59.92 s, shown at 60.12, hidden again at 65.12, still hidden at 84.82 and
        // shown at 85.22.
        GameObject effect = Game.particalSystem[0];
        Run("wait 59.9");
        Assert.False(effect.activeSelf);
        Run("wait 0.2");
        Assert.True(effect.activeSelf);
        Run("wait 5");
        Assert.False(effect.activeSelf);
        Run("wait 19.7");
        Assert.False(effect.activeSelf);
        Run("wait 0.4");
        Assert.True(effect.activeSelf);
    }

    [Fact]
    public void ChosenPlayerIsShownAndPlays()
    {
        Run("click GameManager playerSelectBtn 1");
        Assert.True(Game.bladeImage.activeSelf);
        Assert.False(Game.arrowImage.activeSelf);
        Run("click Uimanager playBtn", "wait 0.1");
        Assert.True(Controil.instance.bladePlayerBool);
        Assert.False(Game.gameObjectToEnable[2].activeSelf);
        Run("click GameManager playerSelectBtn 0");
        Assert.True(Game.arrowImage.activeSelf);
    }

    [Fact]
    public void PanelsOpenAndCloseAndTheShopTakesTheBanner()
    {
        Run("click GameManager settingBtn");
        Assert.True(Game.settingPanel.activeSelf);
        // Opening settings hides both twoPlayer objects, and closing it brings them back without
        // printing anything about the banner.
        Assert.False(Game.twoPlayer[0].activeSelf || Game.twoPlayer[1].activeSelf);
        Assert.DoesNotContain("banner", Run("click GameManager backBtn"));
        Assert.False(Game.settingPanel.activeSelf);
        Assert.True(Game.twoPlayer[0].activeSelf && Game.twoPlayer[1].activeSelf);
        Run("click GameManager leaderBordBtn");
        Assert.True(Game.leaderboardPanel.activeSelf);
        Assert.False(Game.twoPlayer[0].activeSelf);
        Assert.Contains("banner destroyed", Run("click GameManager backBtn", "click GameManager shopBtn"));
        Assert.False(Game.leaderboardPanel.activeSelf);
        Assert.True(Game.shopPanel.activeSelf);
        Assert.Contains("banner created", Run("click GameManager backBtn"));
        Assert.False(Game.shopPanel.activeSelf);
    }

    [Fact]
    public void SoundAndMusicSwapTheirButtons()
    {
        Run("click GameManager soundOnOff 0", "click GameManager musicOnOff 0");
        Assert.True(Game.soundBtn[1].activeSelf && Game.musicBtn[1].activeSelf);
        Assert.False(Game.soundBtn[0].activeSelf || Game.musicBtn[0].activeSelf || Game.musicSound.activeSelf);
        Run("click GameManager soundOnOff 1", "click GameManager musicOnOff 1");
        Assert.True(Game.soundBtn[0].activeSelf && Game.musicBtn[0].activeSelf && Game.musicSound.activeSelf);
        Assert.False(Game.soundBtn[1].activeSelf || Game.musicBtn[1].activeSelf);
    }

    [Fact]
    public void RateOpensTheStoreAndExitQuits()
    {
        Assert.Contains("url opened: https://play.google.com/store/apps/details?id=com.example.arrowgame", Run("click GameManager rateBtn"));
        Assert.Contains("quit", Run("click GameManager exitBtn"));
        Assert.True(Engine.quitting);
    }

    [Fact]
    public void PauseStopsTimeAndShowsAnAdAndResumeBringsTheRoundBack()
    {
        Run("click Uimanager playBtn", "wait 0.1");
        // A round must be running for pause to act; here it shows an interstitial, stops time and
        // hides gameplay objects 0 and 2.
        Assert.Contains("ad: interstitial shown", Run("click GameManager pauseBtn"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Game.pausePanel.activeSelf);
        Assert.False(Game.gameObjectToEnable[0].activeSelf || Game.gameObjectToEnable[2].activeSelf);
        Run("click GameManager resumeBtn");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Game.pausePanel.activeSelf);
        Assert.True(Game.gameObjectToEnable[0].activeSelf && Game.gameObjectToEnable[2].activeSelf);
        Assert.False(Game.gameObjectToEnable[3].activeSelf);
    }

    [Fact]
    public void PauseDoesNothingOnceTheRoundIsLost()
    {
        Run("click Uimanager playBtn", "wait 0.1");
        // OnDie is called directly to lose the round, and after that pause prints no ad and leaves
        // time and the pause panel as they were.
        Controil.instance.OnDie();
        Assert.DoesNotContain("ad:", Run("click GameManager pauseBtn"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(Game.pausePanel.activeSelf);
    }

    [Fact]
    public void HomeReloadsTheSceneKeepingCoinsAndBest()
    {
        PlayerPrefs.SetInt("TotalCash", 30);
        PlayerPrefs.SetInt("scoreMax", 4);
        // Home is pressed while paused, with timeScale at 0, so the check below shows the reload
        // sets time back to 1.
        Run("click Uimanager playBtn", "wait 0.1", "click GameManager pauseBtn");
        GameManager old = Game;
        string shown = Run("click GameManager homeBtn", "wait 0.1");
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("banner destroyed", shown);
        // A destroyed Unity object converts to false, so this proves the reload removed the old
        // GameManager.
        Assert.False(old);
        Assert.False(Uimanager.instance.isPlay);
        Assert.Equal("30", Game.totalCash.text);
        Assert.Equal("4", Game.highScore.text);
    }
}
