/*
 * Checks the consent dialog's start-up against the isFirst value in PlayerPrefs, which lives in a
 * static dictionary for the whole run, so each test sets it first. Console output goes to a
 * StringWriter for each test, because AndroidJavaObject.Call reports through Debug.Log to the
 * Console. AndroidInit is the path that Call builds from the class, the static field, the method
 * and the listener object's name. A destroyed dialog is read as null through the overloaded ==
 * operator.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class UserAgreementTests
{
    private const string AndroidInit = "com.unity3d.player.UnityPlayer.currentActivity.Init(Listener)";
    private readonly StringWriter log = new StringWriter();
    private readonly GameObject dialog = new GameObject("UserAgreement");
    private readonly UserAgreement agreement;

    public UserAgreementTests()
    {
        Console.SetOut(log);
        agreement = dialog.AddComponent<UserAgreement>();
        agreement.listener = new GameObject("Listener").AddComponent<AndroidListener>();
    }

    [Fact]
    public void WithoutConsentTheDialogWaits()
    {
        PlayerPrefs.SetInt("isFirst", 0);
        dialog.SendMessage("Awake");
        Assert.True(dialog != null);
        Assert.DoesNotContain("Init(", log.ToString());
    }

    [Fact]
    public void AgreeingStoresConsentAndStartsTheAndroidSide()
    {
        PlayerPrefs.SetInt("isFirst", 0);
        dialog.SendMessage("Awake");
        agreement.OnAgreement();
        Assert.Equal(1, PlayerPrefs.GetInt("isFirst", 0));
        Assert.True(dialog == null);
        Assert.Contains(AndroidInit, log.ToString());
    }

    [Fact]
    public void StoredConsentRemovesTheDialogAtOnce()
    {
        PlayerPrefs.SetInt("isFirst", 1);
        dialog.SendMessage("Awake");
        Assert.True(dialog == null);
        Assert.Contains(AndroidInit, log.ToString());
    }

    [Fact]
    public void DecliningRaisesQuittingAndStoresNothing()
    {
        PlayerPrefs.SetInt("isFirst", 0);
        bool quitting = false;
        Action onQuitting = () => quitting = true;
        Application.quitting += onQuitting;
        agreement.Quit();
        // Unsubscribing keeps this handler off the static event during later tests.
        Application.quitting -= onQuitting;
        Assert.True(quitting);
        Assert.Equal(0, PlayerPrefs.GetInt("isFirst", 0));
    }
}
