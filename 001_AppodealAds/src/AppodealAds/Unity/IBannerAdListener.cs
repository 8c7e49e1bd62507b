/*
 * Callbacks a banner listener implements for load, load failure, shown and click.
 */
namespace AppodealAds.Unity
{
    namespace Common
    {
        public interface IBannerAdListener
        {
            void onBannerLoaded();
            void onBannerFailedToLoad();
            void onBannerShown();
            void onBannerClicked();
        }
    }
}
