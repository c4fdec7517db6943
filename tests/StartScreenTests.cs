/*
 * Drives the start screen through scripted clicks, key presses and short waits, then checks
 * on-screen texts, visibility, slider values, saved preference integers and the host's scene and
 * quit state. Each test starts with NewRun, seeded with preference name and value pairs, sends its
 * steps through Do, and reads results back through Text, Shown, Saved and Script. Clicks that
 * change the weapon or gang shown are followed by a wait before any text is read.
 */
using System.Collections.Generic;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;
using static Game;

public class StartScreenTests
{
    [Fact]
    public void WeaponBrowserShowsEachWeaponAndStopsAtTheEnds()
    {
        NewRun(("OwnWeapon4", 1), ("TimesUpgradedM4", 2));
        // Pressing PreviousWeapon right after loading still shows the UZI, which checks the lower
        // end; with no upgrades it is at 0/5 and its next upgrade costs 1000.
        Do("click PreviousWeapon", "wait 0.05");
        Assert.Equal("UZI", Text("WeaponText"));
        Assert.Equal("UPGRADE: 0/5", Text("UpgradeWeapon"));
        Assert.Equal("NEXT UPGRADE: 1000", Text("BuyWeaponText"));
        Assert.Equal("PLAY", Text("PlayButton"));
        var names = new List<string>();
        // Seven clicks go past the six weapons that follow the UZI, so the last two names are both
        // M82 SNIPER, which checks the upper end.
        for (int i = 0; i < 7; i++)
        {
            Do("click NextWeapon", "wait 0.05");
            names.Add(Text("WeaponText"));
            // MG5 is not owned in this run, so the upgrade label is hidden and both prices show:
            // 15000 coins or 1000 gems.
            if (names.Count == 1)
            {
                Assert.False(Shown("UpgradeWeapon"));
                Assert.Equal("15000", Text("BuyWeapon"));
                Assert.Equal("1000", Text("BuyWeaponG"));
                Assert.Equal("BUY WEAPON", Text("BuyWeaponText"));
            }
            // The third step is the M4, owned through the OwnWeapon4 seed with two upgrades saved,
            // so it reads 2/5 with a next upgrade of 200 and offers SELECT.
            if (names.Count == 3)
            {
                Assert.Equal("UPGRADE: 2/5", Text("UpgradeWeapon"));
                Assert.Equal("NEXT UPGRADE: 200", Text("BuyWeaponText"));
                Assert.Equal(new[] { 5f, 9f, 8f }, new[] { Script<Slider>("Slider1").value, Script<Slider>("Slider2").value, Script<Slider>("Slider3").value });
                Assert.Equal("M4Texture", Script<RawImage>("Weapon").texture.name);
                Assert.Equal("SELECT", Text("PlayButton"));
            }
        }
        Assert.Equal(new[] { "MG5", "12 G SHOTGUN", "M4 RIFLE", "AK RIFLE", "FN-S RIFLE", "M82 SNIPER", "M82 SNIPER" }, names);
        Assert.Equal("100000", Text("BuyWeapon"));
        Assert.Equal("8000", Text("BuyWeaponG"));
    }

    [Fact]
    public void FirstUpgradeCostsCoinsLaterOnesGemsAndShortfallOpensThePrompt()
    {
        // With no coins saved, the first upgrade opens the coins prompt and the upgrade count
        // stays at 0.
        NewRun();
        Do("click UpgradeWeapon");
        Assert.True(Shown("CoinsVideo"));
        Assert.Equal(0, Saved("TimesUpgradedUZI"));

        // Exactly 1000 coins pay the first upgrade and leave 0; the label then asks 100 for the
        // next one.
        NewRun(("TotalCoinsInt", 1000), ("TotalGemsInt", 100));
        Do("click UpgradeWeapon", "wait 0.05");
        Assert.Equal(1, Saved("TimesUpgradedUZI"));
        Assert.Equal(0, Saved("TotalCoinsInt"));
        Assert.Equal("UPGRADE: 1/5", Text("UpgradeWeapon"));
        Assert.Equal("NEXT UPGRADE: 100", Text("BuyWeaponText"));
        // The second click spends all 100 gems; the third finds no gems, opens the gems prompt and
        // leaves the count at 2.
        Do("click UpgradeWeapon", "wait 0.05", "click UpgradeWeapon", "wait 0.05");
        Assert.Equal(2, Saved("TimesUpgradedUZI"));
        Assert.Equal(0, Saved("TotalGemsInt"));
        Assert.True(Shown("GemsVideo"));
        Assert.False(Shown("CoinsVideo"));
    }

