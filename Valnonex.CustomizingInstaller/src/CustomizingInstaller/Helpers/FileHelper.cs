/*
 * Deletes files and folders, logging each step to a trace listener and appending a "Deleted: path"
 * entry to a change-log object. It also reads data-source settings from an XML data-source file.
 * DeleteFiles treats each list item as a file or a directory; directories go through the recursive
 * DeleteDirectory, which records every file it removes. GetDataSourceInfo loads the XML without an
 * external resolver and maps its nodes onto a CustDataSourceType, using defaults where values are
 * missing.
 */
using System.IO;
using System.Xml;
using System.Diagnostics;
using Valnonex.ReportingServices.Services;
using CustomizingInstaller.DataContracts;
using update4u.SPS.Utility;

namespace CustomizingInstaller.Helpers
{
	public class FileHelper
	{
		/// <summary>
		/// Paths that are neither an existing file nor a directory are skipped without logging. A
		/// folder's own entry is added before the entries for its contents.
		/// </summary>
		public static void DeleteFiles(string[] fileList, ref TextWriterTraceListener fileListener, ref ChangeLogObject obj)
		{
			// Dateien ggf löschen
			foreach (var file in fileList)
			{
				if (File.Exists(file))
				{
					fileListener.WriteLine("[Customizing Installer - Backup] Deleting file : " + file + ".");
					File.Delete(file);
					obj.ChangeEntries.Add(new ChangeLogEntry(0, 0, string.Format("Deleted: {0}", file)));
				}
				else if (Directory.Exists(file))
				{
					fileListener.WriteLine("[Customizing Installer - Backup] Deleting folder : " + file + ".");
					obj.ChangeEntries.Add(new ChangeLogEntry(0, 0, string.Format("Deleted: {0}", file)));
					DeleteDirectory(file, ref obj);
				}
			}
		}

		/// <summary>
		/// Returns null for a missing node, so the ConvertHelper parse calls fall back to their
		/// given defaults.
		/// </summary>
		private static object GetNodeValue(XmlNode node)
		{
			if (node != null)
				return node.InnerText;
			return null;
		}

		/// <summary>
		/// Holt aus der RDL-Datei die DbSource-Informationen.
		/// </summary>
		/// <param name="filePath">Vollständiger Pfad zur RDL-Datei.</param>
		/// <returns>Gefüllte DBSource-Struktur</returns>
		public static CustDataSourceType GetDataSourceInfo(string filePath)
		{
			var dbSource = new CustDataSourceType();
			var doc = new XmlDocument();
			// With no resolver, the loader does not fetch external resources that the document
			// references.
			doc.XmlResolver = null;
			// A missing file returns null, but a file whose root is not RptDataSource returns a
			// CustDataSourceType with only default values.
			if (!File.Exists(filePath))
				return null;
			doc.Load(filePath);
			var rptDataSrcNode = doc.SelectSingleNode("/RptDataSource");
			if (rptDataSrcNode != null)
			{
				dbSource.DbSourceName = ConvertHelper.ParseString(GetNodeValue(rptDataSrcNode.SelectSingleNode("Name")), "");
				dbSource.DataSourceId = ConvertHelper.ParseGuid(GetNodeValue(rptDataSrcNode.SelectSingleNode("DataSourceID")), System.Guid.Empty);
				var conPropsNode = rptDataSrcNode.SelectSingleNode("ConnectionProperties");
				if (conPropsNode != null)
				{
					dbSource.ConnectionString = ConvertHelper.ParseString(GetNodeValue(conPropsNode.SelectSingleNode("ConnectString")), "");
					string extension = ConvertHelper.ParseString(GetNodeValue(conPropsNode.SelectSingleNode("Extension")), "");
					// The extension is compared case-insensitively; an empty or unknown value
					// falls back to SQL.
					switch (extension.ToLower())
					{
						case "sql": dbSource.ConnectionType = ConnectionType.SQL; break;
						case "oledb": dbSource.ConnectionType = ConnectionType.OLE; break;
						case "as": dbSource.ConnectionType = ConnectionType.AS; break;
						default: dbSource.ConnectionType = ConnectionType.SQL; break;
					}
					dbSource.Description = "Datasource";
					// A missing or unparsable value counts as false, so the user name and password
					// nodes are read.
					bool useIntegratedSecurity = ConvertHelper.ParseBool(GetNodeValue(conPropsNode.SelectSingleNode("IntegratedSecurity")), false);
					if (useIntegratedSecurity == true)
					{
						dbSource.Authentication = ConnectionAuthentication.Windows;
						dbSource.Security = Security.SpsCredentialsOnly;
					}
					else
					{
						dbSource.UserName = ConvertHelper.ParseString(GetNodeValue(conPropsNode.SelectSingleNode("UserName")), "");
						dbSource.Password = ConvertHelper.ParseString(GetNodeValue(conPropsNode.SelectSingleNode("Password")), "");
						dbSource.Authentication = ConnectionAuthentication.DB;
						dbSource.Security = Security.SameAsReport;
					}  //If...Then...Else
				}	//If conPropsNode
			}	//If rptDataSrcNode
			return dbSource;
		}

		/// <summary>
		/// Deletes depth-first: first the files, then each subdirectory recursively, and finally
		/// the directory itself. Every file removed gets its own change entry.
		/// </summary>
		private static bool DeleteDirectory(string targetDir, ref ChangeLogObject obj)
		{
			bool deleted = false;

			string[] files = Directory.GetFiles(targetDir);
			string[] dirs = Directory.GetDirectories(targetDir);

			foreach (string f in files)
			{
				// Resetting the attributes clears flags such as read-only, which would otherwise
				// make File.Delete fail.
				File.SetAttributes(f, FileAttributes.Normal);
				File.Delete(f);
				obj.ChangeEntries.Add(new ChangeLogEntry(0, 0, string.Format("Deleted: {0}", f)));
			}

			foreach (string d in dirs)
			{
				DeleteDirectory(d, ref obj);
			}

			// A non-recursive delete succeeds only because the files and subfolders were already
			// removed above.
			Directory.Delete(targetDir, false);

			return deleted;
		}
	}
}
