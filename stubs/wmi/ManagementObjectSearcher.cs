// Stand-in for the WMI queries of System.Management, which Mono does not implement. It answers
// the two classes the program asks for, Win32_ComputerSystem (Manufacturer, Model, Name) and
// Win32_OperatingSystem (Caption), from this machine; "" where the machine does not tell. It holds
// no WMI handles, so its Dispose methods have nothing to release.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string className;

        /// <summary>
        /// Takes a query of the form "select * from CLASS".
        /// </summary>
        public ManagementObjectSearcher(string queryString)
        {
            string[] words = queryString.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            className = words[words.Length - 1];
        }

        /// <summary>
        /// One object for a class this stand-in knows, none for any other.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            var properties = new Dictionary<string, object>();
            switch (className.ToLowerInvariant())
            {
                case "win32_computersystem":
                    properties["Manufacturer"] = ReadLine("/sys/class/dmi/id/sys_vendor");
                    properties["Model"] = ReadLine("/sys/class/dmi/id/product_name");
                    properties["Name"] = Environment.MachineName;
                    break;
                case "win32_operatingsystem":
                    properties["Caption"] = OsCaption();
                    break;
                default:
                    return new ManagementObjectCollection(new ManagementObject[0]);
            }
            return new ManagementObjectCollection(new[] { new ManagementObject(properties) });
        }

        public void Dispose()
        {
        }

        private static string ReadLine(string path)
        {
            try
            {
                return File.ReadAllText(path).Trim();
            }
            catch (Exception)
            {
                return "";
            }
        }

        private static string OsCaption()
        {
            foreach (string line in ReadLine("/etc/os-release").Split('\n'))
            {
                if (line.StartsWith("PRETTY_NAME="))
                {
                    return line.Substring("PRETTY_NAME=".Length).Trim('"');
                }
            }
            return "";
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly ManagementObject[] objects;

        internal ManagementObjectCollection(ManagementObject[] objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object this[string propertyName]
        {
            get { return properties.ContainsKey(propertyName) ? properties[propertyName] : ""; }
        }
    }
}
