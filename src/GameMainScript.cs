using UnityEngine;

/// <summary>
/// The start: Unity calls Start once, Update each frame, and hands the keypad and the gun to
/// OnKeypadBegan and UIOnClick.
/// </summary>
public class GameMainScript : MonoBehaviour
{
    /// <summary>
    /// Process name of the local result receiver.
    /// </summary>
    public const string strProcess = "ResultReceiver";

    /// <summary>
    /// 0 the rule page, 1 the settings page.
    /// </summary>
    private int m_nPage = 0;

    /// <summary>
    /// Every panel is still active here, so each page can find its objects; then the pages hide
    /// their panels and the rule page shows.
    /// </summary>
    public void Start()
    {
        Singleton<GameUISettingPage>.Instance.StartA();
        Singleton<GameSettingPage>.Instance.StartA();
        Singleton<LevelSettingPage>.Instance.StartA();
        Singleton<GameUIShootPage>.Instance.StartA();
        SingletonA<GameUINotifyPage>.Instance.Close();
        SingletonA<GameUIResultPage>.Instance.Close();
        Singleton<GameUIRulePage>.Instance.StartA();
        Singleton<GameUIRulePage>.Instance.StartShow();
    }

    public void OnKeypadBegan(string keys)
    {
        Singleton<GameUIRulePage>.Instance.OnKeypadBegan(keys);
        Singleton<GameSettingPage>.Instance.OnKeypadBegan(keys);
        SingletonA<GameUIResultPage>.Instance.OnKeypadBegan(keys);
    }

    public void UIOnClick(float x, float y)
    {
        Singleton<GameUIRulePage>.Instance.UIOnClick(x, y);
        Singleton<GameSettingPage>.Instance.UIOnClick(x, y);
        SingletonA<GameUIResultPage>.Instance.UIOnClick(x, y, true);
    }

    public void Update()
    {
        if (m_nPage == 0 && Singleton<GameUIRulePage>.Instance.Proc() == 3)
        {
            Singleton<GameUIRulePage>.Instance.Close();
            Singleton<GameSettingPage>.Instance.StartShow();
            m_nPage = 1;
        }
        else if (m_nPage == 1 && Singleton<GameUISettingPage>.Instance.Proc() != 0)
        {
            Singleton<GameUISettingPage>.Instance.SetProc(0);
            Singleton<GameSettingPage>.Instance.Close();
            Singleton<GameUIRulePage>.Instance.StartShow();
            m_nPage = 0;
        }
    }
}
