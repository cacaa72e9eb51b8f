/*
 * Shows the rule panel and turns a click or key into a result code that callers poll through Proc:
 * 1 for Start or key S, 2 for Home or key M, 3 for the settings button or key LM. StartA must run
 * first to find RulePanel by name, and it then hides the panel. StartShow clears the code to 0
 * before showing the panel, while Close leaves the last code in place.
 */
using UnityEngine;


public class GameUIRulePage : Singleton<GameUIRulePage>
{
    private GameObject m_goRulePanel;

    private GameObject[] m_agoRuleObjects;
    private GameObject m_goRuleRootObject;

    private int m_nRulePageIndex = 0;
    private int m_nRet = 0;

    public void StartA()
    {
        m_goRulePanel = GameObject.Find("RulePanel");
        Close();
    }

    public void StartShow()
    {
        m_nRet = 0;
        m_goRulePanel.SetActive(true);
    }

    public void Close()
    {
        SingletonA<InputDisplay>.Instance.Clear();
        m_goRulePanel.SetActive(false);
    }

    /// <summary>
    /// The hit test runs before the active check, but the click marker and miss sound appear only
    /// while the panel is active in the hierarchy. Start and SettingButton need exact names and
    /// Home only a substring; other hits return false without any sound.
    /// </summary>
    public bool UIOnClick(float x, float y)
    {
        GameObject objClickObject = MHGameObjectManager.GetClickedObject2D(new Vector2(x, y), Camera.main);
        if (!m_goRulePanel.activeInHierarchy)
        {
            return false;
        }

        SingletonA<InputDisplay>.Instance.Display(x, y);
        if (objClickObject == null)
        {
            SingletonA<AudioPlayer>.Instance.Play("MissA", "MissA1");
            return false;
        }
        if (objClickObject.name.Equals("Start"))
        {
            SingletonA<AudioPlayer>.Instance.Play("Etc", "Button");
            m_nRet = 1;
            return true;
        }
        else if (objClickObject.name.Contains("Home"))
        {
            SingletonA<AudioPlayer>.Instance.Play("Etc", "Button");
            m_nRet = 2;
            return true;
        }
        else if (objClickObject.name.Equals("SettingButton"))
        {
            SingletonA<AudioPlayer>.Instance.Play("Etc", "Button");
            m_nRet = 3;
            return true;
        }
        return false;
    }

    public void OnKeypadBegan(string keys)
    {
        if (!m_goRulePanel.activeInHierarchy)
        {
            return;
        }
        if (keys.CompareTo("S") == 0)
        {
            SingletonA<AudioPlayer>.Instance.Play("Etc", "Button");
            m_nRet = 1;
        }
        else if (keys.CompareTo("M") == 0)
        {
            SingletonA<AudioPlayer>.Instance.Play("Etc", "Button");
            m_nRet = 2;
        }
        else if (keys.CompareTo("LM") == 0)
        {
            SingletonA<AudioPlayer>.Instance.Play("Etc", "Button");
            m_nRet = 3;
        }

    }

    public int Proc()
    {
        return m_nRet;
    }
}
