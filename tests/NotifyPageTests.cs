/*
 * Drives the notice page over NotifyPanel's three notices. After each call, Shown lists the active
 * notices' names in panel order, and the test checks that list.
 */
using UnityEngine;
using Xunit;

public class NotifyPageTests
{
    [Fact]
    public void NoticesShowAloneOrLayeredSetAChildAndCloseAndAnUnknownNameChangesNothing()
    {
        Game.Home();
        GameUINotifyPage notify = SingletonA<GameUINotifyPage>.Instance;
        notify.SetActive(true);
        Transform transPanel = GameObject.Find("NotifyPanel").transform;
        notify.SetNotifyText("Save");
        Assert.Equal("NotifySave", Shown(transPanel));
        notify.SetNotifyTextLayer("Exit", true);
        Assert.Equal("NotifySave,NotifyExit", Shown(transPanel));
        // Unknown names, alone or layered, are expected to leave both shown notices as they were.
        notify.SetNotifyText("Unknown");
        notify.SetNotifyTextLayer("Unknown", true);
        Assert.Equal("NotifySave,NotifyExit", Shown(transPanel));
        // Hiding a notice's child is expected to leave only that notice shown, here NotifySave
        // without its Icon.
        notify.SetNotifyChildText("Save", "Icon", false);
        Assert.Equal("NotifySave", Shown(transPanel));
        Assert.False(transPanel.Find("NotifySave").Find("Icon").gameObject.activeSelf);
        Assert.True(notify.GetActive());
        notify.Close();
        Assert.False(notify.GetActive());
    }

    /// <summary>
    /// With NotifyConnect hidden and the other two shown, this gives "NotifySave,NotifyExit". With
    /// none shown, it gives an empty string.
    /// </summary>
    private static string Shown(Transform transPanel)
    {
        string strShown = "";
        for (int i = 0; i < transPanel.childCount; i++)
        {
            if (transPanel.GetChild(i).gameObject.activeSelf)
            {
                strShown += (strShown == "" ? "" : ",") + transPanel.GetChild(i).name;
            }
        }
        return strShown;
    }
}