    [Fact]
    public void WeaponsAreBoughtWithCoinsOrGemsAndShortfallOpensThePrompt()
    {
        // The seeds match the prices exactly: MG5 for 15000 coins, then the M4 two steps later for
        // its gem price, each leaving 0.
        NewRun(("TotalCoinsInt", 15000), ("TotalGemsInt", 1500));
        Do("click NextWeapon", "wait 0.05", "click BuyWeapon", "wait 0.05");
        Assert.Equal(1, Saved("OwnWeapon2"));
        Assert.Equal(0, Saved("TotalCoinsInt"));
        Assert.Equal("UPGRADE: 0/5", Text("UpgradeWeapon"));
        Assert.Equal("SELECT", Text("PlayButton"));
        Do("click NextWeapon", "wait 0.05", "click NextWeapon", "wait 0.05", "click BuyWeaponG", "wait 0.05");
        Assert.Equal(1, Saved("OwnWeapon4"));
        Assert.Equal(0, Saved("TotalGemsInt"));
        // The AK, saved as OwnWeapon5, is then unaffordable in coins and in gems.
        Do("click NextWeapon", "wait 0.05", "click BuyWeapon");
        Assert.True(Shown("CoinsVideo"));
        // GetCoinsNo closes the coins prompt before the gem purchase is tried.
        Do("click GetCoinsNo", "click BuyWeaponG");
        Assert.True(Shown("GemsVideo"));
        Assert.Equal(0, Saved("OwnWeapon5"));
    }

    [Fact]
    public void SelectedWeaponAndChosenGangStartTheLevel()
    {
        NewRun(("OwnWeapon2", 1));
        // The first PlayButton press on an owned weapon that is not selected saves it as
        // SelectedWeapon; only the next press opens gang selection.
        Do("click NextWeapon", "wait 0.05", "click PlayButton", "wait 0.05");
        Assert.Equal(2, Saved("SelectedWeapon"));
        Assert.Equal("PLAY", Text("PlayButton"));
        Assert.False(Shown("SelectGang"));
        Do("click PlayButton", "wait 0.05");
        Assert.True(Shown("SelectGang"));
        Assert.False(Shown("SelectWeapons"));
        Assert.Equal("0/5 MISSIONS COMPLETED", Text("GangCompletionText"));
        // With no CurrentMission saved, the second gang is locked and the first one stays shown.
        Do("click NextGang", "wait 0.05");
        Assert.True(Shown("Locked"));
        Assert.True(Shown("Gang1"));
        Do("click LockedContinue", "click SelectGangClose");
        Assert.False(Shown("Locked"));
        Assert.True(Shown("SelectWeapons"));

        // With CurrentMission at 7, gang selection opens on the second gang at 1/5, while the
        // first gang reads 5/5.
        PlayerPrefs.SetInt("CurrentMission", 7);
        Do("click PlayButton", "wait 0.05");
        Assert.True(Shown("Gang2"));
        Assert.Equal("1/5 MISSIONS COMPLETED", Text("GangCompletionText"));
        Assert.Equal("+5 SCORE MULTIPLIER", Text("GangMultiplierText"));
        Do("click PreviousGang", "wait 0.05");
        Assert.Equal("5/5 MISSIONS COMPLETED", Text("GangCompletionText"));
        Do("click NextGang", "wait 0.05", "click SelectGangPlay", "wait 0.05");
        // Playing loads Level1, saves the chosen gang, and the MG5 selected earlier sets WithMG on
        // the player.
        Assert.Equal("Level1", Host.SceneName);
        Assert.Equal(2, Saved("GangInt"));
        Assert.True(Script<IKControl>("Player").WithMG);
    }

