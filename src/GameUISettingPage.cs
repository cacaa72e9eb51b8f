using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The settings screen around GameSettingPage: its titles (0 game, 1 level) and save button, the
/// page shown, and the screen's result read by Proc (0 while open).
/// </summary>
public class GameUISettingPage : Singleton<GameUISettingPage>
{
    private Text[] m_atextTitles;
    private Text m_textSaveButton;
    private int m_nPage = 0;
    private int m_nRet = 0;

    /// <summary>
    /// GameSettingPanel must be active; runs before GameSettingPage.StartA, whose Close calls
    /// SelectTitle.
    /// </summary>
    public void StartA()
    {
        Transform transPanel = GameObject.Find("GameSettingPanel").transform;
        m_atextTitles = new Text[2];
        m_atextTitles[0] = transPanel.Find("Title").Find("Game Title Text").GetComponent<Text>();
        m_atextTitles[1] = transPanel.Find("Title").Find("Level Title Text").GetComponent<Text>();
        m_textSaveButton = transPanel.Find("Start").GetComponent<Text>();
    }

    public void SelectTitle(int nIndex, bool bSelect)
    {
        m_atextTitles[nIndex].color = bSelect ? GameDataUtil.HexToColor("175F04FF") : Color.white;
    }

    public void SelectSaveButton(bool bSelect)
    {
        m_textSaveButton.color = bSelect ? GameDataUtil.HexToColor("175F04FF") : Color.white;
    }

    public void Save()
    {
        Singleton<GameSettingPage>.Instance.SaveGameConfig();
    }

    public void ChangePage(int nPage)
    {
        m_nPage = nPage;
    }

    public void SetProc(int nRet)
    {
        m_nRet = nRet;
    }

    public int Proc()
    {
        return m_nRet;
    }
}
