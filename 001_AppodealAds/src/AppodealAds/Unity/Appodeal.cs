/*
 * Declares two native callback delegate types: one with no arguments, one taking a reward amount
 * and name.
 */
using UnityEngine;

using AppodealAds.Unity.iOS;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity
{
    namespace iOS
    {
        internal delegate void AppodealNativeDelegate ();
        internal delegate void AppodealRewardedVideoDidFinishDelegate (int amount, string name);
    }
}
