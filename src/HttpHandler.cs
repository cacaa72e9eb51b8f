/*
 * Sends a round's result to the local result receiver. It builds one JSON object from the game
 * name, mode, score, player count and the data rows, then posts it synchronously and logs either
 * the reply body or the exception's message.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// Posts a round's result as JSON to the local result receiver.
/// </summary>
public class HttpHandler : Singleton<HttpHandler>
{
    private const string URL = "http://127.0.0.1:18080/result";
    /// <summary>
    /// One client serves every post. A receiver that gives no answer within five seconds makes Send
    /// throw, and the catch below takes that exception.
    /// </summary>
    private HttpClient m_httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };

    public void SendDataServer(string strGameName, int nMode, int nScore, int nPlayerCount, List<float[]> listPushData)
    {
        JObject jsonResult = new JObject();
        jsonResult["game"] = strGameName;
        jsonResult["mode"] = nMode;
        jsonResult["score"] = nScore;
        jsonResult["player"] = nPlayerCount;
        jsonResult["data"] = JArray.FromObject(listPushData);
        try
        {
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, URL);
            // ToString writes indented JSON, so the body holds lines such as "score": 7, the form
            // ResultPageTests looks for.
            request.Content = new StringContent(jsonResult.ToString(), Encoding.UTF8, "application/json");
            HttpResponseMessage response = m_httpClient.Send(request);
            Debug.Log("SendDataServer: " + response.Content.ReadAsStringAsync().Result);
        }
        catch (Exception e)
        {
            Debug.Log("SendDataServer failed: " + e.Message);
        }
    }
}
