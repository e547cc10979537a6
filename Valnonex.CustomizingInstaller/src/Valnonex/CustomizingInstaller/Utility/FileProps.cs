/*
 * Holds a listed file's display icon, name, full path and size in bytes.
 */
using System.Windows.Media;

namespace Valnonex.CustomizingInstaller.Utility
{
    public class FileProps
    {
        public ImageSource Icon;

        public string Name;

        public string FullPath;
        public string SizeInfo {
            get
            { return ""; }
            set
            { }
        }

        public long Size;
    }
}
