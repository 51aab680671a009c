using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace HiQnetServerMonitor
{
    public static class NetworkAdapterHelper
    {
        /// <summary>
        /// Lists the machine's network cards that have a MAC address, loopback left out.
        /// With physicalOnly, tunnels and cards that are not up are left out too.
        /// </summary>
        public static List<NetworkAdapter> EnumerateNICS(bool physicalOnly)
        {
            List<NetworkAdapter> list = new List<NetworkAdapter>();
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    continue;
                if (physicalOnly && (nic.NetworkInterfaceType == NetworkInterfaceType.Tunnel || nic.OperationalStatus != OperationalStatus.Up))
                    continue;
                byte[] mac = nic.GetPhysicalAddress().GetAddressBytes();
                if (mac.Length != 6 || mac.All(b => b == 0))
                    continue;
                list.Add(new NetworkAdapter
                {
                    Name = nic.Name,
                    MACAddress = string.Join(":", mac.Select(b => b.ToString("X2")))
                });
            }
            return list;
        }
    }
}
