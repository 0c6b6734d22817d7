/*
 * Static helpers that gather machine identity for endpoint registration: network adapter MAC
 * addresses through NetworkInformation, and manufacturer, model, name and OS caption through WMI
 * queries. The methods are independent of one another, and each WMI method runs its own query and
 * reads only the first result row.
 */
using System;
using System.Linq;
using System.Text;
using System.Net.NetworkInformation;
using System.Management;

namespace NexusUeDesktop.utils
{
    public class SystemInfoHelper
    {
        /// <summary>
        /// Encodes the text as gb2312 bytes, converts those bytes to UTF-8 and decodes them again,
        /// so characters gb2312 cannot represent come back as the encoder's fallback character
        /// while the rest are unchanged.
        /// </summary>
        public static string Gb2312ToUtf8(string origin)
        {
            Encoding helper = Encoding.GetEncoding("gb2312");
            Encoding ret = Encoding.GetEncoding("utf-8");

            byte[] bs = helper.GetBytes(origin);
            bs = Encoding.Convert(helper, ret, bs);

            return ret.GetString(bs);
        }

        /// <summary>
        /// Takes whichever adapter the OS lists first, with no filter on type or state, and returns
        /// an empty string when there are none; PhysicalAddress.ToString yields bare hex digits
        /// with no separators.
        /// </summary>
        public static string GetFirstNetworkAdapterMac()
        {
            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
            if (nics.Length == 0)
            {
                return "";
            }

            return nics[0].GetPhysicalAddress().ToString();
        }

        /// <summary>
        /// The first Wi-Fi adapter wins; on a machine without one, this falls back to the first
        /// adapter of any type.
        /// </summary>
        public static string GetWirelessMac()
        {
            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
            foreach (var i in nics) {
                if (i.NetworkInterfaceType == NetworkInterfaceType.Wireless80211) {
                    return i.GetPhysicalAddress().ToString();
                }
            }

            return GetFirstNetworkAdapterMac();
        }

        /// <summary>
        /// The serial is the first adapter's MAC, so it always equals GetFirstNetworkAdapterMac.
        /// </summary>
        public static string GetSerial()
        {
            return GetFirstNetworkAdapterMac();
        }

        public static string GetDeviceType()
        {
            return "PC";
        }

        public static string GetDeviceManufacturer()
        {
            // Returning inside the foreach still disposes both the searcher and the collection
            // through the using blocks; an empty result set gives an empty string.
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_ComputerSystem"))
            using (ManagementObjectCollection results = searcher.Get())
            foreach (ManagementObject share in results)
            {
                return share["Manufacturer"].ToString();
            }
            return "";
        }

        public static string GetDeviceModel()
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_ComputerSystem"))
            using (ManagementObjectCollection results = searcher.Get())
            foreach (ManagementObject share in results)
            {
                return share["Model"].ToString();
            }
            return "";
        }

        public static string GetDeviceName()
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_ComputerSystem"))
            using (ManagementObjectCollection results = searcher.Get())
            foreach (ManagementObject share in results)
            {
                return share["Name"].ToString();
            }
            return "";
        }

        public static string GetOSEditionAndVersion()
        {
            string edition = "Windows";
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_OperatingSystem"))
            using (ManagementObjectCollection results = searcher.Get())
            foreach (ManagementObject share in results)
            {
                edition = (string)share["Caption"];
                break;
            }
            edition = edition.Replace("Microsoft Windows", "Windows");
            edition = "Microsoft Windows";

            return edition;
        }
    }
}
