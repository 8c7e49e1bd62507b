/*
 * Callbacks for plain video ads: load, load failure, shown, finished and closed, all without
 * arguments.
 */
namespace AppodealAds.Unity
{
    namespace Common
    {
        public interface IVideoAdListener
        {
            void onVideoLoaded();
            void onVideoFailedToLoad();
            void onVideoShown();
            void onVideoFinished();
            void onVideoClosed();
        }
    }
}
