/*
 * Names the company, feature and main window title for the installer project.
 */
using System;
using System.Xml.Serialization;

namespace Valnonex.CustomizingInstaller.Utility
{
    [Serializable]
    public class ProjectDescriptor
    {
        [XmlAttribute]
        public string Company;

        [XmlAttribute]
        public string Feature;

        private string _mainWindowTitle;

        [XmlAttribute]
        public string MainWindowTitle
        {
            // A blank title, whether stored or assigned, reads back as "Marketplace Installer", so
            // the getter never returns null or whitespace.
            get { return string.IsNullOrWhiteSpace(_mainWindowTitle) ? "Marketplace Installer" : _mainWindowTitle; }
            set { _mainWindowTitle = string.IsNullOrWhiteSpace(value) ? "Marketplace Installer" : value; }
        }
    }
}
