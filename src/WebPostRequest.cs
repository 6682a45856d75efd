/*
 * A lazily created singleton that builds and sends HTTP requests with UnityWebRequest. Each public
 * coroutine makes a request (a JSON body, a form, or a GET with a query string) and hands it to
 * SendRequestEnumerator. That method waits for the response, disposes the request, and picks the
 * success or failure callback by status code. Success bodies are logged and passed to
 * WebMessageEvent; failure bodies are only logged. The class is not a MonoBehaviour, so callers
 * must run the returned enumerators with StartCoroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using LitJson;
using UnityEngine.UI;
/// <summary>
/// WebRequest
/// </summary>
public class WebPostRequest
{
    public static WebPostRequest instance;
    public RequestSuccess WebMessageEvent;
    public delegate void RequestSuccess(string responseBody);
    /// <summary>
    /// The instance is made on first call; because the field is public and static, other code can
    /// also set or replace it directly.
    /// </summary>
    public static WebPostRequest GetInstance()
    {
        if (instance == null)
        {
            instance = new WebPostRequest();
        }
        return instance;
    }
    /// <summary>
    /// 生成Uri
    /// </summary>
    /// <param name="api"></param>
    /// <param name="param"></param>
    /// <returns></returns>
    string CreateStrUri(string page,string api,Dictionary<string, string> param) {
        // Builds "page + api + /?k1=v1&k2=v2"; values are URL-escaped.
        string s = "";
        // count tracks the position so that only the last pair goes without a trailing "&". For
        // example, {a:"1", b:"x y"} with page "P" and api "A" gives "PA/?a=1&b=x%20y", and a null
        // or empty dictionary gives "PA/?".
        int count = 0;
        if (param != null)
        {
            foreach (string key in param.Keys)
            {

                count++;
                if (count == param.Count)
                {
                    // Only values are escaped, and keys go in as they are; a null value makes
                    // EscapeDataString throw.
                    s += key + "=" + System.Uri.EscapeDataString(param[key]);
                }
                else
                {
                    s += key + "=" + System.Uri.EscapeDataString(param[key]) + "&";
                }
            }
        }

        string URL = page + api + "/?" + s;
        Debug.Log(URL);
        return URL;
    }
    #region PostRequest
    /// <summary>
    /// Post请求
    /// </summary>
    /// <returns>The web request.</returns>
    /// <param name="api">Api.</param>
    /// <param name="jd">Jd.</param>
    public UnityWebRequest PostWebReq(string page,JsonData jd)
    {
        // A request built with this constructor has no handlers, so the next lines attach an
        // upload body and a buffer; without the buffer, reading downloadHandler.text later would
        // fail.
        UnityWebRequest request = new UnityWebRequest(page, "POST");
        // The JSON is serialized by LitJson and sent as UTF-8 bytes, which matches the charset in
        // the header.
        byte[] bt = System.Text.Encoding.UTF8.GetBytes(jd.ToJson());
        request.uploadHandler = new UploadHandlerRaw(bt);
        request.downloadHandler = new DownloadHandlerBuffer();
        //设置头的内容类型为 json
        request.SetRequestHeader("Content-Type", "application/json;charset=utf-8");
        return request;
    }
    public UnityWebRequest PostWebReq(string page, WWWForm form)
    {
        // The built-in Post helper sets the form encoding and both handlers itself.
        return UnityWebRequest.Post(page, form);
    }
    /// <summary>
    /// 请求是否成功
    /// </summary>
    /// <returns><c>true</c> if this instance is ok the specified webRequest; otherwise, <c>false</c>.</returns>
    /// <param name="webRequest">Web request.</param>
    public bool IsOk(UnityWebRequest webRequest)
    {
        //200 是请求OK了
        //其他的都是有问题

        if (webRequest.responseCode != 200)
        {
            Debug.LogError(string.Format("错误---{0}", webRequest.responseCode));
        }

        // Any 2xx counts as success, while the log above singles out every code other than 200.
        return 200 <= webRequest.responseCode && webRequest.responseCode <= 299;
    }
    /// <summary>
    /// 发送请求后,
    /// </summary>
    /// <returns>成功和失败会调用对应的委托.</returns>
    /// <param name="onSuccess">OnSuccess.</param>
    /// <param name="onFail">On fail.</param>
    public IEnumerator SendRequestEnumerator(UnityWebRequest request, WebRequestSuccess onSuccess = null, WebRequestFail onFail = null)
    {
        // The using block disposes the request once the callbacks return, so a request passed in
        // must not be sent or read again.
        using (UnityWebRequest webRequest = request)
        {
            yield return webRequest.SendWebRequest();

            // The body is read before the status check, so the failure callback also gets the
            // server's error text.
            string responseBody = webRequest.downloadHandler.text;

            if (IsOk(webRequest))
            {
                if (onSuccess != null)
                {
                    onSuccess(responseBody);
                }
            }
            else
            {
                if (onFail != null)
                {
                    onFail(responseBody);
                }
            }
        }
    }
    /// <summary>
    /// 请求成功后的委托对象
    /// </summary>
    /// <param name="responseBody">Response body.</param>
    public delegate void WebRequestSuccess(string responseBody);

    /// <summary>
    /// 请求出现问题的委托
    /// </summary>
    /// <param name="responseBody">Response body.</param>
    public delegate void WebRequestFail(string responseBody);
    /// <summary>
    /// page and api are joined with no separator here, unlike the GET path, which adds "/?".
    /// </summary>
    public IEnumerator postWebReq(string page, string api, JsonData jd)
    {
        string url =page + api;
        UnityWebRequest unw = PostWebReq(url, jd);
        // Yielding the nested enumerator makes the caller's coroutine wait until the response is
        // handled; on failure WebMessageEvent subscribers hear nothing.
        yield return SendRequestEnumerator(unw, (responseBody) =>
        {
            Debug.Log("postWebReq=" + responseBody);
            WebMessageEvent?.Invoke(responseBody);
        }, (responseBody) =>
        {
            Debug.Log("<color=red>错误代码</color>" + responseBody);
        });
    }
    public IEnumerator postWebReq(string page, string api, WWWForm form)
    {
        string url = page + api;
        UnityWebRequest unw = PostWebReq(url, form);
        yield return SendRequestEnumerator(unw, (responseBody) =>
        {
            Debug.Log("postWebReq=" + responseBody);
            WebMessageEvent?.Invoke(responseBody);
        }, (responseBody) =>
        {
            Debug.Log("<color=red>错误代码</color>" + responseBody);
        });
    }
    #endregion
    #region GetRequest
    public IEnumerator getWebReq(string page, string api, Dictionary<string, string> dic)
    {
        // CreateStrUri builds the full URL, and a null dictionary still yields a URL ending in
        // "/?".
        UnityWebRequest unw = UnityWebRequest.Get(CreateStrUri(page, api, dic));
        yield return SendRequestEnumerator(unw, (responseBody) =>
        {
            Debug.Log("getWebReq=" + responseBody);
            WebMessageEvent?.Invoke(responseBody);
        }, (responseBody) =>
        {
            Debug.Log("getWebReq-FAIL=" + responseBody);
        });
    }
    #endregion
}
