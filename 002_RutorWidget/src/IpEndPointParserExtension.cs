using System;
using System.Net;

namespace RutorWidget;

public static class IpEndPointParserExtension
{
    /// <summary>
    /// Splits "address:port" on the last colon only when the address part is bracketed IPv6 or has
    /// no other colon; bare IPv6 such as "::1" is parsed whole with port 0. For "[::1]:80" the
    /// address is "[::1]" and the port 80. Negative ports, ports above 65535 or non-numeric ports fail.
    /// </summary>
    public static bool TryParseAsIpEndPoint(this string s, out IPEndPoint result)
    {
        int addressLength = s.Length;  // If there's no port then send the entire string to the address parser
        int lastColonPos = s.LastIndexOf(':');

        // Look to see if this is an IPv6 address with a port.
        if (lastColonPos > 0)
        {
            if (s[lastColonPos - 1] == ']')
            {
                addressLength = lastColonPos;
            }
            // Look to see if this is IPv4 with a port (Note: IPv6 will have colons in the address portion)
            else if (s.Substring(0, lastColonPos).LastIndexOf(':') == -1)
            {
                addressLength = lastColonPos;
            }
        }

        if (IPAddress.TryParse(s.Substring(0, addressLength), out IPAddress ip))
        {
            long port = 0;
            if ((addressLength == s.Length) ||
                (long.TryParse(s.Substring(addressLength + 1), out port) && port >= 0 && port <= UInt16.MaxValue))
            {
                result = new IPEndPoint(ip, (int)port);
                return true;
            }
        }
        result = null;
        return false;
    }

    /// <summary>
    /// Throwing form of TryParseAsIpEndPoint for input that must be valid.
    /// </summary>
    public static IPEndPoint AsIpEndPoint(this string s)
    {
        if (!TryParseAsIpEndPoint(s, out IPEndPoint result))
            throw new FormatException("'" + s + "' is not a valid IP Endpoint");
        return result;
    }
}
