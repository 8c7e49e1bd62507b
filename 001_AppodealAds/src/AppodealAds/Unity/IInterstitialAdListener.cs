/*
 * Callbacks an interstitial listener implements for load, load failure, shown, closed and click;
 * none carry arguments.
 */
namespace AppodealAds.Unity
{
    namespace Common
    {
        public interface IInterstitialAdListener
        {
            void onInterstitialLoaded();
            void onInterstitialFailedToLoad();
            void onInterstitialShown();
            void onInterstitialClosed();
            void onInterstitialClicked();
        }
    }
}
