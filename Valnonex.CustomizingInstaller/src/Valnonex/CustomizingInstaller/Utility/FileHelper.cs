/*
 * Deletes listed files and folders, writing each step to a trace listener and recording each
 * deletion in a change log. It also reads a report data-source XML file into a CustDataSourceType.
 * DeleteFiles decides for each path whether it is a file or a folder and passes folders to the
 * recursive DeleteDirectory, which adds to the same change log. GetDataSourceInfo reads each child
 * node through GetNodeValue, which yields null for a missing node, before passing it to
 * ConvertHelper with a default.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using Valnonex.CustomizingInstaller.DataContracts;
using Valnonex.ReportingServices.Services;
using talnerex.SPS.Utility;

namespace Valnonex.CustomizingInstaller.Utility
{
    public class FileHelper
    {
        /// <summary>
        /// Delete files
        /// </summary>
        /// <param name="fileList"></param>
        /// <param name="fileListener"></param>
        /// <param name="obj"></param>
        public static void DeleteFiles(string[] fileList, ref TextWriterTraceListener fileListener, ref ChangeLogObject obj)
        {
            // Paths that are neither an existing file nor an existing folder are skipped with no
            // log line and no change entry.
            foreach (string file in fileList)
            {
                if (File.Exists(file))
                {
                    fileListener.WriteLine(string.Format("[Customizing Installer - Backup] Deleting file : {0}.", file));
                    File.Delete(file);
                    obj.ChangeEntries.Add(new ChangeLogEntry(0, 0, string.Format("Deleted: {0}", file)));
                }
                else if (Directory.Exists(file))
                {
                    fileListener.WriteLine(string.Format("[Customizing Installer - Backup] Deleting folder : {0}.", file));
                    // The folder's own entry is added before its contents are removed, so it comes
                    // ahead of the per-file entries that DeleteDirectory adds.
                    obj.ChangeEntries.Add(new ChangeLogEntry(0, 0, string.Format("Deleted: {0}", file)));
                    DeleteDirectory(file, ref obj);
                }
            }
        }

        /// <summary>
        /// Gets the value of a node
        /// </summary>
        /// <param name="node">The node to process.</param>
        /// <returns>
        /// The node value (if we can read it) or null if it is not available.
        /// </returns>
        static object GetNodeValue(XmlNode node)
        {
            if (node != null)
            {
                return node.InnerText;
            }
            return null;
        }

        /// <summary>
        /// Get infos from report datasource
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static CustDataSourceType GetDataSourceInfo(string filePath)
        {
            CustDataSourceType dataSource = new CustDataSourceType();
            var dataSourceFile = new XmlDocument();

            // A missing file yields null, while a file without a RptDataSource root yields the
            // freshly constructed object unchanged; XmlDocument.Load throws on malformed XML.
            if (!File.Exists(filePath))
            {
                return null;
            }

            // Read file
            dataSourceFile.Load(filePath);

            // Absolute path, so the document element itself must be named exactly RptDataSource.
            XmlNode root = dataSourceFile.SelectSingleNode("/RptDataSource");
            if (root != null)
            {
                dataSource.DbSourceName = ConvertHelper.ParseString(GetNodeValue(root.SelectSingleNode("Name")), "");
                dataSource.DataSourceId = ConvertHelper.ParseGuid(GetNodeValue(root.SelectSingleNode("DataSourceID")), Guid.Empty);

                XmlNode connection = root.SelectSingleNode("ConnectionProperties");
                if (connection != null)
                {
                    dataSource.ConnectionString = ConvertHelper.ParseString(GetNodeValue(connection.SelectSingleNode("ConnectString")), "");

                    string extension = ConvertHelper.ParseString(GetNodeValue(connection.SelectSingleNode("Extension")), "");
                    // Compared lower-cased, so "SQL" and "Sql" both match; an unknown or missing
                    // Extension falls to the default below.
                    switch (extension.ToLower())
                    {
                        case "sql":
                            dataSource.ConnectionType = ConnectionType.SQL;
                            break;

                        case "oledb":
                            dataSource.ConnectionType = ConnectionType.OLEDB;
                            break;

                        case "as":
                            dataSource.ConnectionType = ConnectionType.ANALYSIS_SERVICES;
                            break;

                        default:
                            dataSource.ConnectionType = ConnectionType.SQL;
                            break;
                    }

                    dataSource.Description = "Datasource";

                    // When this is true, UserName and Password are not read and stay as the
                    // constructor left them.
                    bool issInt = ConvertHelper.ParseBool(GetNodeValue(connection.SelectSingleNode("IntegratedSecurity")), false);
                    if (issInt)
                    {
                        dataSource.Authentication = ConnectionAuthentication.WINDOWSINTEGRATED;
                        dataSource.Security = ReportingServices.Services.Security.WindowsAuthention;
                    }
                    else
                    {
                        dataSource.UserName = ConvertHelper.ParseString(GetNodeValue(connection.SelectSingleNode("UserName")), "");
                        dataSource.Password = ConvertHelper.ParseString(GetNodeValue(connection.SelectSingleNode("Password")), "");
                        dataSource.Authentication = ConnectionAuthentication.NONE;
                        dataSource.Security = ReportingServices.Services.Security.UserNamePassword;
                    }
                }
            }

            return dataSource;
        }

        /// <summary>
        /// Delete a folder with all its files and subfolders
        /// </summary>
        /// <param name="targetDir"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        private static bool DeleteDirectory(string targetDir, ref ChangeLogObject obj)
        {
            bool result = false;

            // Both listings are taken before anything is deleted and cover only the top level;
            // subfolders are handled by the recursive call below.
            string[] files = Directory.GetFiles(targetDir);
            string[] dirs = Directory.GetDirectories(targetDir);

            foreach (string file in files)
            {
                // Clears attributes such as read-only first, since File.Delete fails on a
                // read-only file.
                File.SetAttributes(file, FileAttributes.Normal);
                File.Delete(file);
                obj.ChangeEntries.Add(new ChangeLogEntry(0, 0, string.Format("Deleted: {0}", file)));
            }

            foreach (string dir in dirs)
            {
                // Subfolders get no change entry of their own; only the files inside them do.
                DeleteDirectory(dir, ref obj);
            }

            // This non-recursive delete succeeds only because the loops above have already emptied
            // the folder.
            Directory.Delete(targetDir, false);
            return result;
        }
    }
}
