/*
 * Runs one-time app setup and small scene and social helpers. Init is guarded by a static flag. It
 * caps the frame rate at 60, activates the Facebook SDK (initializing it first if needed),
 * configures AppsFlyer and sets DataManager.InstallVersion to 10 when negative, which enables the
 * Analytics methods.
 */
using System;
using Caltezo;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SocialPlatforms;
using Facebook.Unity;

public class Context
{
    static bool IsInit = false;
    public static void Init()
    {
        if (IsInit)
            return;

        Application.targetFrameRate = 60;
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
        }
        else
        {
            // FB.Init completes asynchronously, so ActivateApp is deferred to its callback.
            FB.Init(delegate { FB.ActivateApp(); });
        }

        AppsFlyer.setAppsFlyerKey(RocketConfig.Appflyer_Dev_Key);
        AppsFlyer.setAppID("YOUR_APPSFLYER_APP_ID");
        AppsFlyer.init(RocketConfig.Appflyer_Dev_Key);


        if (DataManager.InstallVersion < 0)
        {
            DataManager.InstallVersion = 10;
        }
        IsInit = true;
    }

    public static void LoadLevelAsyn(string scene, bool showLoading = true)
    {
        Debug.Log("LoadLevelAsyn " + scene);

        // Trims the name and loads the scene through SceneManager.LoadScene.
        UnityEngine.SceneManagement.SceneManager.LoadScene(scene.Trim());
    }


    public static void ShowLeaderBoard()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
        }
        else
        {
            // If sign-in fails, nothing is shown and no retry happens.
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    Social.ShowLeaderboardUI();
                }

            });
        }
    }
}
