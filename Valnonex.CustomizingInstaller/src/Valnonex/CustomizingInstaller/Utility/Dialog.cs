/*
 * Describes input dialogs as captioned grids of rows and fields, and uses XmlSerializer's
 * Specified pattern to keep unset values out of the XML.
 */
using System;
using System.Xml.Serialization;

namespace Valnonex.CustomizingInstaller.Utility
{
    [Serializable, XmlType(TypeName = "Option")]
    public class DialogFieldOption
    {
        [XmlAttribute]
        public string Caption;
        
        [XmlAttribute]
        public string Value;

        [XmlAttribute]
        public bool Selected;
    }

    [Serializable, XmlType(TypeName = "Field")]
    public class DialogField
    {
        [XmlAttribute]
        public string Caption;

        [XmlAttribute]
        public string Key;

        [XmlAttribute]
        public DialogFieldType Type;

        [XmlAttribute]
        public DialogFieldSelection Selection = DialogFieldSelection.Single;

        /// <summary>
        /// XmlSerializer writes Selection only while this is true, so the enum's zero value is
        /// omitted; the empty setter ignores whatever deserialization assigns.
        /// </summary>
        [XmlIgnore]
        public bool SelectionSpecified
        {
            get { return Selection != default(DialogFieldSelection); }
            set { }
        }

        [XmlElement]
        public string Default;

        /// <summary>
        /// A blank or whitespace-only Default is left out of the output in the same way.
        /// </summary>
        [XmlIgnore]
        public bool DefaultSpecified
        {
            get { return !string.IsNullOrWhiteSpace(Default); }
            set { }
        }

        public DialogFieldOption[] Options;

        [XmlIgnore]
        public bool OptionsSpecified
        {
            get { return Options != null && Options.Length > 0; }
            set { }
        }

        private int _columnSpan = 1;

        [XmlAttribute]
        public int ColumnSpan
        {
            get { return _columnSpan; }
            // Values of zero or less are ignored and the previous span is kept, which starts at 1.
            set
            {
                if (value > 0) _columnSpan = value;
            }
        }
    }

    [Serializable, XmlType(TypeName = "Row")]
    public class DialogRow
    {
        public DialogField[] Fields;
    }

    [Serializable]
    public class Dialog
    {
        public string Caption;

        /// <summary>
        /// Stays 2 when the XML has no Columns element.
        /// </summary>
        public int Columns = 2;

        public DialogRow[] Rows;
    }
}
