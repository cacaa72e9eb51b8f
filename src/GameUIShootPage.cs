using UnityEngine;

/// <summary>
/// The round's shoot panel; only its panel and menu button are used here.
/// </summary>
public class GameUIShootPage : Singleton<GameUIShootPage>
{
    public GameObject m_goShootPanel;

    public void StartA()
    {
        m_goShootPanel = GameObject.Find("ShootPanel");
    }

    public void HideMenuButton()
    {
        m_goShootPanel.transform.Find("MenuButton").gameObject.SetActive(false);
    }
}
