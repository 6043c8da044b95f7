/*
 * Reports whether Android has a connected active network, using ConnectivityManager through the
 * Context held in Config. InternetConnectionStatus maps that to NetworkStatus and logs when
 * offline, and IsHostReachable returns the same answer for any url.
 */
using System;

namespace SolmeVo.Helper
{
    public class Reachability
    {
        public static NetworkStatus InternetConnectionStatus()
        {
            var isNetworkAvailable = IsNetworkAvailable();
            if (isNetworkAvailable)
            {
                return NetworkStatus.Available;
            }
            else
            {
                Android.Util.Log.Debug("NetworkStatus", "No network available!");
                return NetworkStatus.NotReachable;
            }
        }

        static bool IsNetworkAvailable()
        {
            var connectivityManager = (Android.Net.ConnectivityManager)AppContext.Config.Context.GetSystemService("connectivity");
            var activeConnection = connectivityManager.ActiveNetworkInfo;
            // An absent active network and one that is present but not connected both count as
            // unavailable.
            return (activeConnection != null) && activeConnection.IsConnected;
        }

        public static bool IsHostReachable(String url)
        {
            return InternetConnectionStatus() == NetworkStatus.Available;
        }
    }
}
