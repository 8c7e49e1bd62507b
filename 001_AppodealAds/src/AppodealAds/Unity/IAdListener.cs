/*
 * Internal contract for raising ad events: load success or failure with a message, opening,
 * closing, closed, leaving the app, and rewarding the user an amount.
 */
namespace AppodealAds.Unity
{
    namespace Common
    {
        internal interface IAdListener
        {
            void FireRewardUser(int amount);

            void FireAdLoaded();
            void FireAdFailedToLoad(string message);
            void FireAdOpened();
            void FireAdClosing();
            void FireAdClosed();
            void FireAdLeftApplication();
        }
    }
}
