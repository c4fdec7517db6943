/*
 * Checks how missions advance across runs: the first completing on score, a gang's last one
 * unlocking the next gang with a win reward, a completed gang that advances no mission, and a
 * points total carried over from earlier runs. Each test seeds the mission index and any counter,
 * plays Level1, then reads the saved index and the mission texts.
 */
using UnityEngine;
using UnityStandIn;
using Xunit;
using static Game;

public class MissionTests
{
    [Fact]
    public void FirstMissionCompletesWhenTheScoreReachesFifty()
    {
        NewRun();
        Play();
        Assert.Equal("Score 50 Points", Text("PlayMissionsText"));
        // After twenty seconds the saved mission is still 1 and no banner shows. It moves to 2
        // once the score reaches 50, shows the banner for about a second and resets the counter
        // for the next mission.
        Do("wait 20");
        Assert.Equal(1, Saved("CurrentMission"));
        Assert.False(Shown("CompletedMission"));
        WaitUntil(() => Saved("CurrentMission") == 2);
        Assert.True(Script<GUIControls>("GUI").PlayerScore >= 50);
        Assert.True(Shown("CompletedMission"));
        Assert.Equal("Collect 20 Gems", Text("PlayMissionsText"));
        Do("wait 1.1");
        Assert.False(Shown("CompletedMission"));
        Assert.Equal(2, Saved("CurrentMission"));
        Assert.Equal("0/20", Text("MissionCompletionText"));
    }

    [Fact]
    public void FinishingTheGangsLastMissionWinsAndUnlocksTheNextGang()
    {
        // At 495 shots, five more finish mission 5. That saves mission 6, pays 5000 coins and 500
        // gems, and pauses on the win panel.
        NewRun(("CurrentMission", 5), ("Mission5TimesShot", 495));
        Play();
        WaitUntil(() => GUIControls.PlayerWon);
        Assert.Equal(6, Saved("CurrentMission"));
        Do("wait 0.05");
        Assert.True(Shown("PlayerWonGameObject"));
        Assert.Equal(5000, Saved("TotalCoinsInt"));
        Assert.Equal(500, Saved("TotalGemsInt"));
        Assert.Equal(0, Time.timeScale);
        Do("click WonNext", "wait 0.05", "click PlayButton", "wait 0.05");
        Assert.Equal("StartScreen", Host.SceneName);
        Assert.True(Shown("Gang2"));
        Assert.Equal("0/5 MISSIONS COMPLETED", Text("GangCompletionText"));
    }

    [Fact]
    public void CompletedGangAsksToChooseAnotherAndCompletesNoMission()
    {
        // Choosing gang 1 with its missions done asks for another gang. Playing anyway runs at an
        // X5 multiplier, and dying there changes no mission and wins nothing.
        NewRun(("CurrentMission", 6));
        Do("click PlayButton", "wait 0.05", "click PreviousGang", "wait 0.05", "click SelectGangPlay", "wait 0.05");
        Assert.True(Shown("Completed"));
        Assert.Equal("Missions completed.\nSelect another gang.", Text("PlayMissionsText"));
        Do("click CompletedNo", "click StartScreenPlay", "wait 0.05");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("X5", Text("ScoreMultiplierText"));
        WaitUntil(() => Count("1(Clone)") > 0);
        Do("bump Player 1(Clone)", "wait 0.05", "bump Player 1(Clone)", "wait 1.5");
        Assert.Equal(6, Saved("CurrentMission"));
        Assert.False(GUIControls.PlayerWon);

        NewRun(("CurrentMission", 6));
        // Agreeing to choose another gang returns to the start screen.
        Do("click PlayButton", "wait 0.05", "click PreviousGang", "wait 0.05", "click SelectGangPlay", "wait 0.05", "click CompletedYes", "wait 0.05");
        Assert.Equal("StartScreen", Host.SceneName);
    }

    [Fact]
    public void TotalMissionCountsThePointsOfEarlierRuns()
    {
        // Ten points short of the 5,000 total, mission 8 is still open after 0.3 s and completes
        // during the run.
        NewRun(("CurrentMission", 8), ("Mission8Points", 4990));
        Play();
        Assert.Equal("Score a total of\n5,000 points", Text("PlayMissionsText"));
        Do("wait 0.3");
        Assert.Equal(8, Saved("CurrentMission"));
        WaitUntil(() => Saved("CurrentMission") == 9);
        Assert.True(Shown("CompletedMission"));
    }
}
