/*
 * Recursively copies a directory tree, keeping only files whose extension matches a filter list,
 * and logs each step to the given listener. Copy creates the destination, copies matching files
 * with overwrite, then recurses into each subfolder.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Valnonex.CustomizingInstaller.Utility
{
  public class SetupFileManager
  {
    #region Public methods

    public static void Copy(string source, string destination, ref TextWriterTraceListener fileListener, string[] filters)
    {
      if (!Directory.Exists(destination))
      {
        Directory.CreateDirectory(destination);
      }
      string[] files = Directory.GetFiles(source);
      foreach (string file in files)
      {
        string name = Path.GetFileName(file);
        fileListener.WriteLine(string.Format("Source file: '{0}'.", file), "Info");
        string dest = Path.Combine(destination, name);
        fileListener.WriteLine(string.Format("Destination file: '{0}'.", dest), "Info");
        // The dot is searched in the whole destination path, so "C:\a.b\file" yields ".b\file",
        // and a path with no dot yields an empty string.
        int index = dest.LastIndexOf('.');
        string extension = index >= 0 ? dest.Substring(index) : string.Empty;

        if (ValidFilter(extension, filters))
        {
          if (File.Exists(dest))
          {
            // Clears attributes such as read-only so the overwriting copy can replace the file.
            File.SetAttributes(dest, FileAttributes.Normal);
          }

          // Only IOException is caught: that file is logged and skipped while copying goes on.
          try
          {
            fileListener.WriteLine(string.Format("Copying file..."), "Info");
            File.Copy(file, dest, true);
          }
          catch (IOException bexc)
          {
            fileListener.WriteLine(string.Format("Error at copying themes: {0}", bexc.Message));
          }
        }
      }
      string[] folders = Directory.GetDirectories(source);
      foreach (string folder in folders)
      {
        string name = Path.GetFileName(folder);
        string dest = Path.Combine(destination, name);
        Copy(folder, dest, ref fileListener, filters);
      }
    }

    #endregion Public methods

    #region Private methods

    /// <summary>
    /// Matching uses case-sensitive string equality, so ".TXT" does not match ".txt"; ".*" accepts
    /// any extension, and an empty filter list accepts nothing.
    /// </summary>
    private static bool ValidFilter(string extension, string[] filters)
    {
      bool ret = false;
      foreach (string filter in filters)
      {
        if (extension == filter)
        {
          ret = true;
          break;
        }
        else if (filter == ".*")
        {
          ret = true;
          break;
        }
      }
      return ret;
    }
    #endregion Private methods
  }
}
