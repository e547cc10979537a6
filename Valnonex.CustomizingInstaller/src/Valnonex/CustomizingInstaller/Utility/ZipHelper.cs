/*
 * Writes a list of files and folders into one new zip archive with SharpZipLib. CreateArchive
 * opens the archive for update and passes each path through CreateZipFile to GetFilesToZip.
 * GetFilesToZip adds files directly and walks folders recursively. CreateArchive then commits and
 * closes the archive in finally.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System.Diagnostics;

namespace Valnonex.CustomizingInstaller.Utility
{
    public class ZipHelper
    {
        public static void CreateArchive(string[] fileNames, string outputPath, string zipFileName, ref TextWriterTraceListener fileListener)
        {
            ICSharpCode.SharpZipLib.Zip.ZipFile zipFile = null;
            

            try
            {
                fileListener.WriteLine(string.Format("[Customizing Installer - Backup] Output path for ZIP-file:{0}", outputPath));
                fileListener.WriteLine(string.Format("[Customizing Installer - Backup] Filename of ZIP-file:{0}", zipFileName));

                string zipPath = Path.Combine(outputPath, zipFileName);

                fileListener.WriteLine(string.Format("[Customizing Installer - Backup] Creating ZIP-file:{0}...", zipPath));
                // All adds happen inside one BeginUpdate/CommitUpdate session, and SharpZipLib
                // writes the entries to the archive at commit.
                zipFile = ICSharpCode.SharpZipLib.Zip.ZipFile.Create(zipPath);
                
                if (zipFile != null)
                    zipFile.BeginUpdate();

                fileListener.WriteLine(string.Format("[Customizing Installer - Backup] ZIP-file:{0} successfully created", zipPath));

                foreach (string newFile in fileNames)
                {
                    fileListener.WriteLine(string.Format("[Customizing Installer - Backup] Archiving File {0} to the ZIP Archive {1}", newFile, outputPath));
                    // Each path is wrapped as a FileInfo. FileSystemInfo.Attributes still reports
                    // the Directory flag for a folder path, so folders in the backup list are
                    // recursed too.
                    CreateZipFile(zipFile, new FileSystemInfo[] { new FileInfo(newFile) });
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (zipFile != null)
                {
                    // Commit runs even when an add threw, so entries added before the failure are
                    // kept in the archive.
                    zipFile.CommitUpdate();
                    zipFile.Close();
                }
            }

        }

        static void GetFilesToZip(FileSystemInfo[] fileSystemInfosToZip, ZipFile z)
        {
            if (fileSystemInfosToZip != null && z != null)
            {
                foreach (FileSystemInfo fileSystemInfo in fileSystemInfosToZip)
                {
                    if (fileSystemInfo.Attributes == (FileAttributes)(-1))
                        //if no such file or directory: skip it.
                        continue;

                    if ((fileSystemInfo.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                    {
                        //directory found, add it and search for files/folders in it 
                        DirectoryInfo directoryInfo = new DirectoryInfo(fileSystemInfo.FullName);
                        // The folder entry is added with its full path, and then its files and
                        // subfolders are added recursively, so every nested file is archived.
                        z.AddDirectory(directoryInfo.FullName);
                        GetFilesToZip(directoryInfo.GetFileSystemInfos(), z);
                    }
                    else
                    {
                        //file found, add it to list
                        z.Add(fileSystemInfo.FullName);
                    }
                }
            }
        }

        static void CreateZipFile(ICSharpCode.SharpZipLib.Zip.ZipFile z, FileSystemInfo[] fileSystemInfosToZip)
        {
            try
            {
                // Forwards to GetFilesToZip, which adds nothing for a null archive or a null
                // array.
                GetFilesToZip(fileSystemInfosToZip, z);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
    }
}