    [Fact]
    public void PauseMenuAsksBeforeOpeningThePrivacyPolicyOrQuitting()
    {
        NewRun();
        // The privacy policy and exit actions each ask for confirmation first; only Yes opens the
        // address or quits.
        Do("click PauseButton", "click PausePrivacyPolicy");
        Assert.Equal("Privacy Policy", Text("PauseTextTitle"));
        Do("click PauseTextYes");
        Assert.Contains("Opened address: https://privacy-policy.example/game", Output.ToString());
        Do("click PauseTextNo");
        Assert.False(Shown("PauseTextGameObject"));
        Do("click PauseClose");
        Assert.False(Shown("PauseMenu"));
        Do("click PauseButton", "click PauseExitGame");
        Assert.False(Host.Quit);
        Do("click PauseTextYes");
        Assert.True(Host.Quit);
    }

    [Fact]
    public void RewardedVideosPayCoinsAndGemsAndNoClosesThePrompt()
    {
        NewRun();
        // A rewarded coin video pays 1000 coins and a gem video pays 100 gems, and each prompt
        // closes afterwards.
        Do("click CoinsButton", "click GetCoinsYes", "wait 0.05");
        Assert.Equal(1000, Saved("TotalCoinsInt"));
        Assert.Equal("1000", Text("TotalCoins"));
        Assert.False(Shown("CoinsVideo"));
        Do("click GemsButton", "click GetGemsYes", "wait 0.05");
        Assert.Equal(100, Saved("TotalGemsInt"));
        Assert.Equal("100", Text("TotalGems"));
        Assert.False(Shown("GemsVideo"));
        // Answering No closes both prompts and leaves the totals unchanged.
        Do("click CoinsButton", "click GetCoinsNo", "click GemsButton", "click GetGemsNo", "wait 0.05");
        Assert.False(Shown("CoinsVideo") || Shown("GemsVideo"));
        Assert.Equal(1000, Saved("TotalCoinsInt"));
        Assert.Equal(100, Saved("TotalGemsInt"));
    }

    [Fact]
    public void PlayGamesIsActivatedAndSignedInOncePerRunAndNotificationsSetUp()
    {
        NewRun();
        Assert.IsType<PlayGamesPlatform>(Social.Active);
        Assert.True(Social.localUser.authenticated);
        Assert.Equal("YOUR_ONESIGNAL_APP_ID", OneSignal.AppId);
        Assert.Equal(OneSignal.OSInFocusDisplayOption.Notification, OneSignal.inFocusDisplayType);
        // After Social.Active is replaced and the scene is loaded again, it stays replaced, so
        // activation runs only once per run.
        Social.Active = new Local();
        Host.Load("StartScreen");
        Host.RunFrame();
        Assert.IsType<Local>(Social.Active);
    }

    [Fact]
    public void TestKeysMoveTheMissionOnGiveGemsAndResetProgress()
    {
        NewRun(("CurrentMission", 2));
        // T and R together move the mission from 2 to 3 and add 500 gems; X then sets both back to
        // 0.
        Do("key T", "key R");
        Assert.Equal(3, Saved("CurrentMission"));
        Assert.Equal(500, Saved("TotalGemsInt"));
        Do("key X");
        Assert.Equal(0, Saved("CurrentMission"));
        Assert.Equal(0, Saved("TotalGemsInt"));
    }
}
