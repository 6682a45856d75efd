using UnityEngine;

public class UserAgreement : MonoBehaviour
{
    /// <summary>
    /// 1 once the agreement has been accepted and stored, otherwise 0.
    /// </summary>
    public static int isFirst = 0;
    public AndroidListener listener;
    private void Awake()
    {
        isFirst = PlayerPrefs.GetInt("isFirst", 0);
        // Only once consent is stored: the object is removed and the listener initialized;
        // otherwise the dialog stays and waits for the user.
        if (isFirst == 1)
        {
            OnAgreed();
        }
    }
    /// <summary>
    /// 同意
    /// </summary>
    public void OnAgreement()
    {
        isFirst = 1;
        PlayerPrefs.SetInt("isFirst", 1);
        OnAgreed();
    }
    private void OnAgreed()
    {
        // Destroy takes effect at frame end, so the Init call below still runs.
        Destroy(gameObject);
        listener.Init();
    }
    /// <summary>
    /// 不同意
    /// </summary>
    public void Quit()
    {
        Application.Quit();
    }
}
