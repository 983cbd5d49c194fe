// Stand-in for the Unity Ads service: shows nothing, takes no money, signs nobody in. An ad is
// ready while none shows; a shown ad is counted and ends at the next frame.
namespace UnityEngine.Advertisements;

public enum ShowResult { Finished }

public class ShowOptions { public System.Action<ShowResult> resultCallback; }

public static class Advertisement
{
    public static int shown;
    static ShowOptions showing;
    /// <summary>
    /// Ignores placementId, unlike Unity Ads.
    /// </summary>
    public static bool IsReady(string placementId) => showing == null;
    public static void Show(string placementId, ShowOptions options) => (showing, shown) = (options, shown + 1);

    internal static void Finish()
    {
        showing?.resultCallback(ShowResult.Finished);
        showing = null;
    }
}
