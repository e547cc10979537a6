/*
 * Describes one schema entry: its three-part version, transfer kind and format, file name, path
 * and extension, identifiers and display data. KindName renders Kind as readable text. ToString
 * gives a one-line summary for lists and logs. The nested Comparer orders items by version and
 * then by kind, so a sorted list follows version order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace Valnonex.CustomizingInstaller.Utility
{
    public class SchemaCollectionItem
    {
        public string SchemaName;

        public ImageSource Icon { get; set; }

        public int Major { get; set; } = 0;

        public int Minor { get; set; } = 0;

        public int Build { get; set; } = 0;

        public string Type { get; set; }

        public string FileName { get; set; }

        public string FilePath { get; set; }

        public Guid TypeId { get; set; }

        public Guid ObjectId { get; set; }

        public string FileExt { get; set; }

        public string Name { get; set; }

        public string Infix { get; set; }

        public string Description;
        public string KindName
        {
            get
            {
                // None shows as empty. Otherwise the Description attribute text is used, or the
                // member name without one, with underscores turned into blanks.
                return Kind == TransferItemKind.None ? "" : Kind.ToString(EnumStringChoice.Description).Replace('_', ' ');
            }
            set
            { }
        }

        public TransferItemKind Kind = TransferItemKind.None;

        public TransferItemFormat Format = TransferItemFormat.XML;
        public bool FileExists = true;

        public override string ToString()
        {
            return
                $"{Major}.{Minor}.{Build} {Kind} {Name} ({FileName})";
        }

        public class Comparer : IComparer<SchemaCollectionItem>
        {
            /// <summary>
            /// Compares Major, Minor and Build as numbers, so 1.2.3 sorts before 1.10.0, and breaks
            /// version ties by Kind's underlying enum value.
            /// </summary>
            public int Compare(SchemaCollectionItem x, SchemaCollectionItem y)
            {
                int c = x.Major.CompareTo(y.Major);

                if (c == 0)
                    c = x.Minor.CompareTo(y.Minor);

                if (c == 0)
                    c = x.Build.CompareTo(y.Build);

                if (c == 0)
                    c = x.Kind.CompareTo(y.Kind);

                return c;
            }
        }
    }
}
