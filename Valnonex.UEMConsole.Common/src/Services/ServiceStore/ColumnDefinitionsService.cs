/*
 * Keeps a static catalog from each ServiceStoreDataDefinitions value to a list of column pairs,
 * each pairing a column name with the query expression that produces it: plain attribute paths,
 * CASE expressions, or SUBQUERY counts. The static constructor fills the catalog once, through six
 * Init methods. Each of them builds its own ColumnPairRepository and adds it under a different
 * key. GetExpression returns one expression for an exact column name. GetColumnDefinions returns
 * the pairs whose names match a requested list, ignoring case and surrounding whitespace. Several
 * SUBQUERY expressions contain a '{0}' placeholder for a group ID, which they return unfilled for
 * the caller to substitute.
 */
using System.Collections.Generic;
using System.Linq;
using Valnonex.UEMConsole.Common.Const;
using Valnonex.UEMConsole.Common.Models.Enums.ServiceStore;

namespace Valnonex.UEMConsole.Common.Services.ServiceStore
{
    /// <summary>
    /// Only the static constructor writes to the catalog, so every lookup sees the full set of six
    /// definitions once the class is first touched.
    /// </summary>
    public static class ColumnDefinitionsService
    {
        /// <summary>
        /// Keyed by data definition. Each value is the ColumnPairRepository built by one Init
        /// method, stored as IEnumerable&lt;ColumnPair&gt; and searched linearly by name.
        /// </summary>
        private static Dictionary<ServiceStoreDataDefinitions, IEnumerable<ColumnPair>> columnDefinions =
            new Dictionary<ServiceStoreDataDefinitions, IEnumerable<ColumnPair>>();

        /// <summary>
        /// Exact, case-sensitive lookup by Name, unlike GetColumnDefinions, which trims and
        /// lowercases. For example, "Name" under SPSComputerClassBase returns the MDM-aware CASE
        /// expression, while " name" finds no pair.
        /// </summary>
        public static string GetExpression(ServiceStoreDataDefinitions serviceStoreDataDefinitions,
            string columnDefinitionName)
        {
            // The dictionary indexer throws KeyNotFoundException for a definition with no Init
            // method. SingleOrDefault throws InvalidOperationException if two pairs under the key
            // share the requested name. Any '{0}' placeholder comes back unfilled.
            var expression = columnDefinions[serviceStoreDataDefinitions]
                .SingleOrDefault(x => x.Name == columnDefinitionName).Expression;
            return expression;
        }

        /// <summary>
        /// Each Init method adds a different key, so the call order does not matter. Calling any of
        /// them twice would make Dictionary.Add throw ArgumentException on the duplicate key and
        /// fail type initialization.
        /// </summary>
        static ColumnDefinitionsService()
        {
            InitSPSComputerClassBaseColumnDefinions();
            InitSPSArticleClassBaseColumnDefinions();

            InitUEMGroupAssignmentClassColumnDefinions();
            InitUEMDeviceInfoInAssignmentGroupClassColumnDefinions();
            InitUEMObjectInfoInAssignmentGroupClassColumnDefinions();

            InitUEMGroupRolloutProgressGeneralClassColumnDefinition();
        }

        /// <summary>
        /// Maps the rollout progress columns onto the RP and RPA result columns. The constant names
        /// suggest the RPA columns are absolute counts and the RP ones the matching relative
        /// values.
        /// </summary>
        private static void InitUEMGroupRolloutProgressGeneralClassColumnDefinition()
        {
            var columnDefinitions = new ColumnPairRepository();
            columnDefinitions.Add(
                new ColumnPair(UEMGroupRolloutProgressGeneralClassColumnDefinition.ID, "[ID]"));
            columnDefinitions.Add(
                new ColumnPair(UEMGroupRolloutProgressGeneralClassColumnDefinition.ObjectID,
                    "[Expression-ObjectID]"));
            // The constant is spelled PartialyComplete, but the expression column is
            // RPPartiallyComplete; the name used for lookup is the constant, not the column text.
            columnDefinitions.Add(new ColumnPair(UEMGroupRolloutProgressGeneralClassColumnDefinition.FullyComplete,
                "RPFullyComplete"));
            columnDefinitions.Add(new ColumnPair(UEMGroupRolloutProgressGeneralClassColumnDefinition.PartialyComplete,
                "RPPartiallyComplete"));
            columnDefinitions.Add(new ColumnPair(UEMGroupRolloutProgressGeneralClassColumnDefinition.NotStarted,
                "RPNotStarted"));
            columnDefinitions.Add(
                new ColumnPair(UEMGroupRolloutProgressGeneralClassColumnDefinition.FullyCompleteAbsolute,
                    "RPAFullyComplete"));
            columnDefinitions.Add(
                new ColumnPair(UEMGroupRolloutProgressGeneralClassColumnDefinition.PartialyCompleteAbsolute,
                    "RPAPartiallyComplete"));
            columnDefinitions.Add(
                new ColumnPair(UEMGroupRolloutProgressGeneralClassColumnDefinition.NotStartedAbsolute,
                    "RPANotStarted"));

            // Registered under UEMGroupRolloutProgressGeneralClass; a second registration of this
            // key would throw.
            columnDefinions.Add(ServiceStoreDataDefinitions.UEMGroupRolloutProgressGeneralClass, columnDefinitions);
        }

