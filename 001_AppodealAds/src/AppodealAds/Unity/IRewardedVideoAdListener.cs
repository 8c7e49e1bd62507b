/*
 * Rewarded video callbacks; only the finish event carries data, a reward amount and its name, the
 * same signature as the native finish delegate.
 */
namespace AppodealAds.Unity
{
    namespace Common
    {
        public interface IRewardedVideoAdListener
        {
            void onRewardedVideoLoaded();
            void onRewardedVideoFailedToLoad();
            void onRewardedVideoShown();
            void onRewardedVideoFinished(int amount, string name);
            void onRewardedVideoClosed();
        }
    }
}
