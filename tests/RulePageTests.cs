/*
 * Drives the rule page with key strings and with shots given as "x y" points through Game.Play,
 * then checks the number its Proc reports, which panels exist afterwards and the sound paths Play
 * returns. Every test starts from Game.Home.
 */
using UnityEngine;
using Xunit;

public class RulePageTests
{
    [Fact]
    public void KeysGiveStartAndHomeAndLMOpensTheSettingsPage()
    {
        Game.Home();
        Assert.Contains("Sound/Etc/Button", Game.Play("S"));
        // S makes Proc report 1 and M makes it report 2, while LM swaps the rule panel for the
        // settings panel.
        Assert.Equal(1, Singleton<GameUIRulePage>.Instance.Proc());
        Game.Play("M");
        Assert.Equal(2, Singleton<GameUIRulePage>.Instance.Proc());
        Game.Play("LM");
        Assert.Null(GameObject.Find("RulePanel"));
        Assert.NotNull(GameObject.Find("GameSettingPanel"));
    }

    [Theory]
    [InlineData("400 200", 1)]
    [InlineData("800 200", 2)]
    [InlineData("1200 200", 3)]
    public void ShotsAtTheButtonsGiveTheirResult(string strShot, int nRet)
    {
        Game.Home();
        Game.Play(strShot);
        Assert.Equal(nRet, Singleton<GameUIRulePage>.Instance.Proc());
        // Results 1 and 2 leave the rule panel up, and only result 3 replaces it with the settings
        // panel.
        Assert.Equal(nRet != 3, GameObject.Find("RulePanel") != null);
        Assert.Equal(nRet == 3, GameObject.Find("GameSettingPanel") != null);
    }

    [Fact]
    public void AShotAtNothingPlaysTheMissSoundMarksThePointAndChangesNothing()
    {
        Game.Home();
        // The point (5, 5) hits no button, so Proc stays 0 and only the miss sound is played.
        Assert.Contains("Sound/MissA/MissA1", Game.Play("5 5"));
        Assert.Equal(0, Singleton<GameUIRulePage>.Instance.Proc());
        Transform transMark = GameObject.Find("ShotMark").transform;
        Assert.Equal(5, transMark.position.x);
        // After LM the shot mark no longer exists.
        Game.Play("LM");
        Assert.Null(GameObject.Find("ShotMark"));
    }
}
