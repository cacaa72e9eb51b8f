/*
 * Wraps the NotifyPanel object so callers can show or hide the whole panel or a single notice
 * inside it. The private constructor runs StartA, so the panel is looked up by name once, when the
 * singleton is created, and it must exist in the scene at that moment. Each setter finds a child
 * through MHGameObjectManager by the given string and returns silently if nothing is found.
 */
using UnityEngine;

public class GameUINotifyPage : SingletonA<GameUINotifyPage>
{
    private GameObject m_goNotifyObject;

    private GameUINotifyPage()
    {
        StartA();
    }

    public void StartA()
    {
        m_goNotifyObject = GameObject.Find("NotifyPanel");
    }

    public void SetActive(bool bIsActive)
    {
        m_goNotifyObject.SetActive(bIsActive);
    }

    public bool GetActive()
    {
        return m_goNotifyObject.activeSelf;
    }

    public void SetNotifyText(string sNotifyText)
    {
        // The found child is activated first, then its name is passed with the panel to
        // ChildDisable.
        GameObject objNotifyObject = MHGameObjectManager.GetFirstChildToHaveString(m_goNotifyObject, sNotifyText);
        if (objNotifyObject == null)
        {
            return;
        }

        objNotifyObject.SetActive(true);
        MHGameObjectManager.ChildDisable(m_goNotifyObject, objNotifyObject.name);
    }

	public void Close()
	{
        m_goNotifyObject.SetActive( false);
	}
	public void SetNotifyText(string sNotifyText, bool type)
    {
        GameObject objNotifyObject = MHGameObjectManager.GetFirstChildToHaveString(m_goNotifyObject, sNotifyText);
        if (objNotifyObject == null)
        {
            return;
        }

        objNotifyObject.SetActive(type);
        MHGameObjectManager.ChildDisable(m_goNotifyObject, objNotifyObject.name);
    }

	 /// <summary>
	 /// Unlike SetNotifyText, this never calls ChildDisable, so only the found child's own active
	 /// state changes.
	 /// </summary>
	 public void SetNotifyTextLayer(string sNotifyText, bool type)
    {
        GameObject objNotifyObject = MHGameObjectManager.GetFirstChildToHaveString(m_goNotifyObject, sNotifyText);
        if (objNotifyObject == null)
        {
            return;
        }

        objNotifyObject.SetActive(type);
    }

    public void SetNotifyChildText(string sNotifyText, string sNotifyChildName, bool type)
    {
        GameObject objNotifyObject = MHGameObjectManager.GetFirstChildToHaveString(m_goNotifyObject, sNotifyText);
        if (objNotifyObject == null)
        {
            return;
        }

        // If the named child is absent it is skipped, but ChildDisable still runs for the found
        // notice.
        Transform objNotifyChildObject = objNotifyObject.transform.Find(sNotifyChildName);

        if (objNotifyChildObject)
        {
            objNotifyChildObject.gameObject.SetActive(type);
        }
        MHGameObjectManager.ChildDisable(m_goNotifyObject, objNotifyObject.name);
    }
}
