/*
 * Holds a folder and a filter string as XML attributes of a theme entry.
 */
using System;
using System.Xml.Serialization;

namespace Valnonex.CustomizingInstaller.Utility
{
    [Serializable]
    public class Theme
    {
        [XmlAttribute]
        public string Folder;

        [XmlAttribute]
        public string Filter;
    }
}
