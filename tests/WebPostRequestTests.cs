/*
 * Runs WebPostRequest against a local echo GameServer, one per test. Each check reads the reply
 * text, which repeats the method, the path with its query, the Content-Type and the body.
 * StartCoroutine waits for every request to finish, so replies can be asserted right after the
 * call. Each constructor assigns replies.Add over WebMessageEvent on the shared instance, so
 * handlers left by earlier tests do not add to the list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

public class WebPostRequestTests : IDisposable
{
    private readonly GameServer server = new GameServer();
    private readonly WebPostRequest web = WebPostRequest.GetInstance();
    private readonly MonoBehaviour game = new GameObject("Game").AddComponent<MonoBehaviour>();
    private readonly List<string> replies = new List<string>();

    public WebPostRequestTests()
    {
        web.WebMessageEvent = replies.Add;
    }
    public void Dispose() => server.Dispose();

    [Fact]
    public void JsonPostArrivesAsRawJsonAndItsReplyIsRaised()
    {
        JsonData json = new JsonData();
        json["name"] = "橘猫";
        json["level"] = 2;
        game.StartCoroutine(web.postWebReq(server.url, "cats", json));
        Assert.Equal("POST /cats\nContent-Type: application/json;charset=utf-8\n" + json.ToJson(), Assert.Single(replies));
    }

    [Fact]
    public void FormPostArrivesFormEncoded()
    {
        WWWForm form = new WWWForm();
        form.AddField("name", "tabby");
        form.AddField("level", "2");
        game.StartCoroutine(web.postWebReq(server.url, "cats", form));
        Assert.Equal("POST /cats\nContent-Type: application/x-www-form-urlencoded\nname=tabby&level=2", Assert.Single(replies));
    }

    [Fact]
    public void GetSendsItsParametersInTheQuery()
    {
        game.StartCoroutine(web.getWebReq(server.url, "cats", new Dictionary<string, string> { { "a", "1" }, { "b", "2" } }));
        game.StartCoroutine(web.getWebReq(server.url, "cats", null));
        Assert.Equal(2, replies.Count);
        Assert.StartsWith("GET /cats/?a=1&b=2\n", replies[0]);
        // With null parameters the query is still opened with a bare question mark.
        Assert.StartsWith("GET /cats/?\n", replies[1]);
    }

    [Fact]
    public void NothingListeningCallsOnFailOnly()
    {
        // Disposing the server first leaves its port with no listener. The failure callback is
        // then expected once with an empty string, and WebMessageEvent is expected never to be
        // raised.
        server.Dispose();
        bool succeeded = false;
        List<string> failures = new List<string>();
        game.StartCoroutine(web.SendRequestEnumerator(UnityWebRequest.Get(server.url), body => succeeded = true, failures.Add));
        game.StartCoroutine(web.getWebReq(server.url, "cats", null));
        Assert.False(succeeded);
        Assert.Equal(new[] { "" }, failures);
        Assert.Empty(replies);
    }
}
