using UnityEngine;

/// <summary>
/// Level settings page; here it is only found, hidden and shown.
/// </summary>
public class LevelSettingPage : Singleton<LevelSettingPage>
{
    private GameObject m_goLevelSettingPanel;

    public void StartA()
    {
        m_goLevelSettingPanel = GameObject.Find("LevelSettingPanel");
        m_goLevelSettingPanel.SetActive(false);
    }

    public void StartShow()
    {
        m_goLevelSettingPanel.SetActive(true);
    }
}
