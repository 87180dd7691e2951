/*
 * Sends a Wake-on-LAN broadcast built from a colon-separated hardware address, pings a host and
 * reports its round-trip time, and reads a host's hardware address through ARP. A successful ping
 * also writes any changed address of the host into the shared Settings.Servers table. getRemoteMAC
 * returns a raw number that formatMac turns into text. All methods are static and keep no state of
 * their own.
 */
#region Usings
using System;
using System.Text;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using MediaPortal.GUI.Library;
using System.Net; 
using System.Runtime.InteropServices;
#endregion

namespace WOLPowerManager
{
    class NetworkOperations
    {
        #region functions needed for GetMAC

        /// <summary>
        /// inet_addr turns a dotted IPv4 string into the 32-bit value that SendARP takes as its
        /// destination.
        /// </summary>
        [DllImport("Ws2_32.dll")]
        private static extern Int32 inet_addr(string ip);

        [DllImport("Iphlpapi.dll")]
        extern static Int32 SendARP(Int32 dest, Int32 host, ref Int64 mac, ref Int32 len);
        #endregion


        /// <summary>
        /// Returns the round-trip time in milliseconds on success, -1 for any other reply status,
        /// and -2 when an exception is thrown. CheckNewIP runs inside the same try, so its
        /// exceptions also give -2.
        /// </summary>
        public static long PingHost(string host)
        {
            try
            {
                using (Ping p = new Ping())
                {
                    PingOptions popt = new PingOptions();
                    popt.DontFragment = true;
                    string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
                    byte[] buffer = Encoding.ASCII.GetBytes(data);
                    // Timeout in milliseconds, so a host that answers more slowly counts as
                    // unreachable.
                    int timeout = 120;
                    PingReply reply = p.Send(host, timeout, buffer, popt);
                    if (reply.Status == IPStatus.Success)
                    {
                        CheckNewIP(host);
                        return reply.RoundtripTime;
                    }
                    else
                        return -1;
                }
            }
            catch (PingException pe)
            {
                Log.Error("Ping can't be executed! It's blocked by a firewall or a network connection isn't available. ErrorCode: " + pe);
                Log.Error("Further details to the Exception: " + pe.InnerException);
                return -2;
            }
            catch (Exception e)
            {
                Log.Error("Ping can't be executed! A unknown error occured please have a look at the log or report to the Developer. ErrorCode: " + e);
                return -2;
            }

        }
        /// <summary>
        /// Rows of Settings.Servers are read as the host name in column 0 and its address in column
        /// 1. Every row whose name matches is rewritten. If the name resolves to several addresses,
        /// each one is written in turn, so the last one stays.
        /// </summary>
        public static void CheckNewIP(string host)
        {
            IPAddress[] ip = Dns.GetHostAddresses(host);
            foreach (IPAddress i in ip)
            {
                for (int j = 0; j < Settings.Servers.GetLength(0); j++)
                {
                    if (Settings.Servers[j, 0] == host)
                    {
                        if (Settings.Servers[j, 1] != i.ToString())
                        {
                            Settings.Servers[j, 1] = i.ToString();
                            Log.Info("New IP {0} found for {1}", i.ToString(), host);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Magic Package
        /// It is sent in a connectionless mode just like the UDP broadcast packet.
        /// Typically, the Magic packet is broadcasted in a subnet and it contains with 6 bytes 0xFF,
        /// followed by 16 duplications of the ethernet address of the targeted computer.
        /// Port number - 0 or 7 for UDP, can be any port between 0 and 65535 for TCP port.
        /// </summary>
        /// <param name="macString">MAC address of the target, bytes separated by ':'</param>
        public static void WakeOnLan(string macString)
        {
            // parse the given MAC address, this is not exception save but we do not need that here.
            string[] macBytes = macString.Split(':');
            // Needs at least six hex parts. Fewer parts make the indexing throw, and a non-hex
            // part makes byte.Parse throw. Neither exception is caught here.
            byte[] mac = new byte[6];
            for (int i = 0; i < mac.Length; ++i)
            {
                mac[i] = byte.Parse(macBytes[i], System.Globalization.NumberStyles.HexNumber);
            }

            //  create a new UDP broadcast on which the magic packet will be sent.
            using (UdpClient client = new UdpClient())
            {
                // Connect only sets the default target, so the Send below needs no endpoint.
                client.Connect(IPAddress.Broadcast, 0);

                // Create magic package
                // The magic package consists of 6 0xFF bytes, followed by 16 repitions of the MAC address.
                byte[] packet = new byte[17 * 6];
                // Set first 6 bytes as 0xFF
                new byte[] { 255, 255, 255, 255, 255, 255 }.CopyTo(packet, 0);

                // Place MAC address after magic bytes
                // Note the first value was already set in CopyTo()
                for (int i = 1; i <= 16; ++i)
                {
                    // i*6 = first byte in the 6 byte block that needs to be overwritten with MAC
                    mac.CopyTo(packet, i * 6);
                }

                // Send magic package
                client.Send(packet, packet.Length);
            }
        }

        public static long getRemoteMAC(string remoteIP)
        {
            int remoteIPInt = inet_addr(remoteIP);
            try
            {
                long macInfo = new Int64();
                int macInfoLen = 6;
                // A zero source address lets the system choose the interface. macInfoLen asks for
                // six bytes, which land in the low bytes of macInfo.
                SendARP(remoteIPInt, 0, ref macInfo, ref macInfoLen);
                return macInfo;
            }
            catch (Exception Excpt)
            {
                Log.Error("{0}:getRemoteMAC(): {1}", "WOLPowerManager", Excpt.ToString());
            }
            // Zero marks failure, and formatMac turns it into an all-zero address.
            return 0;
        }

        public static string formatMac(long mac, char separator)
        {
            if (mac <= 0) return "00:00:00:00:00:00";
            // On a little-endian machine the first address byte is the lowest byte of the number.
            // For example, 00:11:22:33:44:55 arrives as 0x554433221100, which is "554433221100" in
            // hex. Reading the pairs from the end back, as the appends below do, gives
            // 00:11:22:33:44:55.
            char[] mac_array = Convert.ToString(mac, 16).PadLeft(12, '0').ToCharArray();
            StringBuilder sb = new StringBuilder(17);

            if (mac_array.Length < 12) return "00:00:00:00:00:00";

            sb.Append(mac_array[10]);
            sb.Append(mac_array[11]);
            sb.Append(separator);
            sb.Append(mac_array[8]);
            sb.Append(mac_array[9]);
            sb.Append(separator);
            sb.Append(mac_array[6]);
            sb.Append(mac_array[7]);
            sb.Append(separator);
            sb.Append(mac_array[4]);
            sb.Append(mac_array[5]);
            sb.Append(separator);
            sb.Append(mac_array[2]);
            sb.Append(mac_array[3]);
            sb.Append(separator);
            sb.Append(mac_array[0]);
            sb.Append(mac_array[1]);
            return sb.ToString();
        }

    }
}
