/*
 * Deploys report definitions and data sources to the report server named in the SPS configuration.
 * Deploy either sends the whole local report root or builds a keyed list of single report files
 * from the given entries, then hands the work to a CustDeployReports instance that is disposed
 * after each call. DeployItems orders that list with folders first, deploys each item and records
 * a ChangeLogEntry for it. _localRoot is state shared across calls: it is set through LocalRoot or
 * resolved by ValidateLocalRoot, and every relative item path is cut from it.
 */
using System;
using System.Collections.Generic;
using Valnonex.ReportingServices.Services;

using update4u.SPS.Config;
using System.IO;
using update4u.SPS.DataLayer;
using update4u.SPS.Instrumentation;
using update4u.SPS.Instrumentation.Exceptions;
using update4u.SPS.Utility.ErrorHelper;
using update4u.SPS.Utility.ErrorHelper.CommandLine;
using CustomizingInstaller.Services;
using CustomizingInstaller.DataContracts;
using System.Diagnostics;

namespace CustomizingInstaller.Helpers
{
    /// <summary>
    /// Helper class for deploying reports
    /// </summary>
    public class ReportHelper
    {
        private const string reportsPath = "/Reports/SSRS";
        /// <summary>
        /// Keyed by each entry's full file path. It is only assigned in Deploy's entry-list branch,
        /// and while it is null or empty Deploy sends the whole root folder.
        /// </summary>
        private Dictionary<string, DeployItem> _deployItems;
        private string _localRoot;

        /// <summary>
        /// gets the ReportsPath
        /// </summary>
        public string ReportsPath
        {
            get { return ReportHelper.reportsPath; }
        }

        /// <summary>
        /// set the LocalRoot
        /// </summary>
        public string LocalRoot
        {
            // Backslashes become forward slashes, so the root uses the same separator style as the
            // report paths built by Utilities.GetFiles. The value must not be null, since Replace
            // is called on it.
            set
            {
                _localRoot = value;
                _localRoot = _localRoot.Replace("\\", "/");
            }
        }

        public void Deploy(bool all, ReportEntry[] reportEntries, ref TextWriterTraceListener fileListener, ref ChangeLogObject logObj)
        {
            string server = Provider.Instance["update4u.SPS.ReportingServices-server"];
            string rootFolder = Provider.Instance["update4u.SPS.ReportingServices-rootFolder"];

            // An empty server or root folder setting ends the call before anything is deployed.
            if ((server == "") || (rootFolder == ""))
                return;

            // With all set, the local root is resolved and checked. Otherwise the entries become
            // items, and a null or empty array returns at once.
            if (all)
                ValidateLocalRoot();
            else if ((reportEntries == null) || (reportEntries.Length == 0))
                return;
            else
            {
                _deployItems = new Dictionary<string, DeployItem>();

                foreach (ReportEntry re in reportEntries)
                {
                    int length = _localRoot.Length;
                    // Each FilePath must start with _localRoot plus one separator. For example,
                    // root 'C:/App/Reports/SSRS' and path 'C:/App/Reports/SSRS/Sales/a.rdl' give
                    // 'Sales/a.rdl'. ValidateLocalRoot does not run in this branch, so LocalRoot
                    // has to be set beforehand.
                    string relFilePath = re.FilePath.Substring(length + 1);
                    DeployItem item = new DeployItem(relFilePath, false);
                    item.OverWrite = re.Overwrite;
                    // Dictionary.Add throws ArgumentException when two entries share a FilePath.
                    _deployItems.Add(re.FilePath, item);
                }
            }
            using (CustDeployReports reports = new CustDeployReports(server, rootFolder))
            {
                reports.CheckPrerequisits();

                int count = 0;

                if (_deployItems == null || _deployItems.Count <= 0)
                {
                    // Whole Folder
                    count += reports.DeployFolder(_localRoot);
                }
                else
                {
                    DeployItems(reports, ref fileListener, ref logObj);
                }
            }
        }

