/*
 * Describes IIS applications, each with a name, a virtual path and a list of webservices; both
 * applications and webservices default to the Install operation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Valnonex.CustomizingInstaller.Utility
{
    [Serializable]
    public class IisWebservice
    {
        [XmlAttribute]
        public IisOperation Operation { get; set; } = IisOperation.Install;

        [XmlAttribute]
        public string Asmx { get; set; }

        [XmlAttribute]
        public string FullName { get; set; }
    }

    [Serializable]
    public class IisApplication
    {
        [XmlAttribute]
        public IisOperation Operation { get; set; } = IisOperation.Install;

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string VirtualPath { get; set; }

        [XmlIgnore]
        public List<IisWebservice> ServicesList = new List<IisWebservice>();

        /// <summary>
        /// The getter returns a fresh array copy, so editing that array leaves ServicesList
        /// unchanged; the setter replaces the list, and assigning null makes the List constructor
        /// throw ArgumentNullException.
        /// </summary>
        public IisWebservice[] Webservices
        {
            get { return ServicesList.ToArray(); }
            set { ServicesList = new List<IisWebservice>(value); }
        }
    }
}
