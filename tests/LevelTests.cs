/*
 * Drives whole runs of Level1 from the start screen and checks the level's systems from outside:
 * menus, pausing and graphics settings, movement and spawning, firing and reloading, damage to
 * enemies and player, continuing after death, the game-over screen, energy, vests and rewarded
 * videos. Each test begins with NewRun, which clears static fields and saved progress and seeds
 * only the listed keys, so every test starts from the same state. Input goes in as text commands
 * through Do. Results are read back through PlayerPrefs, static fields of GUIControls and
 * PlayerScript, and the components of named objects. Waits advance game time, so counts and
 * positions are checked within ranges where frame timing can shift them.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;
using static Game;

public class LevelTests
{
    [Fact]
    public void LevelMenuPlaysPausesAndKeepsTheGraphicsSettings()
    {
        // The saved high score of 120 appears on the level menu, and five energies let the menu
        // open normally.
        NewRun(("HighScoreInt", 120), ("PlayerTotals", 5));
        Do("click PlayButton", "click SelectGangPlay", "wait 0.05");
        Assert.Equal("High Score:\n120", Text("StartScreenHighScoreText"));
        // Energy is dropped to zero only after the menu is up, so pressing play offers a refill
        // instead of starting and leaves the game paused at a timeScale of 0.
        PlayerPrefs.SetInt("PlayerTotals", 0);
        Do("click StartScreenPlay");
        Assert.True(Shown("Refill"));
        Assert.Equal(0, Time.timeScale);
        // Declining the refill keeps the level menu, whose pause button opens the paused panel.
        Do("click RefillNo", "click StartScreenPause");
        Assert.True(Shown("Paused"));
        // Quality 3 gives high shadow resolution and the toggle gives soft shadows. Leaving the
        // graphics panel also closes the paused panel.
        Do("click PausedGraphics", "slide GraphicsQualitySlider 3", "slide ShadowsDistanceSlider 60", "toggle ShadowsToggle", "click GraphicsExit");
        Assert.False(Shown("Paused") || Shown("GraphicsGameObject"));
        Assert.Equal(LightShadowResolution.High, Script<Light>("DirectionalLight").shadowResolution);
        Assert.Equal(LightShadows.Soft, Script<Light>("DirectionalLight").shadows);
        Assert.Equal(60, QualitySettings.shadowDistance);
        // Going back to the start screen lets the second half check that the graphics choices
        // survive a fresh visit to the menu.
        Do("click StartScreenPause", "click PausedStartScreen", "wait 0.05");
        Assert.Equal("StartScreen", Host.SceneName);

        // Shadow distance is zeroed by hand, so reading 60 again proves that opening the menu
        // restores it from the saved choice.
        QualitySettings.shadowDistance = 0;
        PlayerPrefs.SetInt("PlayerTotals", 5);
        Do("click PlayButton", "click SelectGangPlay", "wait 0.05");
        Assert.Equal(3, Script<Slider>("GraphicsQualitySlider").value);
        Assert.True(Script<Toggle>("ShadowsToggle").isOn);
        Assert.Equal(LightShadowResolution.High, Script<Light>("DirectionalLight").shadowResolution);
        Assert.Equal(60, QualitySettings.shadowDistance);
        // With energy back at five, play closes the start screen and sets timeScale back to 1.
        Do("click StartScreenPlay", "wait 0.05");
        Assert.False(Shown("StartScreen"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RunMovesOnSpawnsTheGangsRoadAndEnemiesAndLevelsUpEveryTenSeconds()
    {
        // Mission 6 comes after gang 1's last mission, so pressing play saves gang 2. Only enemies
        // 2 and 5 and plain Trees pieces appear, never enemy 1 or TreesP.
        NewRun(("CurrentMission", 6));
        Play();
        Assert.Equal(2, Saved("GangInt"));
        // The slider sets the player's x exactly. A wait of 10.2 s passes the ten-second level-up,
        // and a z of 45 to 55 means a forward speed of roughly five units a second.
        Do("slide Slider 1.5", "wait 10.2");
        var player = Object("Player").transform.position;
        Assert.Equal(1.5f, player.x);
        Assert.InRange(player.z, 45, 55);
        Assert.True(Count("Cube(Clone)") >= 2);
        Assert.True(Count("Trees(Clone)") >= 2);
        Assert.Equal(0, Count("TreesP(Clone)"));
        Assert.True(Count("2(Clone)") + Count("5(Clone)") > 0);
        Assert.Equal(0, Count("1(Clone)"));
        // Reaching level 2 sets the speed-up to 6 and enemy 2's shoot timer to 0.76.
        Assert.Equal(2, GUIControls.CurrentLevel);
        Assert.Equal("Level 2!", Text("LevelUpText"));
        Assert.Equal(6, PlayerScript.SpeedUp);
        Assert.Equal(0.76f, Script<EnemyScript>("2").ShootTimer1P, 3);
        // A road piece the player has touched is removed about ten seconds later: it is still
        // there after 9.9 s and gone by 10.1 s.
        var roadPiece = Host.Find("Cube(Clone)");
        Do("bump Player Cube(Clone)", "wait 9.9");
        Assert.Contains(roadPiece, Host.Objects());
        Do("wait 0.2");
        Assert.DoesNotContain(roadPiece, Host.Objects());
    }

    [Fact]
    public void GunFiresTheSelectedWeaponAtItsRateAndReloadsItsMagazine()
    {
        // Mission 5 counts shots, so its static counter serves as a shot counter here. An M4
        // upgraded twice fires 11 to 13 times in a second.
        NewRun(("SelectedWeapon", 4), ("OwnWeapon4", 1), ("TimesUpgradedM4", 2), ("CurrentMission", 5));
        Play();
        var gun = Script<GunScript>("Gun");
        int before = GUIControls.Mission5TimesShot;
        Do("wait 1");
        Assert.InRange(GUIControls.Mission5TimesShot - before, 11, 13);
        // The magazine holds 40, so rounds left plus rounds fired equal 40 until the first reload.
        Assert.Equal(40, gun.TotalBullets + GUIControls.Mission5TimesShot);
        Assert.True(Count("Sphere(Clone)") > 0);
        // Firing the M4 plays its muzzle flash.
        Assert.True(Script<ParticleSystem>("M4Flash").timesPlayed > 0);
        // Once the magazine is empty, firing pauses for a reload. The count is still 40 after 0.6
        // s and rises past 40 within another 0.2 s.
        WaitUntil(() => gun.TotalBullets == 0);
        Do("wait 0.6");
        Assert.Equal(40, GUIControls.Mission5TimesShot);
        Do("wait 0.2");
        Assert.True(GUIControls.Mission5TimesShot > 40);
    }

    [Fact]
    public void EnemiesFireWhenLevelTakeDamageAndDropTheirRewardsWhenKilled()
    {
        // Mission 7 counts kills of enemy 5, and the M4 supplies the player's bullets for the hits
        // below.
        NewRun(("SelectedWeapon", 4), ("OwnWeapon4", 1), ("CurrentMission", 7));
        Play();
        WaitUntil(() => Count("2(Clone)") > 0);
        var enemy = Object("2(Clone)");
        // After a second at x 10, no enemy bullet has appeared at the enemy's x. The enemy fires
        // only once the player is steered level with it.
        Do("slide Slider 10", "wait 1");
        Func<bool> firedAtPlayer = () => Host.Objects().Any(o => o.name == "Sphere (1)(Clone)" && o.transform.position.x == enemy.transform.position.x);
        Assert.False(firedAtPlayer());
        WaitForEnemyBullet("2(Clone)");

        // Each hit shortens the enemy's bar of underscores: four left and green after the first
        // hit, two left and red after the second.
        Do("hit 2(Clone) Sphere(Clone)");
        Assert.Equal("____", enemy.GetComponentInChildren<TextMesh>().text);
        Assert.Equal(Color.green, enemy.GetComponentInChildren<TextMesh>().color);
        Do("hit 2(Clone) Sphere(Clone)");
        Assert.Equal("__", enemy.GetComponentInChildren<TextMesh>().text);
        Assert.Equal(Color.red, enemy.GetComponentInChildren<TextMesh>().color);
        // Killing enemy 2 is worth about 70 points. The range allows for score that builds up over
        // time while the kill takes place.
        int score = Script<GUIControls>("GUI").PlayerScore;
        Kill("2(Clone)");
        Assert.InRange(Script<GUIControls>("GUI").PlayerScore - score, 70, 72);
        Assert.Equal(1, PlayerScript.TotalEnemiesShot);
        Assert.DoesNotContain(enemy, Host.Objects());
        // The dropped reward pays 10 coins and the dropped gem 5 gems.
        Do("hit Player Reward", "hit Player Gem", "wait 0.05");
        Assert.Equal("10", Text("CoinsText"));
        Assert.Equal("5", Text("GemsText"));

        // A kill of enemy 5 moves mission 7 to one of five.
        WaitUntil(() => Count("5(Clone)") > 0);
        Kill("5(Clone)");
        Assert.Equal(1, GUIControls.Mission7ShotY);
        Assert.Equal("1/5", Text("MissionCompletionText"));
    }

    [Fact]
    public void PlayerLosesArmourFirstThenHealthAndABoxRestoresIt()
    {
        // One stored vest, put on at the start, takes damage before health does.
        NewRun(("CurrentMission", 3), ("TotalBulletproofVests", 1));
        Play();
        Do("click VestButton");
        var player = Script<PlayerScript>("Player");
        // An enemy bullet takes 50 armour and no health. The next bump removes the vest and its
        // armour bar, and a second bump takes 50 health.
        WaitForEnemyBullet("1(Clone)");
        Do("hit Player Sphere (1)(Clone)", "wait 0.05");
        Assert.Equal(100, player.PlayerTotals);
        Assert.Equal(50, Script<Slider>("PlayerArmorSlider").value);
        Do("bump Player 1(Clone)", "wait 0.05");
        Assert.False(Shown("PlayerArmorSlider"));
        Assert.False(GUIControls.WithVest);
        Do("bump Player 1(Clone)", "wait 0.05");
        Assert.Equal(50, player.PlayerTotals);
        // A further enemy bullet takes 10 health, from 50 to 40, and turns the health colour red.
        WaitForEnemyBullet("1(Clone)");
        Do("hit Player Sphere (1)(Clone)", "wait 0.05");
        Assert.Equal(40, player.PlayerTotals);
        Assert.Equal(40, Script<Slider>("PlayerTotalsSlider").value);
        Assert.Equal(Color.red, Script<RawImage>("PlayerTotalsColor").color);
        // Picking up a box refills health to 100, turns the colour green and removes the box.
        WaitUntil(() => Count("Box(Clone)") > 0);
        Do("hit Player Box(Clone)", "wait 0.05");
        Assert.Equal(100, player.PlayerTotals);
        Assert.Equal(Color.green, Script<RawImage>("PlayerTotalsColor").color);
        Assert.Equal(0, Count("Box(Clone)"));
    }

    [Fact]
    public void OutOfHealthOffersAVideoThenGemsAndNoEndsTheGame()
    {
        // The first continue is paid by a video and the second by 100 gems, which spends all 100
        // held. The third asks 300, so its button becomes Get Gems and opens the gem video offer.
        NewRun(("CurrentMission", 5), ("TotalGemsInt", 100));
        Play();
        Die();
        Assert.Equal("Watch a quick video\nto continue playing?", Text("ContinuePlayingText"));
        // The video continue restores full health of 100 and closes the panel. The "Ad shown:
        // video" output is checked at the end of the test.
        Do("click ContinuePlayingYes", "wait 0.05");
        Assert.False(Shown("ContinuePlaying"));
        Assert.Equal(100, Script<PlayerScript>("Player").PlayerTotals);
        Do("wait 5");
        Die();
        Assert.Equal("Continue playing\nfor 100 gems?", Text("ContinuePlayingText"));
        Do("click ContinuePlayingYes", "wait 5");
        Die();
        Assert.Equal(0, Saved("TotalGemsInt"));
        Assert.Equal("Continue playing\nfor 300 gems?", Text("ContinuePlayingText"));
        Assert.Equal("Get Gems", Text("ContinuePlayingYes"));
        Do("click ContinuePlayingYes");
        Assert.True(Shown("GemsVideo"));

        // Declining gems and then declining to continue ends the run. The score is saved as the
        // high score, the shot counter is saved, and energy is saved as 4 after the run's one.
        Do("click GetGemsNo", "wait 50", "click ContinuePlayingNo", "wait 0.05");
        int score = Script<GUIControls>("GUI").PlayerScore;
        Assert.True(Shown("GameOverGameObject"));
        Assert.Equal("Score: " + score, Text("GameOverScoreText"));
        Assert.Equal("Best: " + score, Text("GameOverHighScoreText"));
        Assert.Equal(score, Saved("HighScoreInt"));
        Assert.Equal(GUIControls.Mission5TimesShot, Saved("Mission5TimesShot"));
        Assert.Equal(4, Saved("PlayerTotals"));
        Assert.Contains("Ad shown: video", Output.ToString());
    }

    [Fact]
    public void GameOverScreenDoublesRewardsReportsTheScoreAndRestartsWhileEnergyLasts()
    {
        // Coins and gems collected in the run are paid again by the double button, and the run can
        // be restarted only while energy remains.
        NewRun(("CurrentMission", 3));
        Play();
        WaitUntil(() => Count("1(Clone)") > 0);
        Kill("1(Clone)");
        // Three presses of w spend three energies, so the run's own energy leaves one.
        Do("hit Player Reward", "hit Player Gem", "key w", "key w", "key w");
        Die();
        Do("click ContinuePlayingNo", "wait 0.05");
        Assert.Equal("10", Text("CoinsReward"));
        // Doubling writes twice the run's 10 coins and 5 gems to the totals and hides the button.
        Do("click DoubleRewards", "wait 0.05");
        Assert.Equal(20, Saved("TotalCoinsInt"));
        Assert.Equal(10, Saved("TotalGemsInt"));
        Assert.Equal("20", Text("CoinsReward"));
        Assert.Equal("10", Text("GemsReward"));
        Assert.False(Shown("DoubleRewards"));
        // The leaderboard button reports the saved best score to the social platform, which the
        // test reads from console output.
        Do("click Leaderboards");
        Assert.Contains("Leaderboard LEADERBOARD_ID_PLACEHOLDER: best score " + Saved("HighScoreInt"), Output.ToString());
        Assert.Equal(1, Saved("PlayerTotals"));
        Do("click ShowStartScreenButton");
        Assert.True(Shown("Paused"));
        // Restarting starts Level1 unpaused with the last energy. After that run ends, restart
        // finds none left and offers a refill.
        Do("click RestartGame", "wait 0.05");
        Assert.Equal("Level1", Host.SceneName);
        Assert.False(Shown("StartScreen"));
        Assert.Equal(1, Time.timeScale);

        Die();
        Do("click ContinuePlayingNo", "wait 0.05", "click RestartGame");
        Assert.True(Shown("Refill"));
        // The store button on the game-over panel returns to the start screen.
        Do("click GameOverStore", "wait 0.05");
        Assert.Equal("StartScreen", Host.SceneName);
    }

    [Fact]
    public void EnergyComesBackAfterHalfAnHourAndRefillsForGems()
    {
        // The w key spends one energy and saves under "New" a due time about thirty minutes ahead.
        NewRun(("TotalGemsInt", 500));
        Do("click PlayButton", "click SelectGangPlay", "wait 0.05", "key w", "wait 0.05");
        Assert.Equal("4", Text("TotalsText"));
        Assert.True(DateTime.Parse(PlayerPrefs.GetString("New")) > DateTime.Now.AddMinutes(29));
        // Already past, and never in the hour after midnight, when the countdown is not written.
        PlayerPrefs.SetString("New", DateTime.Today.AddSeconds(-1).ToString());
        // Once the saved due time has passed, energy comes back to the full 5 and the timer text
        // reads 5/5.
        Do("wait 0.05");
        Assert.Equal(5, Saved("PlayerTotals"));
        Assert.Equal("5/5", Text("TimeText"));

        Do("key w", "click TotalsButton");
        Assert.True(Shown("Refill"));
        // A refill costs the 500 gems held here and brings energy back to 5.
        Do("click RefillYes");
        Assert.Equal(5, Saved("PlayerTotals"));
        Assert.Equal(0, Saved("TotalGemsInt"));
        Assert.False(Shown("Refill"));
        // With no gems left, accepting the refill opens the gem video offer instead.
        Do("key w", "click TotalsButton", "click RefillYes");
        Assert.True(Shown("GemsVideo"));
        Do("click RefillNo");
        Assert.False(Shown("Refill"));
    }

    [Fact]
    public void VestIsBoughtForCoinsOrGemsAndPutOnInTheFirstFiveSeconds()
    {
        // From 500 coins and 100 gems, one vest is bought with each, so a vest costs 500 coins or
        // 100 gems. The purchase panel keeps the game paused.
        NewRun(("CurrentMission", 3), ("TotalCoinsInt", 500), ("TotalGemsInt", 100));
        Play();
        Do("click VestButton");
        Assert.True(Shown("BuyVest"));
        Assert.Equal(0, Time.timeScale);
        Do("click BuyVestC", "click BuyVestG");
        Assert.Equal(2, Saved("TotalBulletproofVests"));
        Assert.Equal(0, Saved("TotalCoinsInt"));
        Assert.Equal(0, Saved("TotalGemsInt"));
        // Without coins, buying again opens the coin video offer.
        Do("click BuyVestC");
        Assert.True(Shown("CoinsVideo"));
        Do("click GetCoinsNo", "click BuyVestX", "wait 0.05");
        Assert.Equal("2", Text("TotalBulletproofVests"));
        // Putting a vest on uses one of the two, unpauses, shows the armour bar and hides the
        // button.
        Do("click VestButton", "wait 0.05");
        Assert.Equal(1, Time.timeScale);
        Assert.True(GUIControls.WithVest);
        Assert.Equal(1, Saved("TotalBulletproofVests"));
        Assert.True(Shown("PlayerArmorSlider"));
        Assert.False(Shown("VestButton"));

        // With no vests, the button still shows, but only for the first five seconds of a run.
        NewRun(("CurrentMission", 3));
        Play();
        Assert.True(Shown("VestButton"));
        Do("wait 5");
        Assert.False(Shown("VestButton"));
    }

    [Fact]
    public void LevelRewardedVideosPayCoinsAndGems()
    {
        // An accepted coin video pays 1000 coins and a gem video 100 gems. Declining either closes
        // its offer.
        NewRun();
        Do("click PlayButton", "click SelectGangPlay", "wait 0.05", "click CoinsButton", "click GetCoinsYes", "wait 0.05");
        Assert.Equal(1000, Saved("TotalCoinsInt"));
        Assert.False(Shown("CoinsVideo"));
        Do("click GemsButton", "click GetGemsYes", "wait 0.05");
        Assert.Equal(100, Saved("TotalGemsInt"));
        Assert.Equal("100", Text("TotalGemsText"));
        Do("click CoinsButton", "click GetCoinsNo", "click GemsButton", "click GetGemsNo");
        Assert.False(Shown("CoinsVideo") || Shown("GemsVideo"));
    }

    [Fact]
    public void LevelTestKeysUseEnergyGiveGemsAndResetProgress()
    {
        // The w key spends one energy, r adds 100 gems, and x clears the gems and the mission
        // progress.
        NewRun();
        Do("click PlayButton", "click SelectGangPlay", "wait 0.05", "key w", "key r");
        Assert.Equal(4, Saved("PlayerTotals"));
        Assert.Equal(100, Saved("TotalGemsInt"));
        Do("key x");
        Assert.Equal(0, Saved("TotalGemsInt"));
        Assert.Equal(0, Saved("CurrentMission"));
    }
}
