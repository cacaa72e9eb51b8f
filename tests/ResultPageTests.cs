/*
 * Exercises the result page over the scene's GameResult objects. SetRound puts one round into
 * GameDataUtil, and Selected reads which of Back, Agree or Home is marked. The tests check what
 * the page shows, Proc after a key or a shot, the post to a receiver process, and moving the
 * buttons to the shoot panel. All tests share one page and scene, so each starts from Game.Home.
 */
using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ResultPageTests
{
    private static GameUIResultPage Page { get { return SingletonA<GameUIResultPage>.Instance; } }

    /// <summary>
    /// One round on row 0 with the outcome and score 7, and three screenshots.
    /// </summary>
    private static Texture2D[] SetRound(int nOutcome)
    {
        Game.Home();
        GameDataUtil.m_listPushData.Clear();
        // StartA(0) reads this row 0. Element 6 holds the score 7, and element 8 holds the outcome
        // code.
        GameDataUtil.m_listPushData.Add(new float[] { 0, 0, 0, 0, 0, 0, 7, 0, nOutcome });
        GameDataUtil.m_ttTexture2Ds.Clear();
        for (int i = 0; i < 3; i++)
        {
            GameDataUtil.m_ttTexture2Ds.Add(new Texture2D(64, 36) { name = "shot" + i });
        }
        return GameDataUtil.m_ttTexture2Ds.ToArray();
    }

    private static string Selected()
    {
        Transform transThreeBtn = GameObject.Find("ThreeBtn").transform;
        for (int i = 0; i < 3; i++)
        {
            // GetChild(0) is the button's Select child. The first active one names the selection,
            // and null means no button is marked.
            if (transThreeBtn.GetChild(i).GetChild(0).gameObject.activeSelf)
            {
                return transThreeBtn.GetChild(i).name;
            }
        }
        return null;
    }

    [Fact]
    public void StartAShowsTheRoundAndSendsItToTheRunningReceiver()
    {
        Texture2D[] atexShots = SetRound(2);
        // The receiver program must sit beside the test binaries under the process name that
        // GameMainScript uses. Reading its first line waits until it is listening, before StartA
        // posts.
        Process receiver = Process.Start(new ProcessStartInfo(Path.Combine(AppContext.BaseDirectory, GameMainScript.strProcess)) { RedirectStandardOutput = true });
        string strSent;
        try
        {
            Assert.StartsWith("Listening", receiver.StandardOutput.ReadLine());
            strSent = Game.Capture(() => Page.StartA(0));
        }
        finally
        {
            receiver.Kill();
        }
        Assert.Contains("\"score\": 7", receiver.StandardOutput.ReadToEnd());
        Assert.Contains("SendDataServer: OK", strSent);
        Assert.Contains("Countdown 00:00:05", strSent);
        Assert.Contains("Animation ResultEffect: CommonEffects_ScaleUp", strSent);
        Assert.Equal("Image/Game/RESULT_BLUE-WIN-ICON", Game.Shown<Image>("ResultWinnerImg").sprite.name);
        Assert.Equal("Image/Game/RESULT_BLUE-WIN-EFEECT", Game.Shown<Image>("ResultEffect").sprite.name);
        Assert.Same(atexShots[0], Game.Shown<Image>("ResultScreenShoot").sprite.texture);
        Assert.Same(atexShots[1], Game.Shown<Image>("Sub0").sprite.texture);
        Assert.Same(atexShots[2], Game.Shown<Image>("Sub1").sprite.texture);
        Assert.Equal(0, Game.Shown<Image>("Sub3").color.a);

        // With the receiver gone, StartA is expected to post nothing, yet still to open the page.
        receiver.WaitForExit();
        Assert.DoesNotContain("SendDataServer", Game.Capture(() => Page.StartA(0)));
        Assert.True(Page.GetActive());
    }

    /// <summary>
    /// Outcomes 1 and 3 pick the red and the draw icons. Code 4 matches neither, so the sprite
    /// cleared beforehand is expected to stay null.
    /// </summary>
    [Theory]
    [InlineData(1, "Image/Game/RESULT_RED-WIN-ICON")]
    [InlineData(3, "Image/Game/RESULT_DRAW-ICON")]
    [InlineData(4, null)]
    public void TheOutcomeCodeChoosesTheWinnerIcon(int nOutcome, string strIcon)
    {
        SetRound(nOutcome);
        Page.SetActive(true);
        Game.Shown<Image>("ResultWinnerImg").sprite = null;
        Page.StartA(0);
        Assert.Equal(strIcon, Game.Shown<Image>("ResultWinnerImg").sprite?.name);
    }

    /// <summary>
    /// From Agree, R goes to Home and then wraps to Back, where S gives 3. L goes to Back and then
    /// wraps to Home, where S gives 2. After a fresh StartA, S on Agree gives 1.
    /// </summary>
    [Theory]
    [InlineData("R", "Home", "Back", 3)]
    [InlineData("L", "Back", "Home", 2)]
    public void LeftAndRightMoveTheMarkWithWrapAndSCommitsIt(string strKey, string strFirst, string strSecond, int nRet)
    {
        SetRound(1);
        Page.StartA(0);
        Assert.Equal("Agree", Selected());
        Page.OnKeypadBegan(strKey);
        Assert.Equal(strFirst, Selected());
        Page.OnKeypadBegan(strKey);
        Assert.Equal(strSecond, Selected());
        Assert.Equal(0, Page.Proc());
        Page.OnKeypadBegan("S");
        Assert.Equal(nRet, Page.Proc());
        Page.StartA(0);
        Page.OnKeypadBegan("S");
        Assert.Equal(1, Page.Proc());
    }

    /// <summary>
    /// A shot at (5, 5) hits no box, plays the miss sound and leaves Proc at 0. A shot at a button
    /// returns true, sets that button's code and marks it.
    /// </summary>
    [Theory]
    [InlineData(500, 3, "Back")]
    [InlineData(900, 1, "Agree")]
    [InlineData(1300, 2, "Home")]
    public void ShotsAtTheButtonsGiveTheirResult(float x, int nRet, string strButton)
    {
        SetRound(1);
        Page.StartA(0);
        Assert.Contains("Sound/MissA/MissA1", Game.Capture(() => Page.UIOnClick(5, 5, true)));
        Assert.Equal(0, Page.Proc());
        Assert.True(Page.UIOnClick(x, 100, true));
        Assert.Equal(nRet, Page.Proc());
        Assert.Equal(strButton, Selected());
    }

    [Fact]
    public void ChangeButtonMovesTheButtonsToTheShootPanelAndBack()
    {
        SetRound(1);
        // Moving the buttons is expected to put ThreeBtn under ShootPanel, hide MenuButton and
        // make Proc 5. A shot at Back then gives 4 instead of 3.
        Page.ChangeButton(true);
        Transform transThreeBtn = GameObject.Find("ThreeBtn").transform;
        Assert.Equal("ShootPanel", transThreeBtn.parent.name);
        Assert.Null(GameObject.Find("MenuButton"));
        Assert.Equal(5, Page.Proc());
        Assert.True(Page.UIOnClick(500, 100, true));
        Assert.Equal(4, Page.Proc());
        Page.ChangeButton(false);
        Assert.Equal("GameResult", transThreeBtn.parent.name);
        Assert.Equal(0, Page.Proc());
        // Once ThreeBtn is back under GameResult, Find is expected to miss it.
        Assert.Null(GameObject.Find("ThreeBtn"));
    }
}
