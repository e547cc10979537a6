/*
 * Constructing the provider fetches the global configuration object from the SPS data layer, using
 * the type ID and object ID held in Consts.
 */
using update4u.SPS.DataLayer;

namespace Valnonex.UEMConsole.Contracts
{
    public class ConfigProvider
    {
        public ConfigProvider()
        {
            SPSObject sps = ObjectRequest.GetSPSObject(Consts.SPSGlobalConfigurationType, Consts.GlobalConfigEOID);
        }
    }
}
