/*
 * Holds the game's settings. The constructor reads and parses Setting.json from the streaming
 * assets folder once, when the singleton is first used. Each getter casts the token under a key or
 * an array index. Each setter changes the value in memory, then rewrites the whole file.
 */
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// The game's settings: one JSON object in StreamingAssets/Setting.json. Each Set writes the file
/// back, so a saved value survives a restart.
/// </summary>
public class Setting : SingletonA<Setting>
{
    private string m_strPath;
    private JObject m_jsonSetting;

    private Setting()
    {
        m_strPath = Path.Combine(Application.streamingAssetsPath, "Setting.json");
        m_jsonSetting = JObject.Parse(File.ReadAllText(m_strPath));
    }

    public int GetValueInt(string strKey)
    {
        return (int)m_jsonSetting[strKey];
    }

    public int GetValueInt(string strKey, int nIndex)
    {
        return (int)m_jsonSetting[strKey][nIndex];
    }

    public float GetValueFloat(string strKey)
    {
        return (float)m_jsonSetting[strKey];
    }

    public bool GetValueBool(string strKey)
    {
        return (bool)m_jsonSetting[strKey];
    }

    public void SetArrayValue(string strKey, int nIndex, JToken value)
    {
        // The key must already hold an array long enough for nIndex, and the value replaces that
        // element.
        m_jsonSetting[strKey][nIndex] = value;
        Save();
    }

    public void SetObjectValue(string strKey, JToken value)
    {
        m_jsonSetting[strKey] = value;
        Save();
    }

    private void Save()
    {
        File.WriteAllText(m_strPath, m_jsonSetting.ToString());
    }
}