        private int DeployItems(CustDeployReports reports, ref TextWriterTraceListener fileListener, ref ChangeLogObject logObj)
        {
            int count = 0;

            // Sorting through DeployItem.CompareTo puts folders before single reports and deploys
            // each group in path order.
            List<DeployItem> deployItems = new List<DeployItem>(_deployItems.Values);
            deployItems.Sort();

            int totalItemsCount = 0;
            foreach (DeployItem di in deployItems)
            {
                if (di.IsFolder)
                    di.ReportsCount = Directory.GetFiles(Path.Combine(_localRoot, di.RelLocalPath), "*.rdl", SearchOption.AllDirectories).Length;
                // gesamtanzahl berichte
                else
                    di.ReportsCount = 1;

                totalItemsCount += di.ReportsCount;
            }

            foreach (DeployItem di in deployItems)
            {
                // Each item writes a log line, deploys and then records a ChangeLogEntry. The
                // result of every deploy call is summed into the return value.
                if (di.IsFolder)
                {
                    fileListener.WriteLine(string.Format("Deploying Folder : {0}", di.RelLocalPath));
                    count += reports.DeployFolder(_localRoot, di.RelLocalPath);
                    logObj.ChangeEntries.Add(new ChangeLogEntry(0, 0, string.Format("Report folder deployed: {0}", di.RelLocalPath)));
                }
                else
                {
                    fileListener.WriteLine(string.Format("Deploying Report : {0}", di.RelLocalPath));
                    count = count + reports.DeployFile(_localRoot, di.RelLocalPath, di.OverWrite);
                    logObj.ChangeEntries.Add(new ChangeLogEntry(0, 0, string.Format("Report deployed: {0}", di.RelLocalPath)));
                }
            }

            return count;
        }

        private void ValidateLocalRoot()
        {
            // An empty root falls back to Reports\SSRS under the application base path, and a
            // relative root is joined to that path. For example, base 'C:\App' and root 'Custom'
            // give 'C:\App\Custom'.
            string appBasePath = Path.GetFullPath(Provider.Settings.ApplicationBasePath);
            if (string.IsNullOrEmpty(_localRoot))
            {
                _localRoot = Path.Combine(appBasePath, "Reports\\SSRS");
            }
            else
            {
                if (!Path.IsPathRooted(_localRoot))
                {
                    _localRoot = Path.Combine(appBasePath, _localRoot);
                }
            }
            // DirectoryInfo.FullName normalizes the path. The folder must then exist, or a
            // CmdLineValidationException stops the deployment before any server work.
            _localRoot = new DirectoryInfo(_localRoot).FullName;
            if (!Directory.Exists(_localRoot))
            {
                throw new CmdLineValidationException(string.Format("Local root folder '{0}' doesn't exist!", _localRoot));
            }
        }

        private enum DeployType
        {
            Unknown,
            Reports
        }

        private class DeployItem : IComparable
        {
            public string RelLocalPath;
            public bool IsFolder;
            public int ReportsCount;
            public bool OverWrite;

            public DeployItem(string relLocalPath, bool isFolder)
            {
                this.RelLocalPath = relLocalPath;
                this.IsFolder = isFolder;
            }

            /// <summary>
            /// Any folder sorts before any file, and items of the same kind compare by relative
            /// path with string.Compare, so a folder 'Z' comes before a file 'A'. Comparing with
            /// anything other than a DeployItem throws InvalidCastException.
            /// </summary>
            public int CompareTo(Object obj)
            {
                DeployItem di = (DeployItem)obj;
                if (this.IsFolder && !di.IsFolder)
                {
                    return -1;
                }
                else if (!this.IsFolder && di.IsFolder)
                {
                    return 1;
                }
                else
                {
                    return string.Compare(this.RelLocalPath, di.RelLocalPath);
                }
            }

        }

        // Methode zum Deployment der DataSources
        public bool DeployDataSource(CustDataSourceType ds, bool overwrite)
        {
            bool success = false;

            // Verbindung aufbauen
            string server = Provider.Instance["update4u.SPS.ReportingServices-server"];
            string rootFolder = Provider.Instance["update4u.SPS.ReportingServices-rootFolder"];

            if ((server == "") || (rootFolder == ""))
                return false;

            // Returns false when either setting is empty or when connecting or deploying throws
            // any exception. True means DeployDataSource returned without error.
            try
            {
                using (CustDeployReports reports = new CustDeployReports(server, rootFolder))
                {
                    reports.DeployDataSource(ds, overwrite);
                }
                success = true;
            }
            catch (Exception)
            {
                success = false;
            }

            return success;
        }



    }
}
