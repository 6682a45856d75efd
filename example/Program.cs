// The host's part, as Unity would do it: builds the objects, sets their Inspector fields, sends
// Awake, Start and each frame's Update, delivers a user's clicks and runs coroutines.
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// One event object serves every handler call below; the PointerEventData stub carries no state, so
// reusing it changes nothing.
PointerEventData pointer = new PointerEventData();

Console.WriteLine("== CatsData ==");
// cat_gainTime is left unset, so the interval printed for each cat is the asset's own default.
CatsData data = ScriptableObject.CreateInstance<CatsData>();
data.cats = new List<OneCatData>
{
    new OneCatData { cat_level = 1, cat_name = "橘猫", cat_gainMoney = 5, cat_price = 100, cat_color = new Color(1f, 0.6f, 0.2f) },
    new OneCatData { cat_level = 2, cat_name = "黑猫", cat_gainMoney = 12, cat_price = 250, cat_color = new Color(0.1f, 0.1f, 0.1f) },
};
foreach (OneCatData cat in data.cats)
{
    Console.WriteLine($"level {cat.cat_level} {cat.cat_name}: gains {cat.cat_gainMoney} every {data.cat_gainTime}s, price {cat.cat_price}, colour ({cat.cat_color.r}, {cat.cat_color.g}, {cat.cat_color.b})");
}

Console.WriteLine("== SliderButton ==");
GameObject switchObject = new GameObject("Switch");
SliderButton slider = switchObject.AddComponent<SliderButton>();
slider.BgImg = switchObject.AddComponent<Image>();
slider.handleImg = new GameObject("Handle").AddComponent<Image>();
slider.BgHighlightedSprite = new Sprite { name = "bg_left" };
slider.BgPressedSprite = new Sprite { name = "bg_right" };
slider.handleParent = switchObject.AddComponent<RectTransform>();
slider.handleParent.sizeDelta = new Vector2(200, 40);
slider.handle = slider.handleImg.gameObject.AddComponent<RectTransform>();
slider.lucency = true;
slider.OnChange = right => Console.WriteLine($"OnChange({right}), sprite {slider.BgImg.sprite.name}");
// AddComponent does not call Awake, so the fields above are set first and then Awake and Start are
// sent by hand, in that order.
switchObject.SendMessage("Awake");
switchObject.SendMessage("Start");
for (int click = 0; click < 2; click++)
{
    slider.OnPointerClick(pointer);
    List<float> xs = new List<float>();
    // SliderButtonTests waits fifteen frames for a full run. Here the handle's x is recorded after
    // each of twelve frames, so the printed row shows its path as it moves.
    for (int frame = 0; frame < 12; frame++)
    {
        switchObject.SendMessage("Update");
        xs.Add(slider.handle.anchoredPosition.x);
    }
    Console.WriteLine("handle x: " + string.Join(" ", xs));
}
// With lucency on, pressing is expected to dim both images and releasing to bring alpha back to 1,
// as LucencyDimsOnlyWhilePressed checks.
slider.OnPointerDown(pointer);
Console.WriteLine($"pressed: background alpha {slider.BgImg.color.a}, handle alpha {slider.handleImg.color.a}");
slider.OnPointerUp(pointer);
Console.WriteLine($"released: background alpha {slider.BgImg.color.a}, handle alpha {slider.handleImg.color.a}");

Console.WriteLine("== UnityUIEventHandler ==");
UnityUIEventHandler events = new GameObject("Button").AddComponent<UnityUIEventHandler>();
events.onClickEvent = e => Console.WriteLine("click");
events.onBeginDragEvent = e => Console.WriteLine("begin drag");
events.onDragEvent = e => Console.WriteLine("drag");
events.onEndDragEvent = e => Console.WriteLine("end drag");
events.OnPointerClick(pointer);
events.OnBeginDrag(pointer);
events.OnDrag(pointer);
events.OnEndDrag(pointer);
// No onPointDownEvent was assigned, so this call shows that an unset delegate is skipped without
// throwing.
events.OnPointerDown(pointer);
Console.WriteLine("pointer down with no delegate: nothing happened");

Console.WriteLine("== UserAgreement ==");
// Application.Quit here only raises this event, so declining the agreement below leaves the
// example running.
Application.quitting += () => Console.WriteLine("quitting raised");
AndroidListener listener = new GameObject("AndroidListener").AddComponent<AndroidListener>();
// Each call stands for one launch. A new dialog gets Awake, then reports whether it was destroyed
// and what isFirst holds. A destroyed object compares equal to null through the overloaded ==.
UserAgreement Show()
{
    GameObject dialog = new GameObject("UserAgreement");
    UserAgreement agreement = dialog.AddComponent<UserAgreement>();
    agreement.listener = listener;
    dialog.SendMessage("Awake");
    Console.WriteLine($"dialog shown: {dialog != null}, isFirst stored: {PlayerPrefs.GetInt("isFirst", 0)}");
    return agreement;
}
Console.WriteLine("-- first start, the user declines");
Show().Quit();
Console.WriteLine($"isFirst stored: {PlayerPrefs.GetInt("isFirst", 0)}");
Console.WriteLine("-- next start, the user agrees");
UserAgreement agreed = Show();
agreed.OnAgreement();
Console.WriteLine($"dialog shown: {agreed.gameObject != null}, isFirst stored: {PlayerPrefs.GetInt("isFirst", 0)}");
// PlayerPrefs keeps the consent stored by OnAgreement for the whole process, so this Show finds it
// during Awake.
Console.WriteLine("-- a later start");
Show();

Console.WriteLine("== WebPostRequest ==");
using (GameServer server = new GameServer())
{
    WebPostRequest web = WebPostRequest.GetInstance();
    web.WebMessageEvent += reply => Console.WriteLine("WebMessageEvent: " + reply.Replace("\n", " | "));
    MonoBehaviour game = new GameObject("Game").AddComponent<MonoBehaviour>();
    JsonData json = new JsonData();
    json["name"] = "橘猫";
    json["level"] = 2;
    // StartCoroutine runs each routine to its end and waits on every request, so the requests are
    // sent and their replies printed in this order.
    game.StartCoroutine(web.postWebReq(server.url, "cats", json));
    WWWForm form = new WWWForm();
    form.AddField("name", "tabby");
    form.AddField("level", "2");
    game.StartCoroutine(web.postWebReq(server.url, "cats", form));
    game.StartCoroutine(web.getWebReq(server.url, "cats", new Dictionary<string, string> { { "level", "2" }, { "page", "1" } }));
    string closed;
    // A server that is started and disposed at once leaves a URL whose port has no listener, so
    // the last request fails.
    using (GameServer stopped = new GameServer())
    {
        closed = stopped.url;
    }
    game.StartCoroutine(web.getWebReq(closed, "cats", null));
}