        /// <summary>
        /// Per-device progress rows inside an assignment group. Total, Installed, Progress and
        /// IsErrorOccured are read directly as columns, not computed here.
        /// </summary>
        private static void InitUEMDeviceInfoInAssignmentGroupClassColumnDefinions()
        {
            var columnDefinitions = new ColumnPairRepository();
            columnDefinitions.Add(
                new ColumnPair(UEMDeviceInfoInAssignmentGroupColumnDefinitions.ID, "[ID]"));
            columnDefinitions.Add(
                new ColumnPair(UEMDeviceInfoInAssignmentGroupColumnDefinitions.ObjectID,
                    "[Expression-ObjectID]"));
            // The UEMAssignmentGroup prefix reads the object ID through the row's link to its
            // assignment group, so callers can filter rows by group.
            columnDefinitions.Add(
                new ColumnPair(UEMDeviceInfoInAssignmentGroupColumnDefinitions.UEMAssignmentGroupObjectID,
                    "UEMAssignmentGroup.[Expression-ObjectID]"));
            columnDefinitions.Add(
                new ColumnPair(UEMDeviceInfoInAssignmentGroupColumnDefinitions.Total,
                    "Total"));
            columnDefinitions.Add(
                new ColumnPair(UEMDeviceInfoInAssignmentGroupColumnDefinitions.Installed,
                    "Installed"));
            columnDefinitions.Add(
                new ColumnPair(UEMDeviceInfoInAssignmentGroupColumnDefinitions.Progress,
                    "Progress"));
            columnDefinitions.Add(
                new ColumnPair(UEMDeviceInfoInAssignmentGroupColumnDefinitions.IsErrorOccured,
                    "IsErrorOccured"));
            columnDefinitions.Add(
                new ColumnPair(UEMDeviceInfoInAssignmentGroupColumnDefinitions.UEMAssignmentGroup,
                    "UEMAssignmentGroup"));
            // Uses the same expression as SPSComputerClassBase Name: a computer whose ManagedBy
            // matches 'MDM' shows its asset name, and any other shows its computer name. The two
            // copies must be edited together to stay consistent.
            columnDefinitions.Add(
                new ColumnPair(UEMDeviceInfoInAssignmentGroupColumnDefinitions.Name,
                    @"
                                                                CASE
                                                                    WHEN T(SPSComputerClassBase).ManagedBy like 'MDM' Then T(SPSAssetClassBase).Name
                                                                    ELSE T(SPSComputerClassBase).Name
                                                                END"));


            columnDefinions.Add(ServiceStoreDataDefinitions.UEMDeviceInfoInAssignmentGroupClass, columnDefinitions);
        }
        /// <summary>
        /// Same column layout as the device-info definition, except Name comes from the article
        /// (software object) rather than the computer.
        /// </summary>
        private static void InitUEMObjectInfoInAssignmentGroupClassColumnDefinions()
        {
            var columnDefinitions = new ColumnPairRepository();
            columnDefinitions.Add(
                new ColumnPair(UEMObjectInfoInAssignmentGroupColumnDefinitions.ID, "[ID]"));
            columnDefinitions.Add(
                new ColumnPair(UEMObjectInfoInAssignmentGroupColumnDefinitions.ObjectID,
                    "[Expression-ObjectID]"));
            columnDefinitions.Add(
                new ColumnPair(UEMObjectInfoInAssignmentGroupColumnDefinitions.UEMAssignmentGroupObjectID,
                    "UEMAssignmentGroup.[Expression-ObjectID]"));
            columnDefinitions.Add(
                new ColumnPair(UEMObjectInfoInAssignmentGroupColumnDefinitions.Total,
                    "Total"));
            columnDefinitions.Add(
                new ColumnPair(UEMObjectInfoInAssignmentGroupColumnDefinitions.Installed,
                    "Installed"));
            columnDefinitions.Add(
                new ColumnPair(UEMObjectInfoInAssignmentGroupColumnDefinitions.Progress,
                    "Progress"));
            columnDefinitions.Add(
                new ColumnPair(UEMObjectInfoInAssignmentGroupColumnDefinitions.IsErrorOccured,
                    "IsErrorOccured"));
            columnDefinitions.Add(
                new ColumnPair(UEMObjectInfoInAssignmentGroupColumnDefinitions.UEMAssignmentGroup,
                    "UEMAssignmentGroup"));
            // T(SPSArticleClassBase) selects the article-typed part of the row, so this Name is
            // the article name, not a device name.
            columnDefinitions.Add(
                new ColumnPair(UEMObjectInfoInAssignmentGroupColumnDefinitions.Name,
                    @"T(SPSArticleClassBase).Name"));

            columnDefinions.Add(ServiceStoreDataDefinitions.UEMObjectInfoInAssignmentGroupClass, columnDefinitions);
        }

        /// <summary>
        /// The largest definition: device columns for the computer grid, including OS
        /// classification, type and pickup values, and UEM rollout counts per group and across
        /// active groups.
        /// </summary>
        private static void InitSPSComputerClassBaseColumnDefinions()
        {
            var columnDefinitions = new ColumnPairRepository();
            columnDefinitions.Add(
                new ColumnPair(SPSComputerClassBaseColumnDefinitions.ObjectID, "[Expression-ObjectID]"));
            columnDefinitions.Add(new ColumnPair(SPSComputerClassBaseColumnDefinitions.ID, "[ID]"));
            // 'MDM' has no wildcard, so the LIKE acts as a match on that whole value. When it
            // matches, the asset record's name is shown instead of the computer record's name.
            columnDefinitions.Add(
                new ColumnPair(SPSComputerClassBaseColumnDefinitions.Name,
                    @"
                                                                CASE
                                                                    WHEN T(SPSComputerClassBase).ManagedBy like 'MDM' Then T(SPSAssetClassBase).Name
                                                                    ELSE T(SPSComputerClassBase).Name
                                                                END"));
            columnDefinitions.Add(new ColumnPair(SPSComputerClassBaseColumnDefinitions.Domain, "NT4DomainName"));
            columnDefinitions.Add(new ColumnPair(SPSComputerClassBaseColumnDefinitions.SerialNumber,
                "T(SPSAssetClassBase).SerialNumber"));
            columnDefinitions.Add(new ColumnPair(SPSComputerClassBaseColumnDefinitions.InventoryNumber,
                "T(SPSAssetClassBase).InventoryNumber"));
            // Prefers the inventory scan date; only when that is NULL does it fall back to the
            // mobile asset's LastSeen. A device with neither yields NULL.
            columnDefinitions.Add(new ColumnPair(SPSComputerClassBaseColumnDefinitions.LastSeen,
                "CASE WHEN T(SPSInventoryClassBase).LastScanDate IS NOT NULL THEN T(SPSInventoryClassBase).LastScanDate else T(SPSAssetClassMobile).LastSeen END"));
            columnDefinitions.Add(new ColumnPair(SPSComputerClassBaseColumnDefinitions.Location,
                "T(SPSCommonClassBase).Location.Name"));
            columnDefinitions.Add(new ColumnPair(SPSComputerClassBaseColumnDefinitions.Model,
                "T(SPSAssetClassBase).Model"));
            columnDefinitions.Add(new ColumnPair(SPSComputerClassBaseColumnDefinitions.OrganizationalUnitName,
                "T(SPSCommonClassBase).OU.Name"));
            columnDefinitions.Add(new ColumnPair(SPSComputerClassBaseColumnDefinitions.PrincipalUserFirstName,
                "T(SPSAssetClassBase).AssignedUser.FirstName"));
            columnDefinitions.Add(new ColumnPair(SPSComputerClassBaseColumnDefinitions.PrincipalUserLastName,
                "T(SPSAssetClassBase).AssignedUser.LastName"));
            columnDefinitions.Add(new ColumnPair(SPSComputerClassBaseColumnDefinitions.EmpirumClientId,
                "T(SPSInventoryClassBase).EmpirumClientId"));
            // CASE takes the first matching branch, so order matters. The '%WP%' checks come
            // before '%Windows%' so phone names are not reported as Windows. The branch LIKE '%'
            // matches any non-NULL name and gives 'Other', so 'Unknown' appears only when the OS
            // name is NULL.
            columnDefinitions.Add(new ColumnPair(SPSComputerClassBaseColumnDefinitions.OSPlatform,
                @"CASE
                                                        When T(SPSComputerClassOS).Name like '%WP%' Then 'Windows Phone'
                                                        When T(SPSAssetClassBase).Name like '%WP %' Then 'Windows Phone'
                                                        When T(SPSComputerClassOS).Name like '%Windows%' Then 'Windows'
                                                        When T(SPSComputerClassOS).Name like '%AIX%' Then 'AIX'
                                                        When T(SPSComputerClassOS).Name like '%Android%' Then 'Android'
                                                        When T(SPSComputerClassOS).Name like '%iOS%' Then 'iOS'
                                                        When T(SPSComputerClassOS).Name like '%VMware ESXi%' Then 'VMware ESXi'
                                                        When T(SPSComputerClassOS).Name like '%Ubuntu%' Then 'Ubuntu'
                                                        When T(SPSComputerClassOS).Name like '%CentOS%' Then 'CentOS'
                                                        When T(SPSComputerClassOS).Name like '%Oracle VM Server%' Then 'Oracle VM Server'
                                                        When T(SPSComputerClassOS).Name like '%openSUSE%' Then 'openSUSE'
                                                        When T(SPSComputerClassOS).Name like '%Solaris%' Then 'Solaris'
                                                        When T(SPSComputerClassOS).Name like '%Oracle Linux%' Then 'Oracle Linux'
                                                        When T(SPSComputerClassOS).Name like '%HP-UX%' Then 'HP-UX'
                                                        When T(SPSComputerClassOS).Name like '%XenServer%' Then 'XenServer'
                                                        When T(SPSComputerClassOS).Name like '%OSX%' Then 'macOS'
                                                        When T(SPSComputerClassOS).Name like '%Mac OS%' Then 'macOS'
                                                        When T(SPSComputerClassOS).Name like '%macOS%' Then 'macOS'
                                                        When T(SPSComputerClassOS).Name like '%Red Hat Enterprise Linux%' Then 'Red Hat Enterprise Linux'
                                                        When T(SPSComputerClassOS).Name like '%SUSE Linux Enterprise Server%' Then 'SUSE Linux Enterprise Server'
                                                        When T(SPSComputerClassOS).Name like '%' Then 'Other'
                                                        Else 'Unknown' 
                                                    End"));
            // First match wins. '%Windows%8.1%' precedes '%Windows 8%', and each R2 pattern
            // precedes its plain server year, so the more specific label is picked. The mac branch
            // takes the text between the first space-digit and '(', minus a trailing space. For
            // "macOS 10.15.7 (19H2)": PATINDEX('% [0-9]%') = 6, PATINDEX('%(%') = 15, and
            // SUBSTRING(name, 7, 15-6-2 = 7) gives "10.15.7". Other non-Windows branches fall back
            // to Version or 'Unknown'.
            columnDefinitions.Add(new ColumnPair(SPSComputerClassBaseColumnDefinitions.OSVersion,
                @"Case
                                                        When T(SPSComputerClassOS).Name like '%WP%' Then ISNULL(T(SPSComputerClassOS).Version, 'Unknown')
                                                        When T(SPSComputerClassOS).Name like '%AIX%' Then ISNULL(T(SPSComputerClassOS).Version, 'Unknown')
                                                        When T(SPSComputerClassOS).Name like '%Android%' Then ISNULL(T(SPSComputerClassOS).Version, 'Unknown')
                                                        When T(SPSComputerClassOS).Name like '%iOS%' Then ISNULL(T(SPSComputerClassOS).Version, 'Unknown')
                                                        When T(SPSComputerClassOS).Name like '%VMware ESXi%' Then ISNULL(T(SPSComputerClassOS).Version, 'Unknown')
                                                        When T(SPSComputerClassOS).Name like '%Ubuntu%' Then ISNULL(T(SPSComputerClassOS).Version, 'Unknown')
                                                        When T(SPSComputerClassOS).Name like '%CentOS%' Then ISNULL(T(SPSComputerClassOS).Version, 'Unknown')
                                                        When T(SPSComputerClassOS).Name like '%Oracle VM Server%' Then ISNULL(T(SPSComputerClassOS).Version, 'Unknown')
                                                        When T(SPSComputerClassOS).Name like '%openSUSE%' Then ISNULL(T(SPSComputerClassOS).Version, 'Unknown')
                                                        When T(SPSComputerClassOS).Name like '%Solaris%' Then ISNULL(T(SPSComputerClassOS).Version, 'Unknown')
                                                        When T(SPSComputerClassOS).Name like '%Oracle Linux%' Then ISNULL(T(SPSComputerClassOS).Version, 'Unknown')
                                                        When T(SPSComputerClassOS).Name like '%HP-UX%' Then ISNULL(T(SPSComputerClassOS).Version, 'Unknown')
                                                        When T(SPSComputerClassOS).Name like '%XenServer%' Then ISNULL(T(SPSComputerClassOS).Version, 'Unknown')
                                                        When T(SPSComputerClassOS).Name like 'mac%' Then(SUBSTRING(T(SPSComputerClassOS).Name, PATINDEX('% [0-9]%', T(SPSComputerClassOS).Name) + 1, PATINDEX('%(%', T(SPSComputerClassOS).Name) - PATINDEX('% [0-9]%', T(SPSComputerClassOS).Name) - 2))
                                                        When T(SPSComputerClassOS).Name like '%Red Hat Enterprise Linux%' Then ISNULL(T(SPSComputerClassOS).Version, 'Unknown')
                                                        When T(SPSComputerClassOS).Name like '%SUSE Linux Enterprise Server%' Then ISNULL(T(SPSComputerClassOS).Version, 'Unknown')
                                                        When T(SPSComputerClassOS).Name like '%Windows%XP%' Then 'XP'
                                                        When T(SPSComputerClassOS).Name like '%Windows%Vista%' Then 'Vista'
                                                        When T(SPSComputerClassOS).Name like '%Windows%7%' Then '7'
                                                        When T(SPSComputerClassOS).Name like '%Windows%8.1%' Then '8.1'
                                                        When T(SPSComputerClassOS).Name like '%Windows 8%' Then '8'
                                                        When T(SPSComputerClassOS).Name like '%Windows%10%' Then '10'
                                                        When T(SPSComputerClassOS).Name like '%Windows Server 2003 R2%' Then 'Server 2003 R2'
                                                        When T(SPSComputerClassOS).Name like '%Windows Server 2003%' Then 'Server 2003'
                                                        When T(SPSComputerClassOS).Name like '%Windows Server 2008 R2%' Then 'Server 2008 R2'
                                                        When T(SPSComputerClassOS).Name like '%Windows Server 2008%' Then 'Server 2008'
                                                        When T(SPSComputerClassOS).Name like '%Windows Server 2012 R2%' Then 'Server 2012 R2'
                                                        When T(SPSComputerClassOS).Name like '%Windows Server 2012%' Then 'Server 2012'
                                                        When T(SPSComputerClassOS).Name like '%Windows Server 2016%' Then 'Server 2016'
                                                        Else ISNULL(T(SPSComputerClassOS).Version, 'Unknown') 
                                                    End"));
            // The mobile type is tested first, so a row used in both types reports
            // 'SPSAssetTypeMobile'. A row used in neither gets an empty string, not NULL.
            columnDefinitions.Add(new ColumnPair(SPSComputerClassBaseColumnDefinitions.TypeName,
                @"CASE
                                                        WHEN [UsedInTypeSPSAssetTypeMobile] IS NOT NULL THEN 'SPSAssetTypeMobile'
                                                        WHEN [UsedInTypeSPSComputerType] IS NOT NULL THEN 'SPSComputerType'
                                                        ELSE ''
                                                  END"));
            columnDefinitions.Add(new ColumnPair(SPSComputerClassBaseColumnDefinitions.OrganizationalUnitRef,
                "T(SPSCommonClassBase).OU"));
            columnDefinitions.Add(new ColumnPair(SPSComputerClassBaseColumnDefinitions.PrincipalUserRef,
                "T(SPSAssetClassBase).AssignedUser"));
            // A device whose ManagedBy equals 'Empirum' is reported with ownership 1 whatever its
            // Liability value; any other device shows the asset's Liability.
            columnDefinitions.Add(new ColumnPair(SPSComputerClassBaseColumnDefinitions.OwnershipPickup,
                @"
                                                                CASE 
                                                                    WHEN ManagedBy = 'Empirum' THEN 1 
                                                                    ELSE T(SPSAssetClassBase).Liability 
                                                                END"));
            columnDefinitions.Add(new ColumnPair(SPSComputerClassBaseColumnDefinitions.StatusPickup,
                "T(SPSCommonClassBase).State"));
            columnDefinitions.Add(new ColumnPair(SPSComputerClassBaseColumnDefinitions.TypePickup,
                "T(SPSAssetClassBase).SKU.Type"));
            columnDefinitions.Add(new ColumnPair(SPSComputerClassBaseColumnDefinitions.ManagementTypePickup,
                "T(SPSAssetClassBase).ManagementType"));
            // Turns the numeric ManagementType into a label: 3 gives 'Classic', 10 gives 'Modern',
            // and any other value, including NULL, gives 'Unknown'.
            columnDefinitions.Add(new ColumnPair(SPSComputerClassBaseColumnDefinitions.ManagementTypeStr,
                @"
                                                                CASE T(SPSAssetClassBase).ManagementType
                                                                    WHEN 3 Then 'Classic'
                                                                    WHEN 10 Then 'Modern'
                                                                ELSE 'Unknown'
                                                                END"));
            // base is the computer row being selected and srv an article counted against it. This
            // counts distinct article names assigned to this computer through group assignments
            // with Status=1, ServiceType 2 and ManagedBy 10, limited to the group ID substituted
            // for '{0}'.
            columnDefinitions.Add(new ColumnPair(SPSComputerClassBaseColumnDefinitions
                    .UEMDevicesTotalCountInActiveTargetGroup,
                "SUBQUERY([SPSArticleClassBase] AS srv, count(DISTINCT,srv.Name), srv.GroupAssignments.Computers.ID = base.ID AND srv.GroupAssignments.Status=1 AND srv.ServiceType = 2 AND srv.ManagedBy = 10 and srv.GroupAssignments.[ID] = '{0}')"));
            // Same filter as the total above, plus the article name must equal "Manufacturer Name
            // Version", joined by single spaces, of an application installed on this same
            // computer. An application with manufacturer M, name N and version V matches only an
            // article named exactly "M N V".
            columnDefinitions.Add(new ColumnPair(SPSComputerClassBaseColumnDefinitions
                    .UEMDevicesInstalledCountInActiveTargetGroup,
                "SUBQUERY([SPSArticleClassBase] AS srv, count(DISTINCT,srv.Name), srv.GroupAssignments.Computers.ID = base.ID AND srv.GroupAssignments.Status=1 AND srv.ServiceType = 2 AND srv.ManagedBy = 10 AND srv.GroupAssignments.[ID] = '{0}' AND srv.Name IN SUBQUERY ( SPSInventoryClassApplication AS inv, inv.ReportedApplication.Manufacturer + ' ' + inv.ReportedApplication.Name + ' ' + inv.ReportedApplication.Version , inv.Installed = 1 AND inv.T(SPSComputerClassBase).[Expression-ObjectID] = base.[Expression-ObjectID]))"));
            // Same as the active-group total, but with no Status=1 condition, so it counts the
            // computer's articles in the given group whatever the assignment status.
            columnDefinitions.Add(new ColumnPair(
                SPSComputerClassBaseColumnDefinitions.UEMDevicesTotalCountInTargetGroupCalculated,
                "SUBQUERY([SPSArticleClassBase] AS srv, count(DISTINCT,srv.Name), srv.GroupAssignments.Computers.ID = base.ID AND srv.ServiceType = 2 AND srv.ManagedBy = 10 and srv.GroupAssignments.[ID] = '{0}')"));
            columnDefinitions.Add(new ColumnPair(SPSComputerClassBaseColumnDefinitions
                    .UEMDevicesInstalledCountInTargetGroupCalculated,
                "SUBQUERY([SPSArticleClassBase] AS srv, count(DISTINCT,srv.Name), srv.GroupAssignments.Computers.ID = base.ID AND srv.ServiceType = 2 AND srv.ManagedBy = 10 AND srv.GroupAssignments.[ID] = '{0}' AND srv.Name IN SUBQUERY ( SPSInventoryClassApplication AS inv, inv.ReportedApplication.Manufacturer + ' ' + inv.ReportedApplication.Name + ' ' + inv.ReportedApplication.Version , inv.Installed = 1 AND inv.T(SPSComputerClassBase).[Expression-ObjectID] = base.[Expression-ObjectID]))"));

            // Total across all active assignments of this computer; it has no '{0}' placeholder,
            // so it is not limited to one group.
            var totalInGroupColumn = "SUBQUERY([SPSArticleClassBase] AS srv, count(DISTINCT,srv.Name), srv.GroupAssignments.Computers.ID = base.ID AND srv.ServiceType = 2 AND srv.ManagedBy = 10 AND srv.GroupAssignments.Status = 1)";
            // Installed counterpart of totalInGroupColumn, using the same name-concatenation match
            // against installed applications on the computer.
            var installedInGroupColumn = "SUBQUERY([SPSArticleClassBase] AS srv, count(DISTINCT,srv.Name), srv.GroupAssignments.Computers.ID = base.ID AND srv.ServiceType = 2 AND srv.ManagedBy = 10 AND srv.GroupAssignments.Status = 1 AND srv.Name IN SUBQUERY ( SPSInventoryClassApplication AS inv, inv.ReportedApplication.Manufacturer + ' ' + inv.ReportedApplication.Name + ' ' + inv.ReportedApplication.Version , inv.Installed = 1 AND inv.T(SPSComputerClassBase).[Expression-ObjectID] = base.[Expression-ObjectID]))";
            // Embeds the total subquery twice and the installed subquery once. A total of 0 gives
            // NULL instead of a division by zero. Multiplying by 100 before dividing gives a
            // percentage; 3 installed of 4 gives 300/4 = 75.
            var progressInGroupColumn =
                $@"CASE
                                                                           WHEN {totalInGroupColumn} = 0 THEN NULL
                                                                           ELSE 100*{installedInGroupColumn}/{totalInGroupColumn}
                                                                     END";
            columnDefinitions.Add(
                new ColumnPair(SPSComputerClassBaseColumnDefinitions.UEMDevicesTotalCountInActiveGroups,
                    totalInGroupColumn));
            columnDefinitions.Add(
                new ColumnPair(SPSComputerClassBaseColumnDefinitions.UEMDevicesInstalledCountInActiveGroups,
                    installedInGroupColumn));
            columnDefinitions.Add(
                new ColumnPair(SPSComputerClassBaseColumnDefinitions.UEMDevicesProgressInActiveGroups,
                    progressInGroupColumn));
            // These three read stored values from UEMDeviceRolloutProgressGeneralClass rather than
            // computing them with subqueries like the columns above.
            columnDefinitions.Add(
                new ColumnPair(SPSComputerClassBaseColumnDefinitions.UEMDeviceRolloutProgressGeneralInstall,
                    "T(UEMDeviceRolloutProgressGeneralClass).Installed"));
            columnDefinitions.Add(
                new ColumnPair(SPSComputerClassBaseColumnDefinitions.UEMDeviceRolloutProgressGeneralTotal,
                    "T(UEMDeviceRolloutProgressGeneralClass).Total"));
            columnDefinitions.Add(
                new ColumnPair(SPSComputerClassBaseColumnDefinitions.UEMDeviceRolloutProgressGeneralProgress,
                    "T(UEMDeviceRolloutProgressGeneralClass).Progress"));


            // Every expression above is stored verbatim. Those with '{0}' rely on the caller to
            // substitute a group ID before the query runs.
            columnDefinions.Add(ServiceStoreDataDefinitions.SPSComputerClassBase, columnDefinitions);
        }

        /// <summary>
        /// Article (software object) columns. The counts mirror the computer-side ones, but count
        /// distinct computer names assigned to this article.
        /// </summary>
        private static void InitSPSArticleClassBaseColumnDefinions()
        {
            var columnDefinitions = new ColumnPairRepository();
            columnDefinitions.Add(
                new ColumnPair(SPSArticleClassBaseColumnDefinitions.ObjectID, "[Expression-ObjectID]"));
            columnDefinitions.Add(
                new ColumnPair(SPSArticleClassBaseColumnDefinitions.ID, "ID"));
            columnDefinitions.Add(
                new ColumnPair(SPSArticleClassBaseColumnDefinitions.Name, "Name"));
            // Reached through the article's ServiceForm, read as its
            // SVCServiceProvisioningClassBaseInstallSoftware part.
            columnDefinitions.Add(
                new ColumnPair(SPSArticleClassBaseColumnDefinitions.EmpirumObjectId,
                    "ServiceForm.T(SVCServiceProvisioningClassBaseInstallSoftware).EmpirumObjectId"));

            // Counts distinct computer names whose group assignments link to this article (base)
            // within the group substituted for '{0}'. Assignment status is not checked.
            columnDefinitions.Add(new ColumnPair(
                SPSArticleClassBaseColumnDefinitions.UEMObjectsTotalCountInTargetGroupCalculated,
                "SUBQUERY([SPSComputerClassBase] AS computer, count(DISTINCT, computer.Name), computer.GroupAssignments.Services.ID = base.ID AND computer.GroupAssignments.[ID] = '{0}')"));
            // A computer counts as installed when one of its installed applications, formatted as
            // "Manufacturer Name Version", equals the article name exactly.
            columnDefinitions.Add(new ColumnPair(
                SPSArticleClassBaseColumnDefinitions.UEMObjectsInstalledCountInTargetGroupCalculated,
                "SUBQUERY([SPSComputerClassBase] AS computer, count(DISTINCT, computer.Name), computer.GroupAssignments.Services.ID = base.ID AND computer.GroupAssignments.[ID] = '{0}' AND base.Name = computer.T(SPSInventoryClassApplication).ReportedApplication.Manufacturer + ' ' + computer.T(SPSInventoryClassApplication).ReportedApplication.Name + ' ' + computer.T(SPSInventoryClassApplication).ReportedApplication.Version AND computer.T(SPSInventoryClassApplication).Installed = 1)"));
            // The active-group variants apply ServiceType 2 and ManagedBy 10 to base, the article
            // itself, so an article not meeting them counts 0 computers.
            columnDefinitions.Add(new ColumnPair(SPSArticleClassBaseColumnDefinitions.UEMObjectsTotalCountInActiveGroups,
                "SUBQUERY([SPSComputerClassBase] AS computer, count(DISTINCT, computer.Name), computer.GroupAssignments.Services.ID = base.ID AND computer.GroupAssignments.Status=1 AND base.ServiceType = 2 AND base.ManagedBy = 10)"));
            columnDefinitions.Add(
                new ColumnPair(SPSArticleClassBaseColumnDefinitions.UEMObjectsInstalledCountInActiveGroups,
                    "SUBQUERY([SPSComputerClassBase] AS computer, count(DISTINCT, computer.Name), computer.GroupAssignments.Services.ID = base.ID AND computer.GroupAssignments.Status=1 AND base.ServiceType = 2 AND base.ManagedBy = 10 AND base.Name = computer.T(SPSInventoryClassApplication).ReportedApplication.Manufacturer + ' ' + computer.T(SPSInventoryClassApplication).ReportedApplication.Name + ' ' + computer.T(SPSInventoryClassApplication).ReportedApplication.Version AND computer.T(SPSInventoryClassApplication).Installed = 1)"));
            columnDefinitions.Add(
                new ColumnPair(SPSArticleClassBaseColumnDefinitions.UEMObjectRolloutProgressGeneralInstall,
                    "T(UEMObjectRolloutProgressGeneralClass).Installed"));
            columnDefinitions.Add(
                new ColumnPair(SPSArticleClassBaseColumnDefinitions.UEMObjectRolloutProgressGeneralTotal,
                    "T(UEMObjectRolloutProgressGeneralClass).Total"));
            columnDefinitions.Add(
                new ColumnPair(SPSArticleClassBaseColumnDefinitions.UEMObjectRolloutProgressGeneralProgress,
                    "T(UEMObjectRolloutProgressGeneralClass).Progress"));

            columnDefinions.Add(ServiceStoreDataDefinitions.SPSArticleClassBase, columnDefinitions);
        }

        /// <summary>
        /// Apart from ObjectID, ID and DeviceRolloutProgressId, the names here are string literals,
        /// not constants. Since GetExpression matches case-sensitively, callers must use exactly
        /// these spellings.
        /// </summary>
        private static void InitUEMGroupAssignmentClassColumnDefinions()
        {
            var columnDefinitions = new ColumnPairRepository();
            columnDefinitions.Add(
                new ColumnPair(UEMGroupAssignmentClassColumnDefinitions.ObjectID, "[Expression-ObjectID]"));
            columnDefinitions.Add(
                new ColumnPair(UEMGroupAssignmentClassColumnDefinitions.ID, "ID"));
            // Name, EmpirumId, Description and Status are read straight from the assignment row.
            // The option columns below come from the UEMGroupEmpirumActionOptions and
            // UEMGroupDistributionOptions parts.
            columnDefinitions.Add(new ColumnPair("Name", "Name"));
            columnDefinitions.Add(new ColumnPair("EmpirumId", "EmpirumId"));
            columnDefinitions.Add(new ColumnPair("Description", "Description"));
            columnDefinitions.Add(new ColumnPair("Status", "Status"));

            columnDefinitions.Add(new ColumnPair("EmpirumOptionsId",
                "T(UEMGroupEmpirumActionOptions).ID"));
            columnDefinitions.Add(new ColumnPair("Software",
                "T(UEMGroupEmpirumActionOptions).Software"));
            columnDefinitions.Add(new ColumnPair("OS",
                "T(UEMGroupEmpirumActionOptions).OS"));
            columnDefinitions.Add(new ColumnPair("PXE",
                "T(UEMGroupEmpirumActionOptions).PXE"));

            // Unlike every other expression here, this one already carries its own AS alias, so
            // callers get the alias as part of the text.
            columnDefinitions.Add(new ColumnPair("DistributionOptionsId",
                "T(UEMGroupDistributionOptions).ID AS DistributionOptionsId"));
            columnDefinitions.Add(new ColumnPair("Commands",
                "T(UEMGroupDistributionOptions).Commands"));
            columnDefinitions.Add(
                new ColumnPair("RolloutStart",
                    "T(UEMGroupDistributionOptions).RolloutStart"));
            columnDefinitions.Add(
                new ColumnPair("RolloutStartmode",
                    "T(UEMGroupDistributionOptions).RolloutStartmode"));
            columnDefinitions.Add(
                new ColumnPair("RolloutEnd",
                    "T(UEMGroupDistributionOptions).RolloutEnd"));
            columnDefinitions.Add(
                new ColumnPair("RolloutEndmode",
                    "T(UEMGroupDistributionOptions).RolloutEndmode"));
            columnDefinitions.Add(
                new ColumnPair("UserCanPostpone",
                    "T(UEMGroupDistributionOptions).UserCanPostpone"));
            columnDefinitions.Add(
                new ColumnPair("RevokeCount",
                    "T(UEMGroupDistributionOptions).RevokeCount"));
            columnDefinitions.Add(
                new ColumnPair("RevokeDate",
                    "T(UEMGroupDistributionOptions).RevokeDate"));

            // Reads the ID of the linked UEMDeviceInfoInAssignmentGroup row, so a group row can be
            // joined to its per-device progress definition.
            columnDefinitions.Add(
                new ColumnPair(UEMGroupAssignmentClassColumnDefinitions.DeviceRolloutProgressId,
                    "UEMDeviceInfoInAssignmentGroup.ID"));

            columnDefinions.Add(ServiceStoreDataDefinitions.UEMGroupAssignmentClass, columnDefinitions);
        }

        /// <summary>
        /// Returns pairs in registration order, not in the order of columnNames. Requested names
        /// with no pair are dropped silently, and a name listed twice still yields its pair once.
        /// </summary>
        public static IEnumerable<ColumnPair> GetColumnDefinions(ServiceStoreDataDefinitions dataDefinion, IEnumerable<string> columnNames)
        {
            // Throws KeyNotFoundException for a definition with no Init method, before any
            // filtering happens.
            var columnDefinition = columnDefinions[dataDefinion];
            // Where is lazy: the requested names are trimmed and lowercased again for every pair,
            // each time the result is enumerated. A null columnNames throws only at enumeration.
            // For example, {" name ", "DOMAIN"} on SPSComputerClassBase yields Name, then Domain.
            var selectedColumnDefinions = columnDefinition.Where(x =>
                    columnNames.Select(columnName => columnName.Trim().ToLower()).Contains(x.Name.Trim().ToLower()));
            return selectedColumnDefinions;
        }
    }
}
