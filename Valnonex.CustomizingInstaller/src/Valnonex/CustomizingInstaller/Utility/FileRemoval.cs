using System;
using System.Linq;
using System.Xml.Serialization;

namespace Valnonex.CustomizingInstaller.Utility
{
    /// <summary>
    /// Definition of a removable element within the target folder structure.
    /// </summary>
    [Serializable]
    [XmlType("File")]
    public class FileRemoval
    {
        /// <summary>
        /// The path of the element including filter (if it is a file).
        /// </summary>
        [XmlAttribute]
        public string Path { get; set; }

        [XmlAttribute]
        public string Filter { get; set; }

        [XmlAttribute]
        public Operations.FileOperation Operation { get; set; } = Operations.FileOperation.Delete;

        public FileRemoval()
        {
        }

        public FileRemoval(string path, string filter, Operations.FileOperation operation = Operations.FileOperation.Delete)
        {
            Path = path;
            Filter = filter;
            Operation = operation;
        }

        /// <summary>
        /// Creates a remove item from a single line. The line must consist
        /// of a path name with maximum one slash with optional filter. If no
        /// path specified the folder itself has to be removed. If filter is specified the inner
        /// files should be removed.
        /// </summary>
        /// <param name="line">The path name with maximum one backslash and optional filter.</param>
        /// <returns>a <see cref="FileRemoval"/> item.</returns>
        public static FileRemoval FromSingleLine(string line)
        {
            var res = new FileRemoval();
            var split = (line??"").Split(new[] {'\\', '/'});
            if (split.Length > 1)
            {
                res.Path = Strings.Join(split.Take(split.Length - 1), "\\");
                res.Filter = split[split.Length-1];
            }
            else if (split.Length > 0)
            {
                res.Path = ".";
                res.Filter = split[0];
            }

            return res;
        }
    }
}
