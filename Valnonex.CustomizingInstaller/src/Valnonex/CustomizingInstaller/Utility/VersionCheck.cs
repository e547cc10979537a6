/*
 * Holds a version limit and whether it is enforced, keeping a Version object and serializing it as
 * a "Version" attribute string.
 */
using System;
using System.Xml.Serialization;

namespace Valnonex.CustomizingInstaller.Utility
{
    [Serializable]
    public class VersionCheck
    {
        [XmlIgnore]
        public Version Value;

        [XmlAttribute]
        public bool Enforce;

        [XmlAttribute("Version")]
        public string VersionString
        {
            get { return Value?.ToString(); }
            // A null or malformed string makes the Version constructor throw; a null Value gives a
            // null attribute string, which is omitted on write.
            set { Value = new Version(value); }
        }

        public VersionCheck() { }

        public VersionCheck(Version version, bool enforce = true)
        {
            Value = version;
            Enforce = enforce;
        }

        public override string ToString()
        {
            return Value?.ToString() ?? string.Empty;
        }
    }
}
