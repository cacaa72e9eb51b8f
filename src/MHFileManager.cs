using System.Diagnostics;

public static class MHFileManager
{
    /// <summary>
    /// True while a process of that name runs on this machine.
    /// </summary>
    public static bool ProcessCheck(string strName)
    {
        return Process.GetProcessesByName(strName).Length > 0;
    }
}
