/*
 * Static wrappers send gameplay, economy, ad-video and purchase events to Firebase Analytics and
 * the Facebook SDK, and purchases to AppsFlyer as well. Nearly every method first checks
 * DataManager.InstallVersion == 10 and does nothing otherwise; Context.Init sets that value to 10
 * when it is negative. Event names are built by joining a prefix field with an ID. Inside that
 * check, Firebase is called unconditionally, while the Facebook call runs only when
 * FB.IsInitialized. SetCurrentLevel is the one method without the install-version check.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Facebook.Unity;
using Firebase.Analytics;
using UnityEngine.SceneManagement;

public class Analytics
{
    /// <summary>
    /// Per-level prefixes: Firebase receives prefix plus level, so "level_win_" + "5" gives
    /// "level_win_5", while Facebook receives only the bare prefix, so per-level detail exists only
    /// in Firebase.
    /// </summary>
    public static string LEVEL_WIN = "level_win_";
    public static string LEVEL_LOSE = "level_lose_";
    public static string LEVEL_PLAY = "level_play_";

    /// <summary>
    /// These names are sent as whole event names, identical for both services.
    /// </summary>
    public const string LEVEL_PLAY_PVP = "play_pvp";
    public const string LEVEL_PLAY_WB = "play_wb";
    public const string LEVEL_PLAY_TRIAL = "play_trial";
    public const string LEVEL_PLAY_ENDLESS = "play_endless";
    public const string LEVEL_PLAY_MISSION = "play_mission";
    public const string LEVEL_PLAY_EVENT = "play_event";
    

    //buy ship
    public static string I_BUYITEM = "buy_item_";
    /// <summary>
    /// Ends with "_", and the Facebook calls add another "_", so ship 4 is logged as
    /// "upgrade_ship_4" in Firebase and "upgrade_ship__4" in Facebook.
    /// </summary>
    public static string I_UPGRADE_SHIP = "upgrade_ship_";
    /// <summary>
    /// Has no trailing underscore: item "7" becomes "buy_ship7" in Firebase and "buy_ship_7" in
    /// Facebook.
    /// </summary>
    public static string BUY_SHIP = "buy_ship";

    /// <summary>
    /// Joined with COIN, VIDEO or HEARTH to give names such as "respawn_coin".
    /// </summary>
    public const string RESPAWN = "respawn_";
    public const string COIN = "coin";
    public const string VIDEO = "video";
    public const string HEARTH = "hearth";

    public Analytics()
    {
    }

    /// <summary>
    /// Sends "respawn_hearth" to both services.
    /// </summary>
    public static void LogHearthRespawn()
    {
        if (DataManager.InstallVersion == 10)
        {
            FirebaseAnalytics.LogEvent(RESPAWN + HEARTH);
            if (FB.IsInitialized)
                FB.LogAppEvent(RESPAWN + HEARTH);
        }
    }

    public static void LogCoinRespawn()
    {
        if (DataManager.InstallVersion == 10)
        {
            FirebaseAnalytics.LogEvent(RESPAWN + COIN);
            if (FB.IsInitialized)
                FB.LogAppEvent(RESPAWN + COIN);
        }
    }

    public static void LogVideoRespawn()
    {
        if (DataManager.InstallVersion == 10)
        {
            FirebaseAnalytics.LogEvent(RESPAWN + VIDEO);
            if (FB.IsInitialized)
                FB.LogAppEvent(RESPAWN + VIDEO);
        }
    }

    /// <summary>
    /// Firebase gets "videospin" and Facebook "videoSPIN"; reports must match each service's
    /// casing.
    /// </summary>
    public static void LogVideoSpin()
    {
        if (DataManager.InstallVersion == 10)
        {
            FirebaseAnalytics.LogEvent("videospin");
            if (FB.IsInitialized)
                FB.LogAppEvent("videoSPIN");
        }
    }
    
    public static void LogVideoChest()
    {
        if (DataManager.InstallVersion == 10)
        {
            FirebaseAnalytics.LogEvent("videochest");
            if (FB.IsInitialized)
                FB.LogAppEvent("videochest");
        }
    }

    public static void LogVideoDoubleCoin()
    {
        if (DataManager.InstallVersion == 10)
        {
            FirebaseAnalytics.LogEvent("videodouble_coin");
            if (FB.IsInitialized)
                FB.LogAppEvent("videodouble_coin");
        }
    }

    /// <summary>
    /// Casing differs between services here too: "videoinapp" versus "videoINAPP".
    /// </summary>
    public static void LogVideoInapp()
    {
        if (DataManager.InstallVersion == 10)
        {
            FirebaseAnalytics.LogEvent("videoinapp");
            if (FB.IsInitialized)
                FB.LogAppEvent("videoINAPP");
        }
    }

    public static void LogVideoBuyShip()
    {
        if (DataManager.InstallVersion == 10)
        {
            FirebaseAnalytics.LogEvent("videobuyship");
            if (FB.IsInitialized)
                FB.LogAppEvent("videobuyship");
        }
    }

    /// <summary>
    /// The ship ID is appended with no separator: "3" gives "videotry_ship3" in Firebase and
    /// "videoTRY_SHIP3" in Facebook.
    /// </summary>
    public static void LogVideoTryShip(string shipID)
    {
        if (DataManager.InstallVersion == 10)
        {
            FirebaseAnalytics.LogEvent("videotry_ship" + shipID);
            if (FB.IsInitialized)
                FB.LogAppEvent("videoTRY_SHIP" + shipID);
        }
    }

    //buy items
    public static void LogBuyShip(string itemID)
    {
        if (DataManager.InstallVersion == 10)
        {
            FirebaseAnalytics.LogEvent(BUY_SHIP + itemID);
            if (FB.IsInitialized)
                FB.LogAppEvent(BUY_SHIP + "_" + itemID);
        }
    }

    /// <summary>
    /// I_BUYITEM already ends with "_", so item "12" gives "buy_item_12" in Firebase and
    /// "buy_item__12" in Facebook.
    /// </summary>
    public static void LogBuyItem(string itemID)
    {
        if (DataManager.InstallVersion == 10)
        {
            FirebaseAnalytics.LogEvent(I_BUYITEM + itemID);
            if (FB.IsInitialized)
                FB.LogAppEvent(I_BUYITEM + "_" + itemID);
        }
    }

    /// <summary>
    /// The int is turned into text by concatenation, so both services get a name containing its
    /// decimal digits.
    /// </summary>
    public static void LogUpgradeShip(int shipID)
    {
        if (DataManager.InstallVersion == 10)
        {
            FirebaseAnalytics.LogEvent(I_UPGRADE_SHIP + shipID.ToString());
            if (FB.IsInitialized)
                FB.LogAppEvent(I_UPGRADE_SHIP + "_" + shipID);
        }
    }

    /// <summary>
    /// Win, lose and play logging follow the LEVEL_* split: level-specific name to Firebase,
    /// generic name to Facebook.
    /// </summary>
    public static void LogEndGameWin(string level)
    {
        if (DataManager.InstallVersion == 10)
        {
            FirebaseAnalytics.LogEvent(LEVEL_WIN + level);
            if (FB.IsInitialized)
                FB.LogAppEvent(LEVEL_WIN);
        }
    }

    public static void LogEndGameLose(string level)
    {
        if (DataManager.InstallVersion == 10)
        {
            FirebaseAnalytics.LogEvent(LEVEL_LOSE + level);
            if (FB.IsInitialized)
                FB.LogAppEvent(LEVEL_LOSE);
        }
    }

    public static void LogGamePlay(string level)
    {
        if (DataManager.InstallVersion == 10)
        {
            FirebaseAnalytics.LogEvent(LEVEL_PLAY + level);
            if (FB.IsInitialized)
                FB.LogAppEvent(LEVEL_PLAY);
        }
    }
    /// <summary>
    /// The mode-specific play methods below send one fixed name each, with no level attached.
    /// </summary>
    public static void LogGamePlayPVP()
    {
        if (DataManager.InstallVersion == 10)
        {
            FirebaseAnalytics.LogEvent(LEVEL_PLAY_PVP);
            if (FB.IsInitialized)
                FB.LogAppEvent(LEVEL_PLAY_PVP);
        }
    }

    public static void LogGamePlayWorldBoss()
    {
        if (DataManager.InstallVersion == 10)
        {
            FirebaseAnalytics.LogEvent(LEVEL_PLAY_WB);
            if (FB.IsInitialized)
                FB.LogAppEvent(LEVEL_PLAY_WB);
        }
    }

    public static void LogGamePlayTrial()
    {
        if (DataManager.InstallVersion == 10)
        {
            FirebaseAnalytics.LogEvent(LEVEL_PLAY_TRIAL);
            if (FB.IsInitialized)
                FB.LogAppEvent(LEVEL_PLAY_TRIAL);
        }
    }

    public static void LogGameEndless()
    {
        if (DataManager.InstallVersion == 10)
        {
            FirebaseAnalytics.LogEvent(LEVEL_PLAY_ENDLESS);
            if (FB.IsInitialized)
                FB.LogAppEvent(LEVEL_PLAY_ENDLESS);
        }
    }

    /// <summary>
    /// Logs the "play_mission" name.
    /// </summary>
    public static void LogPlayLevel()
    {
        if (DataManager.InstallVersion == 10)
        {
            FirebaseAnalytics.LogEvent(LEVEL_PLAY_MISSION);
            if (FB.IsInitialized)
                FB.LogAppEvent(LEVEL_PLAY_MISSION);
        }
    }

    public static void LogPlayEvent()
    {
        if (DataManager.InstallVersion == 10)
        {
            FirebaseAnalytics.LogEvent(LEVEL_PLAY_EVENT);
            if (FB.IsInitialized)
                FB.LogAppEvent(LEVEL_PLAY_EVENT);
        }
    }

    /// <summary>
    /// Uses Firebase's predefined app-open event and makes no Facebook call.
    /// </summary>
    public static void LogAppOpen()
    {
        if (DataManager.InstallVersion == 10)
            FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventAppOpen);
    }

    /// <summary>
    /// Passes the same string as both screen name and screen class; with no argument both are null.
    /// </summary>
    public static void LogSceneName(string level = null)
    {
        if (DataManager.InstallVersion == 10)
            FirebaseAnalytics.SetCurrentScreen(level, level);
    }

    /// <summary>
    /// Facebook gets a count of 1 plus a package_name parameter; Firebase gets a differently named
    /// event carrying one string parameter.
    /// </summary>
    public static void LogClickCrossPromotion(string package_name)
    {
        if (DataManager.InstallVersion == 10)
        {
            var logParams = new Dictionary<string, object>();
            logParams["package_name"] = package_name;

            if (FB.IsInitialized)
                FB.LogAppEvent("fb_mobile_click_cross_promotion", 1, logParams);

            FirebaseAnalytics.LogEvent("mobile_click_cross_promotion", "package_name", package_name);
        }
    }
    
    /// <summary>
    /// Firebase logs "rate" and Facebook the "fb_mobile_rate" name.
    /// </summary>
    public static void LogRate()
    {
        if (DataManager.InstallVersion == 10)
        {
            FirebaseAnalytics.LogEvent("rate");
           
            if (FB.IsInitialized)
                FB.LogAppEvent("fb_mobile_rate");
        }
    }

    /// <summary>
    /// Reports one purchase to AppsFlyer, Facebook and Firebase with the same six fields. Prices
    /// are formatted with the invariant culture, so 4.99 stays "4.99" even on devices whose locale
    /// uses a decimal comma.
    /// </summary>
    public static void LogPurchase(float priceAmount, string priceCurrency, string packageName)
    {
        if (DataManager.InstallVersion == 10)
        {

            Dictionary<string, string> appsFlyerParams = new Dictionary<string, string>();
            appsFlyerParams.Add("af_content_id", packageName);
            appsFlyerParams.Add("af_quantity", "1");
            appsFlyerParams.Add("af_price", priceAmount.ToString(CultureInfo.InvariantCulture));
            appsFlyerParams.Add("af_currency", priceCurrency);
            appsFlyerParams.Add("af_revenue", priceAmount.ToString(CultureInfo.InvariantCulture));
            // Screen is the active scene name with spaces removed and lower-cased, e.g. "Main
            // Menu" becomes "mainmenu".
            appsFlyerParams.Add("screen", SceneManager.GetActiveScene().name.Replace(" ", string.Empty).Trim().ToLower());

            AppsFlyer.trackRichEvent("af_purchase", appsFlyerParams);

            Dictionary<string, object> fbParams = new Dictionary<string, object>();
            fbParams.Add("af_content_id", packageName);
            fbParams.Add("af_quantity", "1");
            fbParams.Add("af_price", priceAmount.ToString(CultureInfo.InvariantCulture));
            fbParams.Add("af_currency", priceCurrency);
            fbParams.Add("af_revenue", priceAmount.ToString(CultureInfo.InvariantCulture));
            fbParams.Add("screen", SceneManager.GetActiveScene().name.Replace(" ", string.Empty).Trim().ToLower());
            // Facebook receives the price as a number and currency as its own arguments, plus the
            // string fields as parameters.
            if (FB.IsInitialized)
                FB.LogPurchase(priceAmount, priceCurrency, fbParams);

            // Firebase differs from the other two: quantity is a long 1, not the text "1", and the
            // screen key is "af_screen" instead of "screen".
            Parameter[] parameters = new Parameter[]
            {
                new Parameter ("af_content_id", packageName),
                new Parameter ("af_quantity", 1L),
                new Parameter ("af_price", priceAmount.ToString (CultureInfo.InvariantCulture)),
                new Parameter ("af_currency", priceCurrency),
                new Parameter ("af_revenue", priceAmount.ToString(CultureInfo.InvariantCulture)),
                new Parameter ("af_screen", SceneManager.GetActiveScene().name.Replace(" ", string.Empty).Trim().ToLower ()),
            };

            FirebaseAnalytics.LogEvent("inapp_purchase", parameters);
        }
    }

    /// <summary>
    /// Spaces become underscores in both event name and parameter name: "Gold Chest" with 50 gives
    /// event "spent_coin_Gold_Chest" with parameter "Gold_Chest" = 50; Facebook uses 50 as the
    /// value to sum.
    /// </summary>
    public static void LogSpentCredit(string storeItem, int value)
    {
        if (DataManager.InstallVersion == 10)
        {
            FirebaseAnalytics.LogEvent("spent_coin_" + storeItem.Replace(" ", "_"), storeItem.Replace(" ", "_"), value);
            if (FB.IsInitialized)
                FB.LogAppEvent("spent_coin_" + storeItem.Replace(" ", "_"), value);
        }
    }
    /// <summary>
    /// Same naming scheme as LogSpentCredit with the "earn_coin_" prefix.
    /// </summary>
    public static void LogEarnCredit(string storeItem, int value)
    {
        if (DataManager.InstallVersion == 10)
        {

            FirebaseAnalytics.LogEvent("earn_coin_" + storeItem.Replace(" ", "_"), storeItem.Replace(" ", "_"), value);
            if (FB.IsInitialized)
                FB.LogAppEvent("earn_coin_" + storeItem.Replace(" ", "_"), value);
        }
    }

    /// <summary>
    /// The day number is both Facebook's value to sum and a "day" parameter; Firebase gets it as a
    /// "day" parameter under the "daily_login" name.
    /// </summary>
    public static void LogDailyLogin(int day)
    {
        if (DataManager.InstallVersion == 10)
        {
            var parameters = new Dictionary<string, object>();
            parameters["day"] = day;
            if (FB.IsInitialized)
                FB.LogAppEvent("fb_mobile_daily_login", day, parameters);

            FirebaseAnalytics.LogEvent("daily_login", "day", day);
        }
    }

    /// <summary>
    /// Both services receive the same "fb_mobile_"-prefixed name here.
    /// </summary>
    public static void LogPlay3Minute()
    {
        if (DataManager.InstallVersion == 10)
        {
            if (FB.IsInitialized)
                FB.LogAppEvent("fb_mobile_play_3_minute");
            FirebaseAnalytics.LogEvent("fb_mobile_play_3_minute");
        }
    }

    /// <summary>
    /// Only the Facebook name carries the "fb_mobile_" prefix; Firebase gets "play_twice_per_day".
    /// </summary>
    public static void LogPlayTwicePerDay()
    {
        if (DataManager.InstallVersion == 10)
        {
            if (FB.IsInitialized)
                FB.LogAppEvent("fb_mobile_play_twice_per_day");
            FirebaseAnalytics.LogEvent("play_twice_per_day");
        }
    }

    public static void LogClaimFriend()
    {
        if (DataManager.InstallVersion == 10)
        {
            if (FB.IsInitialized)
                FB.LogAppEvent("fb_mobile_claim_friend");
            FirebaseAnalytics.LogEvent("claim_friend");
        }
    }

    public static void LogConnectFacebook()
    {
        if (DataManager.InstallVersion == 10)
        {
            if (FB.IsInitialized)
                FB.LogAppEvent("connect_facebook");
            FirebaseAnalytics.LogEvent("connect_facebook");
        }
    }

    public static void LogSyncData()
    {
        if (DataManager.InstallVersion == 10)
        {
            if (FB.IsInitialized)
                FB.LogAppEvent("sync_data");
            FirebaseAnalytics.LogEvent("sync_data");
        }
    }

    /// <summary>
    /// Sets a Firebase user property rather than an event, and runs regardless of install version.
    /// </summary>
    public static void SetCurrentLevel(string level)
    {
        FirebaseAnalytics.SetUserProperty("current_level", level);
    }

    /// <summary>
    /// Deck "2" is logged as "DECK2" to both services.
    /// </summary>
    public static void LogDeckCurrent(string deck)
    {
        if (DataManager.InstallVersion == 10)
        {
          
            FirebaseAnalytics.LogEvent("DECK" + deck);
            if (FB.IsInitialized)
                FB.LogAppEvent("DECK" + deck);
        }
    }
}
