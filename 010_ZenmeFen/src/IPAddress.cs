/*
 * Converts IPv4 addresses between four octets, a packed integer with the first octet in bits
 * 24–31, a System.Net.IPAddress and dotted-decimal text. ByteToInt packs the octets, and the other
 * methods unpack them by shifting and masking.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;

namespace ZenmeFen
{
    public static class IPAddress
    {
        public static byte IP_1(long ip)
        {
            // The byte cast keeps only bits 24–31, so 0xC0A80001 gives 0xC0, which is 192.
            return (byte)(ip >> 24);
        }

        public static byte IP_2(long ip)
        {
            return (byte)((ip >> 16) & 0xFF);
        }

        public static byte IP_3(long ip)
        {
            return (byte)((ip >> 8) & 0xFF);
        }

        public static byte IP_4(long ip)
        {
            return (byte)(ip & 0xFF);
        }

        public static System.Net.IPAddress LongToAddress(long ip)
        {
            // The address is built from the octets, the first as the most significant as
            // ByteToInt packs them; the long constructor would read them in network order.
            return new System.Net.IPAddress(new byte[] { IP_1(ip), IP_2(ip), IP_3(ip), IP_4(ip) });
        }

        public static long ByteToInt(byte ip1, byte ip2, byte ip3, byte ip4)
        {
            // Using uint keeps ip1 << 24 unsigned, so 192,168,0,1 packs to 3232235521 rather than
            // a negative long.
            uint ip = 0;

            ip = ip1;
            ip = ip << 24;
            ip |= ((uint)ip2) << 16;
            ip |= ((uint)ip3) << 8;
            ip |= ip4;
            return ip;
        }

        public static string LongToString(long ip)
        {
            long ip_1, ip_2, ip_3, ip_4;
            string ipstr_1, ipstr_2, ipstr_3, ipstr_4;

            // The first field has no mask, so it stays within 0–255 only when ip is below 2^32.
            ip_1 = ip >> 24;
            ip_2 = (ip >> 16) & 0xFF;
            ip_3 = (ip >> 8) & 0xFF;
            ip_4 = ip & 0xFF;
            ipstr_1 = Convert.ToString(ip_1);
            ipstr_2 = Convert.ToString(ip_2);
            ipstr_3 = Convert.ToString(ip_3);
            ipstr_4 = Convert.ToString(ip_4);
            return ipstr_1 + "." + ipstr_2 + "." + ipstr_3 + "." + ipstr_4;
        }
    }
}
