/*
 * Describes a cluster for the XML configuration: whether it is used, how to connect to it, and
 * which named groups to act on with which operation.
 */
using System;
using System.Xml.Serialization;

namespace Valnonex.CustomizingInstaller.Utility
{
    [Serializable, XmlType(TypeName = "Cluster")]
    public class ClusterGroup
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public ClusterOperation Operation { get; set; }

        public ClusterGroup() { }

        /// <summary>
        /// Operation defaults to Restart only through this constructor; the parameterless one
        /// leaves the enum's zero value.
        /// </summary>
        public ClusterGroup(string name, ClusterOperation operation = ClusterOperation.Restart)
        {
            Name = name;
            Operation = operation;
        }
    }

    [Serializable]
    public class ClusterDescriptor
    {
        [XmlAttribute]
        public bool Enabled { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string User { get; set; }

        /// <summary>
        /// Browsable(false) hides the password from property grids, but it is still written as a
        /// plain XML attribute.
        /// </summary>
        [XmlAttribute]
        [System.ComponentModel.Browsable(false)]
        public string Password { get; set; }

        public ClusterGroup[] Groups { get; set; }
    }
}
