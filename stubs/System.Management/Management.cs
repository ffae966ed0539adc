// Stand-in for WMI (System.Management, which Mono does not implement): only the members that BrinoMex calls, served from machine.txt.
using System.Collections;
using System.Collections.Generic;

namespace System.Management
{
    public class ManagementBaseObject : IDisposable
    {
        internal Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Property names are case-insensitive as in WMI; an unset property reads null.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                // A name that is not a property of the class reads null here, whereas
                // System.Management throws a ManagementException.
                object value;
                properties.TryGetValue(propertyName, out value);
                return value;
            }
        }

        /// <summary>
        /// Releases nothing, unlike System.Management, which frees the underlying WMI object here.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal Dictionary<string, List<ManagementObject>> related = new Dictionary<string, List<ManagementObject>>(StringComparer.OrdinalIgnoreCase)
        {
            { "Win32_DiskPartition", new List<ManagementObject>() },
            { "Win32_LogicalDisk", new List<ManagementObject>() }
        };

        public ManagementObjectCollection GetRelated(string relatedClass)
        {
            List<ManagementObject> list;
            related.TryGetValue(relatedClass, out list);
            return new ManagementObjectCollection(list ?? new List<ManagementObject>());
        }
    }

    public class ManagementClass : ManagementObject
    {
        string class_name;

        public ManagementClass(string path)
        {
            class_name = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            return new ManagementObjectCollection(MachineDescription.instances(class_name));
        }
    }

    public class ManagementObjectSearcher
    {
        string class_name;

        /// <summary>
        /// Only the class after FROM counts; the selected properties and any WHERE are ignored.
        /// </summary>
        public ManagementObjectSearcher(string queryString)
        {
            string[] words = queryString.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < words.Length - 1; i++)
                if (string.Compare(words[i], "FROM", true) == 0)
                    class_name = words[i + 1];
        }

        public ManagementObjectCollection Get()
        {
            return new ManagementObjectCollection(MachineDescription.instances(class_name));
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        List<ManagementObject> items;

        internal ManagementObjectCollection(List<ManagementObject> items)
        {
            this.items = items;
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
