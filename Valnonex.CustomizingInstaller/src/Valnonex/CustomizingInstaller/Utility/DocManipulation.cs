/*
 * Describes edits to a named document as a tree: each location is identified by a path and holds
 * its own manipulations and nested child locations.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Valnonex.CustomizingInstaller.Utility
{
    [Serializable]
    public class DocManipulation
    {
        [XmlAttribute]
        public string Document { get; set; }

        public DocManipulationLocation[] Locations { get; set; }
    }

    [Serializable]
    public class DocManipulationLocation
    {
        [XmlAttribute]
        public string Path { get; set; }

        public DocManipulationEntity[] Manipulations { get; set; }

        /// <summary>
        /// Child locations nest to any depth, and each one carries its own Path.
        /// </summary>
        public DocManipulationLocation[] Locations { get; set; }
    }

    [Serializable]
    public class DocManipulationEntity
    {
        [XmlAttribute]
        public DocManipulationTarget Target { get; set; }

        [XmlAttribute]
        public DocManipulationOperation Operation { get; set; }

        /// <summary>
        /// Value is written as a child element rather than as an attribute.
        /// </summary>
        [XmlElement]
        public string Value { get; set; }
    }
}
