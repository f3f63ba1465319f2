using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BestScoreTests
{
    /// <summary>
    /// Reads the sent flag through TextureOther with the key pair; the test expects it true after
    /// an accepted report and false after a refused one.
    /// </summary>
    private static bool Sent()
    {
        return TextureOther.Instance.isSauv(Constants.sKy, Constants.sIV);
    }

    [Fact]
    public void BestScoreIsSavedEncryptedReportedAndResentAfterAFailedReport()
    {
        Play.NewGame();
        EngineLoop.Step();
        EventTouch game = Play.Find<EventTouch>("gameManager");
        Text best = Play.Find<Text>("secondMenuYourbestScoreValue");

        game.AfficheScoreForSecondMenu(12);
        // The raw string under "data" is not "12", yet getInt with the same key pair gives 12, so
        // the best is stored encoded.
        Assert.NotEqual("12", PlayerPrefs.GetString("data"));
        Assert.Equal(12, TextureOther.Instance.getInt(Constants.sKy, Constants.sIV, "data", 0));
        Assert.Equal("12", best.text);
        Assert.Equal("12", Play.Find<Text>("secondMenuTonScoreValue").text);
        Assert.Single(Social.reportedScores);
        Assert.Equal(Constants.LEADERBOARD_ID, Social.reportedScores[0].Key);
        Assert.Equal(12, Social.reportedScores[0].Value);
        Assert.True(Sent());

        // A lower score keeps the best and reports nothing
        game.AfficheScoreForSecondMenu(5);
        Assert.Equal("12", best.text);
        Assert.Single(Social.reportedScores);

        // A refused report leaves the new best unsent, and the next end of run sends it
        Social.reportSucceeds = false;
        game.AfficheScoreForSecondMenu(20);
        Assert.Equal("20", best.text);
        Assert.False(Sent());
        Social.reportSucceeds = true;
        game.AfficheScoreForSecondMenu(3);
        // The score 3 is below the best of 20, so the entry at index 1 can only be the resent 20;
        // the earlier 5 added none.
        Assert.Equal(20, Social.reportedScores[1].Value);
        Assert.True(Sent());
        Assert.Equal("20", best.text);
    }
}
