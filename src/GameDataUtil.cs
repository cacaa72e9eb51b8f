using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The round's data read by the result page: one row a round (element 6 the score, element 8 the
/// outcome: 1 red win, 2 blue win, 3 draw) and the round's screenshots.
/// </summary>
public static class GameDataUtil
{
    public static List<float[]> m_listPushData = new List<float[]>();
    public static List<Texture2D> m_ttTexture2Ds = new List<Texture2D>();

    /// <summary>
    /// "RRGGBBAA" to a color.
    /// </summary>
    public static Color HexToColor(string strHex)
    {
        float[] afValues = new float[4];
        for (int i = 0; i < 4; i++)
        {
            afValues[i] = int.Parse(strHex.Substring(i * 2, 2), NumberStyles.HexNumber) / 255f;
        }
        return new Color(afValues[0], afValues[1], afValues[2], afValues[3]);
    }
}
