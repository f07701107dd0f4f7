/// <summary>
/// The Android store the build is made for.
/// </summary>
public enum AndroidSubPlatform
{
    GooglePlay,
    SamsungGalaxyApps,
    Amazon,
    AmazonUnderground
}
