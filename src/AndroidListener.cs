using UnityEngine;

/// <summary>
/// 安卓监听: starts the game's Android side once the user agreement is accepted.
/// </summary>
public class AndroidListener : MonoBehaviour
{
    public void Init()
    {
        AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");
        //告诉安卓端把消息发给哪个物体
        activity.Call("Init", gameObject.name);
    }
}
