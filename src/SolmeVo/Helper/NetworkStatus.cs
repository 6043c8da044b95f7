/*
 * Lists whether the network is available or not reachable.
 */
using Android.Content;
using Android.Net;
using Android;
using Android.App;


namespace SolmeVo.Helper
{
    public enum NetworkStatus
    {
        /// <summary>
        /// With no explicit values, Available is zero, the enum's default.
        /// </summary>
        Available,
        NotReachable
    }
}
