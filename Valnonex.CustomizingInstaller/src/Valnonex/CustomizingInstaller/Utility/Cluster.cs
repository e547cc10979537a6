/*
 * Uses WMI on a cluster's root\mscluster namespace to take resource groups offline or bring them
 * online. The constructors build a ManagementScope for the named cluster, with or without explicit
 * credentials. Each group method binds an MSCluster_ResourceGroup object by name within that scope
 * and invokes the WMI method. It then re-reads the object to log its Status. Failures are logged
 * and rethrown as InvalidDataException.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Management;

namespace Valnonex.CustomizingInstaller.Utility
{
	internal class Cluster
	{
		/// <summary>
		/// Optional; every write is preceded by a null check.
		/// </summary>
		private TextWriterTraceListener _fileListener;
		private string _userName;
		private string _password;
		private string _clusterName;
		private int _timeOut;

		/// <summary>
		/// Set only by the credential constructor; the scope is bound to these options.
		/// </summary>
		private ConnectionOptions _options;
		private ManagementScope _scope;

        /// <summary> 
        /// Setzen des FileListeners
        /// </summary> 
        public TextWriterTraceListener FileListener { set { _fileListener = value; } }
		/// <summary> 
		/// Setzen Loginname
		/// </summary> 
		public string UserName { set { _userName = value; } }
		/// <summary> 
		/// Setzen des Passworts
		/// </summary> 
		public string Password { set { _password = value; } }
		/// <summary> 
		/// Name der Clusters
		/// </summary> 
		public string ClusterName { get { return _clusterName; } set { _clusterName = value; } }
		/// <summary> 
		/// Setzen der TimeOuts
		/// </summary> 
		public int TimeOut { set { _timeOut = value; } }

		/// <summary>
		/// The credentials are stored both in fields and in ConnectionOptions. Changing UserName,
		/// Password or ClusterName later updates only the fields, not the scope.
		/// </summary>
		public Cluster(string userName, string password, string clusterName)
		{
			_userName = userName;
			_password = password;
			_clusterName = clusterName;
			_options = new ConnectionOptions();
			_options.Username = userName;
			_options.Password = password;
			try
			{
				// For clusterName "CL01" the path is \\CL01\root\mscluster; if this throws, _scope
				// remains null.
				_scope = new ManagementScope(@"\\" + clusterName + @"\root\mscluster", _options);
			}
			catch (Exception ex)
			{
				if (_fileListener != null)
				{
					_fileListener.WriteLine(string.Format("Can't access cluster with name '{0}'.", clusterName));
					_fileListener.WriteLine(string.Format("Standard Error : '{0}'", ex.Message));
				}
			}
		}

		/// <summary>
		/// Without ConnectionOptions, the scope uses the identity of the running process.
		/// </summary>
		public Cluster(string clusterName)
		{
			_clusterName = clusterName;
			try
			{
				_scope = new ManagementScope(@"\\" + clusterName + @"\root\mscluster");
			}
			catch (Exception ex)
			{
				if (_fileListener != null)
				{
					_fileListener.WriteLine(string.Format("Can't access cluster with name '{0}'.", clusterName));
					_fileListener.WriteLine(string.Format("Standard Error : '{0}'", ex.Message));
				}
			}
		}

		private void TakeOffline(ManagementObject resourceGroup)
		{
			// No input parameters are passed, and the returned object is not inspected.
			ManagementBaseObject TakeOffline = resourceGroup.InvokeMethod("TakeOffline", null, null);
		} //Takeoffline()

		private void BringOnline(ManagementObject resourceGroup)
		{
			resourceGroup.InvokeMethod("BringOnline", null, null);
		} //Bringonline()

		public void TakeClusterGroupOffline(string clusterGroup)
		{
			// The group name is inserted between single quotes unchanged, e.g. "SQL Group" becomes
			// MSCluster_ResourceGroup.Name='SQL Group'.
			ManagementPath p = new ManagementPath("MSCluster_ResourceGroup.Name='" + clusterGroup + "'");
			using (ManagementObject resourceGroup = new ManagementObject(_scope, p, null))
			{
				try
				{
					TakeOffline(resourceGroup);
					// Get reloads the properties after the method call, so the logged Status
					// reflects the state after the change.
					resourceGroup.Get();
					if (_fileListener != null)
					{
						_fileListener.WriteLine(string.Format("Taking offline of clustergroup '{0}' succeed.", clusterGroup));
						_fileListener.WriteLine(string.Format("Status of clustergroup '{0}' is '{1}'.", clusterGroup, resourceGroup["Status"]));
					}
				}
				catch (Exception error)
				{
					if (_fileListener != null)
						_fileListener.WriteLine("Standard Error: " + error.Message);
					// The original exception is not attached as an inner exception; only its
					// message is carried in the new text, together with the group name.
					throw new InvalidDataException(string.Format("Error bei Cluster-Gruppe '{0}' Deaktivierung.\nStackTrace:\n{1}", clusterGroup, error.Message));
				}
			} //using
		} //TakeClusterGroupOffline()

		/// <summary>
		/// Mirrors TakeClusterGroupOffline but invokes BringOnline.
		/// </summary>
		public void TakeClusterGroupOnline(string clusterGroup)
		{
			ManagementPath p = new ManagementPath("MSCluster_ResourceGroup.Name='" + clusterGroup + "'");
			using (ManagementObject resourceGroup = new ManagementObject(_scope, p, null))
			{
				try
				{
					BringOnline(resourceGroup);
					resourceGroup.Get();
					if (_fileListener != null)
					{
						_fileListener.WriteLine(string.Format("Taking offline of clustergroup '{0}' succeed.", clusterGroup));
						_fileListener.WriteLine(string.Format("Status of clustergroup '{0}' is '{1}'.", clusterGroup, resourceGroup["Status"]));
					}
				}
				catch (Exception error)
				{
					if (_fileListener != null)
						_fileListener.WriteLine("Standard Error: " + error.Message);
					throw new InvalidDataException(string.Format("Error bei Cluster-Gruppe '{0}' Aktivierung.\nStackTrace:\n{1}", clusterGroup, error.Message));
				}
			} //using
		} //TakeClusterGroupOnline()
	}
}
