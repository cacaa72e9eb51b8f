using System;
using UnityEngine;

/// <summary>
/// A countdown: CountSet starts it, StopCount stops it.
/// </summary>
public class MHTime : Singleton<MHTime>
{
    /// <summary>
    /// When the running countdown ends; null while none runs.
    /// </summary>
    private DateTime? m_dtEnd;

    public void CountSet(int nHours, int nMinutes, int nSeconds, int nMilliseconds)
    {
        TimeSpan tsCount = new TimeSpan(0, nHours, nMinutes, nSeconds, nMilliseconds);
        m_dtEnd = DateTime.Now + tsCount;
        Debug.Log("Countdown " + tsCount);
    }

    public void StopCount()
    {
        m_dtEnd = null;
    }
}
