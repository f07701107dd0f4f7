/*
 * Tests the values TAGsManager returns by key: with no container file, with a container file named
 * by GTM_CONTAINER, and per platform and Android store for the ad unit id and the rating link.
 * Each test gets the manager through StartApp, then reads values.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class TagsTests : World
{
    [Fact]
    public void NotLoadedTagsGiveTheDefaults()
    {
        TAGsManager tags = StartApp().GetComponent<TAGsManager>();
        // With no container loaded, known keys give built-in defaults, and an unknown key gives
        // null.
        Assert.Equal("3", tags.getTAGsValue(TAGsManager.feature_PreviewHint_InitialCount));
        Assert.Equal("10", tags.getTAGsValue(TAGsManager.iap_PreviewHintPackSize));
        Assert.Null(tags.getTAGsValue("no_such_key"));
    }

    [Fact]
    public void LoadedContainerGivesItsValuesButForDefault()
    {
        string container = Path.GetTempFileName();
        Environment.SetEnvironmentVariable("GTM_CONTAINER", container);
        // The file is written before StartApp so it exists on the first frame; the value "default"
        // for ScenesBetweenADs is expected to give the built-in "1", not the literal text.
        File.WriteAllLines(container, new[] { "TAGs_IS_LOADED=true", "HintTimeout=45", "feature_ScenesBetweenADs==default=" });
        TAGsManager tags = StartApp().GetComponent<TAGsManager>();
        Assert.Equal("45", tags.getTAGsValue(TAGsManager.feature_HintTimeout));
        Assert.Equal("1", tags.getTAGsValue(TAGsManager.feature_ScenesBetweenADs));
        // Once a container is loaded, a known key absent from it is expected to give null rather
        // than its default.
        Assert.Null(tags.getTAGsValue(TAGsManager.feature_PhotoHintGiftCount));
        // Expecting the default back after rewriting the file means lookups must follow the file's
        // current loaded flag.
        File.WriteAllLines(container, new[] { "TAGs_IS_LOADED=false", "HintTimeout=45" });
        Assert.Equal("30", tags.getTAGsValue(TAGsManager.feature_HintTimeout));
        File.Delete(container);
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, AndroidSubPlatform.GooglePlay, "ADMOB_GOOGLEPLAY_AD_UNIT_ID", "market://details?id=com.Company.ProductName")]
    [InlineData(RuntimePlatform.Android, AndroidSubPlatform.SamsungGalaxyApps, "ADMOB_SAMSUNG_AD_UNIT_ID", "samsungapps://ProductDetail/com.Company.ProductName")]
    [InlineData(RuntimePlatform.Android, AndroidSubPlatform.Amazon, "ADMOB_AMAZON_AD_UNIT_ID", "amzn://apps/android?p=com.Company.ProductName")]
    [InlineData(RuntimePlatform.Android, AndroidSubPlatform.AmazonUnderground, "ADMOB_AMAZON_UNDERGROUND_AD_UNIT_ID", "amzn://apps/android?p=com.Company.ProductName")]
    [InlineData(RuntimePlatform.OSXPlayer, AndroidSubPlatform.GooglePlay, null, "https://itunes.apple.com/us/app/idAPP_STORE_ID?mt=8")]
    [InlineData(RuntimePlatform.LinuxPlayer, AndroidSubPlatform.GooglePlay, null, null)]
    public void AdIdAndRateUrlFollowTheStore(RuntimePlatform platform, AndroidSubPlatform store, string adId, string rateUrl)
    {
        // Set before StartApp so the first frame sees it; on Linux both values are expected to be
        // null.
        Application.platform = platform;
        TAGsManager tags = StartApp(0, store).GetComponent<TAGsManager>();
        Assert.Equal(adId, tags.getTAGsValue(TAGsManager.feature_AdmobAndroidID));
        Assert.Equal(rateUrl, tags.getTAGsValue(TAGsManager.feature_RateURL));
    }
}
