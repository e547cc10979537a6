using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Valnonex.CustomizingInstaller.Utility
{
    [Serializable]
    [XmlType("Schema")]
    public class SchemaCollection
    {
        /// <summary>
        /// The name of the file this list was read from or shall be stored to.
        /// Relative names are considered to by App dir relative.
        /// </summary>
        [XmlIgnore]
        public string SourceIndex;

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public CustomizingContext Context { get; set; }

        [XmlAttribute]
        public string DisplayName { get; set; }

        [XmlIgnore]
        public string FullName => (Context == CustomizingContext.Unspecified ? "" : Context.ToString(EnumStringChoice.Description) + " ") + DisplayName;

        [XmlIgnore]
        public List<SchemaCollectionItem> SchemaItems = new List<SchemaCollectionItem>();
    }
}
