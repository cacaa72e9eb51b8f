/*
 * Opens the settings page from home with LM and checks it against Setting.json in the streaming
 * assets folder. Its fields and toggles load from that file, and a green mark cycles over eight
 * entries: the title, four number rows, two toggle rows and Save. U and D move the mark, R and L
 * step the marked value within its bounds, S flips a toggle or saves, and shots at points step,
 * flip or mark rows. The helpers find a row's input field or toggle by its child path and collect
 * the green texts; the save test restores the file it rewrites.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingPageTests
{
    /// <summary>
    /// The tests read this file to compare against the page, and the save test writes it back
    /// afterwards.
    /// </summary>
    private static readonly string s_strSettingPath = Path.Combine(Application.streamingAssetsPath, "Setting.json");

    private static void Open()
    {
        Game.Home();
        Game.Play("LM");
    }

    private static InputField Field(string strRow)
    {
        // The input field sits two levels below the named row object.
        return GameObject.Find(strRow).transform.GetChild(0).GetChild(0).GetComponent<InputField>();
    }

    private static Toggle RowToggle(string strRow)
    {
        // The toggle is the child named "Toggle" under the row's first child.
        return GameObject.Find(strRow).transform.GetChild(0).Find("Toggle").GetComponent<Toggle>();
    }

    /// <summary>
    /// The words of the settings page's texts that are drawn green.
    /// </summary>
    private static string Marked(Transform transParent = null)
    {
        // The root call passes null and so starts at the settings panel.
        transParent = transParent ?? GameObject.Find("GameSettingPanel").transform;
        List<string> listMarked = new List<string>();
        for (int i = 0; i < transParent.childCount; i++)
        {
            Text text = transParent.GetChild(i).GetComponent<Text>();
            // Only an exact colour match counts as marked.
            if (text != null && text.color.Equals(GameDataUtil.HexToColor("175F04FF")))
            {
                listMarked.Add(text.text);
            }
            // The walk is depth first, so a child's marked texts follow its parent's, and empty
            // results are skipped to avoid stray commas; with only the title marked the result is
            // "Game".
            string strBelow = Marked(transParent.GetChild(i));
            if (strBelow != "")
            {
                listMarked.Add(strBelow);
            }
        }
        return string.Join(",", listMarked);
    }

    [Fact]
    public void OpensFilledFromTheSettingFileWithTheTitleMarked()
    {
        Open();
        JObject jsonSetting = JObject.Parse(File.ReadAllText(s_strSettingPath));
        // nLimitBulletCount is an array, and the Player Shoot field shows its first element.
        Assert.Equal((int)jsonSetting["nLimitBulletCount"][0], int.Parse(Field("Player Shoot").text));
        Assert.Equal((float)jsonSetting["fLimitShootTime"], float.Parse(Field("Shoot Time").text));
        Assert.Equal((int)jsonSetting["nLimitTime"], int.Parse(Field("Play Time").text));
        Assert.Equal((int)jsonSetting["nMaxRound"], int.Parse(Field("Max Round").text));
        Assert.Equal((bool)jsonSetting["bIsHitEffect"], RowToggle("Hit Effect").isOn);
        Assert.Equal((bool)jsonSetting["bIsSoonBullet"], RowToggle("Hide Shoot Point").isOn);
        Assert.Equal("Game", Marked());
    }

    [Fact]
    public void UpAndDownMoveTheMarkAndWrapAtBothEnds()
    {
        Open();
        Game.Play("U");
        Assert.Equal("Save", Marked());
        Game.Play("D");
        Assert.Equal("Game", Marked());
        // Two presses of D go from the title past Player Shoot to Shoot Time; six more pass Play
        // Time, Max Round, both toggles and Save, then wrap to Game.
        Game.Play("D", "D");
        Assert.Equal("Shoot Time", Marked());
        Game.Play("D", "D", "D", "D", "D", "D");
        Assert.Equal("Game", Marked());
    }

    [Theory]
    [InlineData(1, "49", "50", "2", "1")]
    [InlineData(2, "9.9", "10.0", "1.1", "1.0")]
    [InlineData(3, "995", "1000", "15", "10")]
    [InlineData(4, "9", "10", "2", "1")]
    public void RightAndLeftStepARowAndStopAtItsBounds(int nRow, string strBelowTop, string strTop, string strAboveBottom, string strBottom)
    {
        // nRow presses of D from the title reach row nRow, so index 0 stands for the title and is
        // never used.
        string[] astrRows = { "", "Player Shoot", "Shoot Time", "Play Time", "Max Round" };
        Open();
        for (int i = 0; i < nRow; i++)
        {
            Game.Play("D");
        }
        InputField inputField = Field(astrRows[nRow]);
        // Each case sets the value one step below the top, so the steps are 1, 0.1, 5 and 1; for
        // example Shoot Time goes 9.9 to 10.0 and then stays at 10.0.
        inputField.text = strBelowTop;
        Game.Play("R");
        Assert.Equal(strTop, inputField.text);
        Game.Play("R");
        Assert.Equal(strTop, inputField.text);
        inputField.text = strAboveBottom;
        Game.Play("L");
        Assert.Equal(strBottom, inputField.text);
        Game.Play("L");
        Assert.Equal(strBottom, inputField.text);
    }

    [Fact]
    public void SOnAToggleRowFlipsItAndNothingElse()
    {
        Open();
        bool bIsOn = RowToggle("Hide Shoot Point").isOn;
        string strShots = Field("Player Shoot").text;
        // S on the title and on Player Shoot leaves the number unchanged.
        Game.Play("S", "D", "S");
        Assert.Equal(strShots, Field("Player Shoot").text);
        Game.Play("D", "D", "D", "D", "D", "S");
        Assert.Equal(!bIsOn, RowToggle("Hide Shoot Point").isOn);
        Assert.Equal("Hide Shoot Point", Marked());
    }

    [Fact]
    public void ShotsStepAndMarkTheirRowFlipATogglesAndMarkTheTitle()
    {
        Open();
        int nPlayTime = int.Parse(Field("Play Time").text);
        // The shot at (900, 600) adds 5 to Play Time and marks that row, and the shot at (700,
        // 600) takes the 5 back off.
        Game.Play("900 600");
        Assert.Equal(nPlayTime + 5, int.Parse(Field("Play Time").text));
        Assert.Equal("Play Time", Marked());
        Game.Play("700 600");
        Assert.Equal(nPlayTime, int.Parse(Field("Play Time").text));
        bool bIsOn = RowToggle("Hit Effect").isOn;
        Game.Play("800 400");
        Assert.Equal(!bIsOn, RowToggle("Hit Effect").isOn);
        Assert.Equal("Hit Effect", Marked());
        Game.Play("300 900");
        Assert.Equal("Game", Marked());
        Assert.Contains("Sound/MissA/MissA1", Game.Play("5 5"));
        Assert.Equal("Game", Marked());
    }

    [Fact]
    public void SavingByKeyOrShotWritesTheSettingFile()
    {
        // The file is kept so that finally can undo the saves below.
        string strOriginal = File.ReadAllText(s_strSettingPath);
        try
        {
            Open();
            int nShots = int.Parse(Field("Player Shoot").text);
            // This goes down to Player Shoot, adds 1, goes up twice past the title to Save, and
            // saves.
            Game.Play("D", "R", "U", "U", "S");
            Assert.Equal(nShots + 1, (int)JObject.Parse(File.ReadAllText(s_strSettingPath))["nLimitBulletCount"][0]);
            // This subtracts 1 again, moves to Hit Effect and flips it, then the shot at (800,
            // 150) saves.
            Game.Play("D", "D", "L", "D", "D", "D", "D", "S", "800 150");
            JObject jsonSetting = JObject.Parse(File.ReadAllText(s_strSettingPath));
            Assert.Equal(nShots, (int)jsonSetting["nLimitBulletCount"][0]);
            Assert.Equal(RowToggle("Hit Effect").isOn, (bool)jsonSetting["bIsHitEffect"]);
        }
        finally
        {
            File.WriteAllText(s_strSettingPath, strOriginal);
        }
    }

    [Theory]
    [InlineData("M", 1)]
    [InlineData("SM", 2)]
    public void MAndSMCloseThePageAndShowTheRulePage(string strKey, int nRet)
    {
        Open();
        // The key is fed straight in and Proc is read before Update, so the result shows before
        // the page switch.
        Game.Main.OnKeypadBegan(strKey);
        Assert.Equal(nRet, Singleton<GameUISettingPage>.Instance.Proc());
        Game.Main.Update();
        Assert.Null(GameObject.Find("GameSettingPanel"));
        Assert.NotNull(GameObject.Find("RulePanel"));
        Assert.Equal(0, Singleton<GameUIRulePage>.Instance.Proc());
    }

    [Fact]
    public void LeftOrRightOnTheTitleShowsTheLevelPage()
    {
        Open();
        // The mark starts on the title.
        Game.Play("R");
        Assert.Null(GameObject.Find("GameSettingPanel"));
        Assert.NotNull(GameObject.Find("LevelSettingPanel"));
    }

    [Fact]
    public void HiddenPagesIgnoreInput()
    {
        Game.Home();
        // With no settings page shown, D yields no sound, and the shot at (900, 800) plays no
        // button sound.
        Assert.Equal("", Game.Play("D"));
        Assert.DoesNotContain("Sound/Etc/Button", Game.Play("900 800"));
        // The rule page is hidden after LM, so neither the S nor the shot at (400, 200), which
        // gives 1 there, changes its 3.
        Game.Play("LM", "S", "400 200");
        Assert.Equal(3, Singleton<GameUIRulePage>.Instance.Proc());
    }
}
