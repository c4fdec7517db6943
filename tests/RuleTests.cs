/*
 * Checks the number rules behind weapon upgrades, damage per hit, fire rate, the price of
 * continuing and the energy countdown, each by seeding saved progress and comparing results with
 * fixed values. In the theories the weapon number picks the matching OwnWeapon key, and each case
 * names the TimesUpgraded key for that weapon.
 */
using System;
using UnityEngine;
using Xunit;
using static Game;

public class RuleTests
{
    [Fact]
    public void UpgradeLadderChargesEachLevelsPriceUntilFullyUpgraded()
    {
        NewRun(("TotalCoinsInt", 1000), ("TotalGemsInt", 800));
        var gems = new int[5];
        for (int level = 1; level <= 5; level++)
        {
            Do("click UpgradeWeapon", "wait 0.05");
            Assert.Equal(level, Saved("TimesUpgradedUZI"));
            gems[level - 1] = Saved("TotalGemsInt");
        }
        // Across the five levels gems fall by 0, 100, 100, 300 and 300, and all 1000 coins are
        // spent.
        Assert.Equal(new[] { 800, 700, 600, 300, 0 }, gems);
        Assert.Equal(0, Saved("TotalCoinsInt"));
        Assert.Equal("FULLY UPGRADED", Text("BuyWeaponText"));
        // A fully upgraded UZI shows stat bars of 4, 9 and 10.
        Assert.Equal(new[] { 4f, 9f, 10f }, new[] { Script<UnityEngine.UI.Slider>("Slider1").value, Script<UnityEngine.UI.Slider>("Slider2").value, Script<UnityEngine.UI.Slider>("Slider3").value });
        // A sixth press neither upgrades nor opens the gem video offer.
        Do("click UpgradeWeapon", "wait 0.05");
        Assert.Equal(5, Saved("TimesUpgradedUZI"));
        Assert.False(Shown("GemsVideo"));
    }

    [Theory]
    [InlineData(1, "TimesUpgradedUZI", 0, 20)]
    [InlineData(1, "TimesUpgradedUZI", 4, 30)]
    [InlineData(3, "TimesUpgradedG12", 5, 85)]
    [InlineData(6, "TimesUpgradedSC", 3, 80)]
    [InlineData(7, "TimesUpgradedM82", 0, 100)]
    public void EachHitTakesTheWeaponsDamageForItsUpgrade(int weapon, string upgrades, int times, int damage)
    {
        // Enemies start with 100 health. For example, the UZI takes 20 with no upgrades and 30
        // after four.
        NewRun(("SelectedWeapon", weapon), ("OwnWeapon" + weapon, 1), (upgrades, times));
        Play();
        WaitUntil(() => Count("1(Clone)") > 0);
        Do("wait 0.05", "hit 1(Clone) Sphere(Clone)");
        Assert.Equal(100 - damage, Object("1(Clone)").GetComponent<EnemyScript>().EnemyTotals);
    }

    // At 60 frames a second the timer fires on whole frames: 0.1 s takes 7 of them, 0.12 s 8.
    [Theory]
    [InlineData(4, "TimesUpgradedM4", 0, 17)]
    [InlineData(3, "TimesUpgradedG12", 3, 5)]
    [InlineData(7, "TimesUpgradedM82", 3, 8)]
    [InlineData(5, "TimesUpgradedAK", 0, 15)]
    public void GunFiresFasterWithItsUpgrades(int weapon, string upgrades, int times, int shotsInTwoSeconds)
    {
        // Two seconds are 120 frames. At 7 frames a shot that gives 17 shots, the M4 case, and at
        // 8 frames it gives 15, the AK case, with one shot of slack either way.
        NewRun(("SelectedWeapon", weapon), ("OwnWeapon" + weapon, 1), (upgrades, times), ("CurrentMission", 5));
        Play();
        int before = GUIControls.Mission5TimesShot;
        Do("wait 2");
        Assert.InRange(GUIControls.Mission5TimesShot - before, shotsInTwoSeconds - 1, shotsInTwoSeconds + 1);
    }

    [Fact]
    public void ContinuingCostsAVideoThenMoreGemsEachTime()
    {
        NewRun(("TotalGemsInt", 2000));
        Play();
        var gems = new int[5];
        for (int i = 0; i < 5; i++)
        {
            Die();
            Do("click ContinuePlayingYes", "wait 0.05");
            Assert.False(Shown("ContinuePlaying"));
            gems[i] = Saved("TotalGemsInt");
        }
        // The differences give the prices: the first continue costs no gems, then 100, 300, 500
        // and 1000.
        Assert.Equal(new[] { 2000, 1900, 1600, 1100, 100 }, gems);

        NewRun(("TotalGemsInt", 95));
        Play();
        Die();
        // As the ad service does when the video ends after the click
        Script<GUIControls>("GUI").WatchedContinuePlayingVideo = true;
        Do("wait 0.05");
        Assert.False(Shown("ContinuePlaying"));
        Assert.Equal(100, Script<PlayerScript>("Player").PlayerTotals);
        WaitUntil(() => Count("1(Clone)") > 0);
        Kill("1(Clone)");
        // With 100 gems after the 5-gem drop, the next continue still shows Get Gems, opens the
        // gem video offer and leaves the gems untouched.
        Do("hit Player Gem");
        Die();
        Assert.Equal("Get Gems", Text("ContinuePlayingYes"));
        Do("click ContinuePlayingYes");
        Assert.True(Shown("GemsVideo"));
        Assert.Equal(100, Saved("TotalGemsInt"));
    }

    [Fact]
    public void EnergyCountdownShowsTheTimeUntilTheNextEnergy()
    {
        NewRun();
        Do("click PlayButton", "click SelectGangPlay", "wait 0.05");
        // Each further missing energy adds thirty minutes. Three energies due in 55 minutes mean
        // the next returns in 25, so every case shows about 25 minutes.
        foreach (var (energy, minutes) in new[] { (4, 25), (3, 55), (2, 85), (1, 115), (0, 145) })
        {
            var next = DateTime.Now.AddMinutes(minutes);
            // The countdown is not shown while the next energy is due in the hour after midnight.
            next = next.Hour == 0 ? next.AddHours(1) : next;
            PlayerPrefs.SetInt("PlayerTotals", energy);
            PlayerPrefs.SetString("New", next.ToString());
            Do("wait 0.05");
            // The seconds can tick over between saving and reading, so either text passes.
            Assert.Contains(Text("TimeText"), new[] { "24:59", "25:0" });
        }
    }
}
