using System;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace SeviceLayer.InterfaceService
{
    /// <summary>Hardware identifiers of this machine (WMI on Windows, /proc and /sys elsewhere).</summary>
    public static class HWUtil
    {
        private static bool IsWindows
        {
            // Win32NT covers all current Windows versions; every other platform takes the
            // file-based path.
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        /// <summary>
        /// Returns the trimmed value from the first instance where the property is not blank, for
        /// example the first drive that has a serial number. It returns "" when no instance
        /// qualifies or the query fails.
        /// </summary>
        private static string Wmi(string cls, string prop)
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher("select " + prop + " from " + cls))
                {
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        object v = mo[prop];
                        if (v != null && v.ToString().Trim().Length > 0) return v.ToString().Trim();
                    }
                }
            }
            catch (Exception)
            {
            }
            return "";
        }

        /// <summary>
        /// Tries the files in order and returns the first trimmed, non-empty content. Unreadable or
        /// missing files are skipped.
        /// </summary>
        private static string ReadFirst(params string[] files)
        {
            foreach (string f in files)
            {
                try
                {
                    if (File.Exists(f))
                    {
                        string s = File.ReadAllText(f).Trim();
                        if (s.Length > 0) return s;
                    }
                }
                catch (Exception)
                {
                }
            }
            return "";
        }

        public static string GetCpuID()
        {
            if (IsWindows) return Wmi("Win32_Processor", "ProcessorId");
            try
            {
                // Takes whichever "Serial" or "model name" line comes first in the file and
                // returns the text after its colon.
                string line = File.ReadAllLines("/proc/cpuinfo").FirstOrDefault(l => l.StartsWith("Serial") || l.StartsWith("model name"));
                return line == null ? "" : line.Substring(line.IndexOf(':') + 1).Trim();
            }
            catch (Exception)
            {
                return "";
            }
        }

        public static string GetDiskID()
        {
            if (IsWindows) return Wmi("Win32_DiskDrive", "SerialNumber");
            // Without WMI, the machine-id files stand in for a disk serial number.
            return ReadFirst("/etc/machine-id", "/var/lib/dbus/machine-id");
        }

        public static string GetMacAddress()
        {
            try
            {
                // Only non-loopback interfaces with 6-byte addresses are kept. Sorting on
                // true-first puts interfaces that are up ahead of the rest, and the stable sort
                // otherwise keeps the system's order.
                NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.GetPhysicalAddress().GetAddressBytes().Length == 6)
                    .OrderByDescending(n => n.OperationalStatus == OperationalStatus.Up)
                    .FirstOrDefault();
                if (nic == null) return "";
                // The address is written as upper-case, colon-separated hex pairs, such as
                // 00:1A:2B:3C:4D:5E.
                return string.Join(":", nic.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
            }
            catch (Exception)
            {
                return "";
            }
        }

        public static string GetIPAddress()
        {
            try
            {
                // The first IPv4 address on an interface that is up and not loopback; IPv6
                // addresses are skipped.
                IPAddress ip = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                    .Select(a => a.Address)
                    .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a));
                return ip == null ? "127.0.0.1" : ip.ToString();
            }
            catch (Exception)
            {
                return "127.0.0.1";
            }
        }
    }
}
