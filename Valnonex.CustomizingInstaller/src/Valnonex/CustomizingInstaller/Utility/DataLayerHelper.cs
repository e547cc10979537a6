/*
 * Initializes the data engine once per process: an already initialized engine returns at once.
 * Otherwise the engine connects using the configured connection string and connector, and the
 * calling thread gets a SYSTEM identity with the business-layer role.
 */
using System;
using System.Security;
using System.Security.Principal;
using System.Threading;

using update4u.SPS.Config;
using update4u.SPS.DataLayer;
using update4u.SPS.Security;

namespace Valnonex.CustomizingInstaller.Utility
{
	public class DataLayerHelper
	{
		public static void InitializeDataLayer()
		{
			SPSDataEngine myEngine = SPSDataEngine.Instance();
			if (myEngine.IsInitialized == true)
			{
				return;
			}
			string connectionString = Provider.Settings["update4u.SPS.DataLayer-databaseConnectString"];
			myEngine.Initialize(connectionString, Provider.Settings["update4u.SPS.DataLayer-databaseConnector"]);

			string[] roles = new string[1] { BuiltInRoles.BizLayerRole.ToString() };
			// anonymously installed, sorry
			SpsIdentity identity = new SpsIdentity("SYSTEM", Guid.Empty, Guid.Empty, Guid.Empty, Guid.Empty);
			SpsPrincipal principal = new SpsPrincipal(identity, roles);
			// Only the thread that performs the first initialization receives this principal;
			// later calls return before reaching this line.
			Thread.CurrentPrincipal = principal;
		}
	}
}
