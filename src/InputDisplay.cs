/*
 * Shows shot marks. The constructor makes one InputDisplay root the first time the singleton is
 * used. Display puts a mark at the shot point under that root and records it, and Clear destroys
 * every recorded mark and empties the list. Program.PrintScreen lists the root's children.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shot marks: one "ShotMark" object under "InputDisplay" at each point shot, until Clear.
/// </summary>
public class InputDisplay : SingletonA<InputDisplay>
{
    private GameObject m_goInputDisplay;
    private List<GameObject> m_listMarks = new List<GameObject>();

    private InputDisplay()
    {
        m_goInputDisplay = new GameObject("InputDisplay");
    }

    public void Display(float x, float y)
    {
        GameObject goMark = new GameObject("ShotMark");
        goMark.transform.SetParent(m_goInputDisplay.transform);
        goMark.transform.position = new Vector3(x, y, 0);
        m_listMarks.Add(goMark);
    }

    public void Clear()
    {
        foreach (GameObject goMark in m_listMarks)
        {
            Object.Destroy(goMark);
        }
        m_listMarks.Clear();
    }
}
