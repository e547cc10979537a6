/*
 * Reads the Empirum protocol, IP and port from one row of the platform's global configuration
 * object and returns them as a UEMSettingsDomain. Update always throws NotSupportedException, so
 * these settings can only be read here.
 */
using System;
using System.Data;
using update4u.SPS.DataLayer;
using Valnonex.UEMConsole.Contracts;
using Valnonex.UEMConsole.Contracts.Services.ServiceStore;
using Valnonex.UEMConsole.Domain.Models;

namespace Valnonex.UEMConsole.BizLogic.Services.ServiceStore
{
    /// <summary>
    /// Reads the settings of the UEM console from the platform's global configuration object.
    /// </summary>
    public class ServiceStoreUEMSettingsService : IServiceStoreUEMSettingsService
    {
        const string Fragment = "SPSGlobalConfigurationClassBase";

        public UEMSettingsDomain Get()
        {
            var configuration = ObjectRequest.GetSPSObject(Consts.SPSGlobalConfigurationType, Consts.GlobalConfigEOID);
            if (configuration == null)
            {
                throw new Exception("The global configuration object is missing.");
            }
            // The indexer returns the DataRow under this key; Value reads each column from it.
            var row = configuration[Fragment];
            return new UEMSettingsDomain
            {
                EmpirumSettings = new EmpirumSettingsDomain
                {
                    Protocol = Value<string>(row, "EmpirumProtocol"),
                    IP = Value<string>(row, "EmpirumIP"),
                    Port = Value<int?>(row, "EmpirumPort")
                }
            };
        }

        public void Update(UEMSettingsDomain uemSettings) =>
            throw new NotSupportedException("The global configuration is edited in the platform, not by the UEM console.");

        /// <summary>
        /// Gives default(T) when the column is absent or DBNull, so Port becomes null. Otherwise it
        /// unboxes, which throws InvalidCastException if the stored type differs from T, for
        /// example a long read as int?.
        /// </summary>
        static T Value<T>(DataRow row, string column) =>
            row.Table.Columns.Contains(column) && !row.IsNull(column) ? (T)row[column] : default(T);
    }
}
