/*
 * Builds an in-memory tree of what the installation will change below the target folder, with one
 * item per file or folder that is copied or removed. Build first adds the removal entries it finds
 * in the target folder, then walks the package folder recursively and adds one copy entry per
 * file. Node creates sub-folders on demand and matches their names case-insensitively, so removals
 * and package content below the same relative path share one node. AllFiles flattens the tree for
 * counting, backing up and copying.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Valnonex.CustomizingInstaller.Utility
{
    /// <summary>
    /// A folder of the installation: the files that the package brings (copied) and the files of
    /// the target folder that the configuration removes, with its sub-folders.
    /// </summary>
    public class Folder
    {
        /// <summary>
        /// For a copy, FullName is the package file and TargetName its destination; for a removal
        /// both hold the same path in the target folder, and Length is 0 when that path is a
        /// folder.
        /// </summary>
        public class Item
        {
            public string Name;
            public string FullName;
            public string TargetName;
            public long Length;
            public Operations.FileOperation Operation;
        }

        public string Name;

        public List<Folder> SubFolders = new List<Folder>();

        public List<Item> Files = new List<Item>();

        /// <summary>
        /// A node's own items come before those of its sub-folders, and each enumeration walks the
        /// tree again.
        /// </summary>
        public IEnumerable<Item> AllFiles => Files.Concat(SubFolders.SelectMany(a => a.AllFiles));

        /// <summary>
        /// Builds the tree from the package folder <paramref name="sourceDir"/> (each file copied to
        /// the same place below <paramref name="targetDir"/>) and the removals, whose paths are relative to the target folder.
        /// </summary>
        public static Folder Build(string name, string sourceDir, string targetDir, IEnumerable<FileRemoval> removals)
        {
            var root = new Folder { Name = name };
            // Removals are read only when the target folder exists, so a missing target yields no
            // removal items at all.
            if (!string.IsNullOrWhiteSpace(targetDir) && Directory.Exists(targetDir))
            {
                foreach (var removal in removals ?? Enumerable.Empty<FileRemoval>())
                {
                    // Both separators are accepted and empty segments dropped, e.g. "bin//old/"
                    // becomes "bin\old" on Windows; a null path becomes ".".
                    var relative = Relative(removal.Path);
                    var dir = Path.Combine(targetDir, relative);
                    // Without a filter the removal names the folder itself, which is added to the
                    // node of its parent path, and only when it exists as a folder.
                    if (string.IsNullOrWhiteSpace(removal.Filter))
                    {
                        if (Directory.Exists(dir))
                            root.Node(Path.GetDirectoryName(relative)).Add(dir, Path.GetFileName(dir), dir, 0, removal.Operation);
                        continue;
                    }
                    if (!Directory.Exists(dir))
                        continue;
                    // With a filter, the matching files (with their sizes) and folders found
                    // directly in that folder are added, without searching deeper.
                    var node = root.Node(relative);
                    foreach (var path in Directory.GetFiles(dir, removal.Filter))
                        node.Add(path, Path.GetFileName(path), path, new FileInfo(path).Length, removal.Operation);
                    foreach (var path in Directory.GetDirectories(dir, removal.Filter))
                        node.Add(path, Path.GetFileName(path), path, 0, removal.Operation);
                }
            }
            if (!string.IsNullOrWhiteSpace(sourceDir) && Directory.Exists(sourceDir))
                root.AddSource(sourceDir, targetDir);
            return root;
        }

        private void AddSource(string sourceDir, string targetDir)
        {
            // Files are taken before sub-folders, each sorted case-insensitively, and every
            // recursion extends the target path in step with the source path; a null targetDir
            // leaves the target paths relative.
            foreach (var path in Directory.GetFiles(sourceDir).OrderBy(a => a, StringComparer.OrdinalIgnoreCase))
                Add(path, Path.GetFileName(path), Path.Combine(targetDir ?? "", Path.GetFileName(path)), new FileInfo(path).Length, Operations.FileOperation.Copy);
            foreach (var path in Directory.GetDirectories(sourceDir).OrderBy(a => a, StringComparer.OrdinalIgnoreCase))
                Node(Path.GetFileName(path)).AddSource(path, Path.Combine(targetDir ?? "", Path.GetFileName(path)));
        }

        private void Add(string fullName, string name, string targetName, long length, Operations.FileOperation operation)
        {
            Files.Add(new Item { FullName = fullName, Name = name, TargetName = targetName, Length = length, Operation = operation });
        }

        private Folder Node(string relative)
        {
            var node = this;
            // E.g. "a/./B" walks to or creates "a" and then "B" below it, skipping "."; a null or
            // empty path returns this node itself.
            foreach (var part in (relative ?? "").Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries).Where(a => a != "."))
            {
                var sub = node.SubFolders.FirstOrDefault(a => string.Equals(a.Name, part, StringComparison.OrdinalIgnoreCase));
                if (sub == null)
                    node.SubFolders.Add(sub = new Folder { Name = part });
                node = sub;
            }
            return node;
        }

        private static string Relative(string path) =>
            string.Join(Path.DirectorySeparatorChar.ToString(), (path ?? ".").Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries));
    }
}
