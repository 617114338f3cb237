/*
 * Sends a post body as UTF-8 JSON by HTTP POST in a coroutine and returns it to the logger's local
 * queue whenever delivery does not succeed: when the device reports no network, on a request
 * error, or on any response code other than 200.
 */
using UnityEngine;
using UnityEngine.Networking;
using LitJson;
using System;
using System.Collections;
using ALRALOR;

public class BskNetwork : MonoSingleton<BskNetwork>
{
    const string SERVER_ADDRESS = "http://analytics.example/putRecord";
    const int SUCCESS_CODE = 200;
   

    public BskNetwork()
    {

    }

    public void PostToServe(string bodyStr)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            BskEventLogger.Instance.AddLocalEventData(bodyStr);
            return;
        }

        StartCoroutine(Post(bodyStr));
    }

    private IEnumerator Post(string bodyStr)
    {
        using (UnityWebRequest request = new UnityWebRequest(SERVER_ADDRESS, UnityWebRequest.kHttpVerbPOST))
        {
            byte[] bodyRaw = System.Text.Encoding.UTF8.GetBytes(bodyStr);
            request.uploadHandler = new UploadHandlerRaw(bodyRaw);
            request.downloadHandler = new DownloadHandlerBuffer();

            request.SetRequestHeader("Content-Type", "application/json");
            //Send the request then wait here until it returns
            yield return request.Send();

            if (request.isError)
            {
                BskEventLogger.Instance.AddLocalEventData(bodyStr);
                Debugger.LogError(request.error);

            } else
            {
                // The response text is logged on this path too; only status 200 counts as
                // delivered.
                Debugger.LogError(request.downloadHandler.text);
                if (request.responseCode != SUCCESS_CODE)
                {
                    BskEventLogger.Instance.AddLocalEventData(bodyStr);
                }
            }
        }
    }
}
