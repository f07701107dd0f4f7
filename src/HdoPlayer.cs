/// <summary>
/// The player's features and how many of each they hold.
/// </summary>
public class HdoPlayer
{
    public static string FeatureId_PreviewHint = "feature_PreviewHint";

    public int FeaturePreviewHint;
}
