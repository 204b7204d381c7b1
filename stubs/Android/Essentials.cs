// Stand-in for Xamarin.Essentials' Connectivity: the stand-in device is on WiFi.
using System.Collections.Generic;

namespace Xamarin.Essentials
{
    public enum ConnectionProfile { Unknown = 0, Bluetooth = 1, Cellular = 2, Ethernet = 3, WiFi = 4 }

    public static class Connectivity
    {
        public static IEnumerable<ConnectionProfile> ConnectionProfiles => new[] { ConnectionProfile.WiFi };
    }
}
