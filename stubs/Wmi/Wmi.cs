// Stand-in for WMI off Windows (Mono's ManagementObjectSearcher.Get throws). Whatever the query,
// it lists the serial devices that are plugged in: each one that stubs/wheel.py announces as a
// file in /tmp/serial-devices, whose text is the device's caption, such as
// "USB-SERIAL CH340 (/dev/ttyUSB0)".
using System;
using System.Collections;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class ManagementBaseObject
    {
        private readonly string caption;

        internal ManagementBaseObject(string caption) { this.caption = caption; }

        public object this[string propertyName] => propertyName == "Caption" ? caption : null;
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly ManagementBaseObject[] items;

        internal ManagementObjectCollection(ManagementBaseObject[] items) { this.items = items; }

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private const string DeviceFolder = "/tmp/serial-devices";

        public ManagementObjectSearcher(string queryString) { }

        public ManagementObjectCollection Get()
        {
            var files = Directory.Exists(DeviceFolder) ? Directory.GetFiles(DeviceFolder) : new string[0];
            return new ManagementObjectCollection(files.Select(f => new ManagementBaseObject(File.ReadAllText(f).Trim())).ToArray());
        }

        public void Dispose() { }
    }
}
