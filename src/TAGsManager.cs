/*
 * Resolves configuration values by key. It returns a remote tag value from the TagManagerObject
 * singleton once loading has been flagged, and a built-in default otherwise. The static strings
 * are the keys callers pass in, and Start fills the default table, including per-store ad unit IDs
 * and rating links. Lookups that fall back to defaults before Start has run find nothing and
 * return null.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class TAGsManager : MonoBehaviour
{
	//local TAGs names
	public static string TAGs_IS_LOADED = "TAGs_IS_LOADED";
	public static string iap_PreviewHintPackSize = "iap_PreviewHintPackSize";
    public static string feature_PreviewHint_InitialCount = "feature_PreviewHint_InitialCount";
    public static string feature_PreviewHint_DefaultRewards = "feature_PreviewHint_DefaultRewards";
    public static string feature_ScenesBetweenADs = "feature_ScenesBetweenADs";
    public static string feature_HintTimeout = "HintTimeout";
    public static string feature_ADsTestDeviceIDs = "ADsTestDeviceIDs";
    public static string feature_AdmobAndroidID = "AdmobAndroidID";
    public static string feature_AdmobAndroidHighID = "AdmobAndroidHighID";
    public static string feature_AdMobKeywords = "AdMobKeywords";
    public static string feature_ScenesBetweenRateDialog = "feature_ScenesBetweenRateDialog";
    public static string feature_RateURL = "feature_RateURL"; 
    public static string feature_PhotoHintGiftLevels = "feature_PhotoHintGiftLevels"; 
    public static string feature_PhotoHintGiftCount = "feature_PhotoHintGiftCount";
    public static string feature_TestID = "feature_TestID";
    public static string openAllScenes = "openAllScenes";

	/// <summary>
	/// Pack size used both in the preview-hint pack's reward string and as its Size default.
	/// </summary>
	public static int iap_PreviewHintPackDefaultSize = 10;

    public static string promo_startPromoSessionCount = "promo_startPromoSessionCount";
    public static string promo_sessionsBetweenPromo = "promo_sessionsBetweenPromo";
    public static string promo_timeBetweenPromo = "promo_timeBetweenPromo";
    public static string promo_applicationIDForPromo = "promo_applicationIDForPromo";
    
    /// <summary>
    /// Built once in Start. Dictionary.Add throws on a duplicate key, so each key may appear only
    /// once across all branches.
    /// </summary>
    Dictionary<string, string> _defaultValues = new Dictionary<string, string>();

    void Start()
    {
        // Purchase rewards are comma-separated Feature:amount pairs, where the amount is either
        // Ever or a count; for example, one entry grants 50 preview hints.
        _defaultValues.Add(HdoPurchasing.IapId_FastHint, "FastHint:Ever");
        _defaultValues.Add(HdoPurchasing.IapId_UnlockNoAds, "UnlockNoAds:Ever");
        _defaultValues.Add(HdoPurchasing.IapId_Skip, "Skip:Ever");
        _defaultValues.Add(HdoPurchasing.IapId_GoldMaster, "FastHint:Ever, Skip:Ever, UnlockNoAds:Ever, PreviewHint:Ever");
        _defaultValues.Add(HdoPurchasing.IapId_LikeABoss, "FastHint:Ever, Skip:Ever, UnlockNoAds:Ever, PreviewHint:50");
        _defaultValues.Add(HdoPurchasing.IapId_PreviewHintPack, "PreviewHint:" + iap_PreviewHintPackDefaultSize.ToString());
        _defaultValues.Add(HdoPurchasing.IapId_PreviewHintPack + "Size", iap_PreviewHintPackDefaultSize.ToString());

        // Numeric defaults are kept as strings, since getTAGsValue returns a string from both
        // sources.
        _defaultValues.Add(HdoPlayer.FeatureId_PreviewHint + "_InitialCount", "3");
        _defaultValues.Add(HdoPlayer.FeatureId_PreviewHint + "_DefaultRewards", "0");

        _defaultValues.Add(feature_ScenesBetweenADs, "1");
        _defaultValues.Add(feature_ADsTestDeviceIDs, string.Empty);
        _defaultValues.Add(feature_HintTimeout, "30");
        
        // Only the four listed Android sub-platforms and the OSX player get an ad unit ID or a
        // rating link, and the OSX player gets only the link. Anywhere else those keys are absent,
        // so a default lookup returns null.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (hdoplatform.domain.AppController.Instance.subPlatform.Equals(AndroidSubPlatform.GooglePlay))
            {
                _defaultValues.Add(feature_AdmobAndroidID, "ADMOB_GOOGLEPLAY_AD_UNIT_ID");
                _defaultValues.Add(feature_AdmobAndroidHighID, "ADMOB_GOOGLEPLAY_HIGH_AD_UNIT_ID");
                _defaultValues.Add(feature_RateURL, "market://details?id=" + Application.identifier);
            }
            else if (hdoplatform.domain.AppController.Instance.subPlatform.Equals(AndroidSubPlatform.SamsungGalaxyApps))
            {
                _defaultValues.Add(feature_AdmobAndroidID, "ADMOB_SAMSUNG_AD_UNIT_ID");
                _defaultValues.Add(feature_AdmobAndroidHighID, "ADMOB_SAMSUNG_HIGH_AD_UNIT_ID");
                _defaultValues.Add(feature_RateURL, "samsungapps://ProductDetail/" + Application.identifier);
            }
            else if (hdoplatform.domain.AppController.Instance.subPlatform.Equals(AndroidSubPlatform.Amazon))
            {
                _defaultValues.Add(feature_AdmobAndroidID, "ADMOB_AMAZON_AD_UNIT_ID");
                _defaultValues.Add(feature_AdmobAndroidHighID, "ADMOB_AMAZON_HIGH_AD_UNIT_ID");
                _defaultValues.Add(feature_RateURL, "amzn://apps/android?p=" + Application.identifier);
            }
            else if (hdoplatform.domain.AppController.Instance.subPlatform.Equals(AndroidSubPlatform.AmazonUnderground))
            {
                _defaultValues.Add(feature_AdmobAndroidID, "ADMOB_AMAZON_UNDERGROUND_AD_UNIT_ID");
                _defaultValues.Add(feature_AdmobAndroidHighID, "ADMOB_AMAZON_UNDERGROUND_AD_UNIT_ID");
                _defaultValues.Add(feature_RateURL, "amzn://apps/android?p=" + Application.identifier);
            }
        }
        else if (Application.platform == RuntimePlatform.OSXPlayer)
        {
            _defaultValues.Add(feature_RateURL, "https://itunes.apple.com/us/app/idAPP_STORE_ID?mt=8");
        }
        
        _defaultValues.Add(feature_ScenesBetweenRateDialog, "5");
        _defaultValues.Add(feature_PhotoHintGiftCount, "3");
        _defaultValues.Add(feature_PhotoHintGiftLevels, "5,14");
        _defaultValues.Add(feature_TestID, "TEST_USER_ID; ");
        _defaultValues.Add(feature_AdMobKeywords, string.Empty);
        _defaultValues.Add(openAllScenes, "NO");

        _defaultValues.Add(promo_startPromoSessionCount, "2");
        _defaultValues.Add(promo_sessionsBetweenPromo, "1");
        _defaultValues.Add(promo_timeBetweenPromo, "12");
        // The promo application list is a single comma-separated string.
        _defaultValues.Add(promo_applicationIDForPromo, "com.zenvozo.hiddenobjectgames.loveromance,com.zenvozo.zombies,com.zenvozo.timetrap");
    }
    public string getTAGsValue(string key)
    {
        string isTAGsLoaded = GTM_Singleton<TagManagerObject>.Instance.GetString(TAGs_IS_LOADED);
        string currTAG = GTM_Singleton<TagManagerObject>.Instance.GetString(key);
        // Defaults are used when the flag is missing or not "true", or when the remote value is
        // the "=default=" marker. For example, flag "true" with value "=default=" still reads the
        // table.
        if (isTAGsLoaded == null || !isTAGsLoaded.Equals("true") || string.Equals(currTAG, "=default=")) 
        {
            Debug.Log("TIMETRAP TAGsManager : TAGs not updated -> load default");
            string value;
            if (_defaultValues.TryGetValue(key, out value))
                return value;
            Debug.Log("ERROR : TIMETRAP TAGsManager : getTAGsValue - " + key + " - no such key in _defaultValues");
            // A key absent from the table yields null, which callers receive unchanged.
            return null;
        }

        Debug.Log("TIMETRAP TAGsManager : TAGs was loaded | currTAG:key = " + currTAG + ":" + key);
        // When the flag is "true", the remote value is returned even if it is null, because only
        // the marker string triggers the fallback.
        return currTAG;
    }
}
