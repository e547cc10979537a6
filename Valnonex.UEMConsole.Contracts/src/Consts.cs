/*
 * Holds shared identifiers. The schema type and class IDs are looked up by name through
 * SPSDataEngineSchemaReader when the static fields initialise, on first use of Consts. The global
 * configuration object ID is a fixed Guid.
 */
using System;
using update4u.SPS.DataLayer;

namespace Valnonex.UEMConsole.Contracts
{
    public static class Consts
    {
        public static Guid SPSGlobalConfigurationType = SPSDataEngineSchemaReader.TypeGetIDFromName("SPSGlobalConfigurationType");
        public static Guid SPSCommonClassBase = SPSDataEngineSchemaReader.ClassGetIDFromName("SPSCommonClassBase");

        public static Guid GlobalConfigEOID = new Guid("CC0EA0CD-A84A-487C-AE1D-A68EF33E7DE1");
      
    }
}
