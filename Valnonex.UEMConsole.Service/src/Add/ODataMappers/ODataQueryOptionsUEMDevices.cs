/*
 * Pairs each OData property name exposed for UEM devices with database column names, giving each
 * one an order-by column and a where-clause expression. Its three properties name the data
 * definition, list the relation mappings (none here) and list the plain property mappings. Each
 * plain mapping holds an order-by column, a where-clause expression built by
 * ColumnDefinitionsService.GetExpression from ServiceStoreDataDefinitions.Instance, and a column
 * type. Every property is expression-bodied, so each read builds new arrays and repeats each
 * GetExpression call.
 */
using Valnonex.Services.Description.Contracts;
using Valnonex.Services.WebApi.Common.OData;
using Valnonex.UEMConsole.Common.Const;
using Valnonex.UEMConsole.Common.Models.Enums.ServiceStore;
using Valnonex.UEMConsole.Common.Services.ServiceStore;
using SPSComputerClassBase = Valnonex.UEMConsole.Service.Models.UEMDevice;

namespace Valnonex.UEMConsole.Service.Add.ODataMappers
{
	/// <summary>
	/// The class has no fields, so an instance holds no state and every value comes from the
	/// property getters below.
	/// </summary>
	public class ODataQueryOptionsUEMDevices : IODataQueryOptionsObjectMapping
	{
		/// <summary>
		/// This is a fixed literal, not a nameof expression, so it does not follow a rename of the
		/// UEMDevice model that the SPSComputerClassBase alias points to.
		/// </summary>
		public string DataDefinitionName => "SpsComputerClassBase";

		/// <summary>
		/// A new empty array is created on each access, so callers get zero relation mappings
		/// rather than null.
		/// </summary>
		public ODataQueryDatabaseMappingProperty[] DatabaseMappingRelationProperties => new ODataQueryDatabaseMappingProperty[]
		{};

		/// <summary>
		/// The array is created as UEMODataQueryDatabaseMappingProperty[] but returned as the base
		/// array type, which C# array covariance allows; storing a plain
		/// ODataQueryDatabaseMappingProperty into it would throw ArrayTypeMismatchException. All
		/// sixteen entries set UseInOrderBy to true. LastSeen is a Date; PrincipalUser,
		/// ManagementType, Ownership, Status and Type are Pickup; the rest are Text. ManagementType
		/// appears twice: the plain name reads the pickup column, and ManagementTypeString reads
		/// the string column as Text. The last entry sets no DbNameWhereClause, so that property
		/// keeps its default.
		/// </summary>
		public ODataQueryDatabaseMappingProperty[] DatabaseMappingProperties => new UEMODataQueryDatabaseMappingProperty[]
		{
			new UEMODataQueryDatabaseMappingProperty
			{
				// Names built with nameof on the aliased model change when a model property is
				// renamed. "Type" and "RolloutProgressValues.ProgressStr" are literals, and the
				// "String" suffixes are added by hand, so those names do not follow renames. Here,
				// and in every entry that sets both, the order-by column and the where-clause
				// expression use the same column constant.
				Name = nameof(SPSComputerClassBase.Name),
				DbNameOrderBy = SPSComputerClassBaseColumnDefinitions.Name,
				DbNameWhereClause = ColumnDefinitionsService.GetExpression(ServiceStoreDataDefinitions.Instance, SPSComputerClassBaseColumnDefinitions.Name),
				UseInOrderBy = true,
				ColumnType = ColumnType.Text
			},
			new UEMODataQueryDatabaseMappingProperty
			{
				Name = nameof(SPSComputerClassBase.SerialNumber),
				DbNameOrderBy = SPSComputerClassBaseColumnDefinitions.SerialNumber,
				DbNameWhereClause = ColumnDefinitionsService.GetExpression(ServiceStoreDataDefinitions.Instance, SPSComputerClassBaseColumnDefinitions.SerialNumber),
				UseInOrderBy = true,
				ColumnType = ColumnType.Text
			},
			new UEMODataQueryDatabaseMappingProperty
			{
				Name = nameof(SPSComputerClassBase.OSPlatform),
				DbNameOrderBy = SPSComputerClassBaseColumnDefinitions.OSPlatform,
				DbNameWhereClause = ColumnDefinitionsService.GetExpression(ServiceStoreDataDefinitions.Instance, SPSComputerClassBaseColumnDefinitions.OSPlatform),
				UseInOrderBy = true,
				ColumnType = ColumnType.Text
			},
			new UEMODataQueryDatabaseMappingProperty
			{
				Name = nameof(SPSComputerClassBase.OSVersion),
				DbNameOrderBy = SPSComputerClassBaseColumnDefinitions.OSVersion,
				DbNameWhereClause = ColumnDefinitionsService.GetExpression(ServiceStoreDataDefinitions.Instance, SPSComputerClassBaseColumnDefinitions.OSVersion),
				UseInOrderBy = true,
				ColumnType = ColumnType.Text
			},
			new UEMODataQueryDatabaseMappingProperty
			{
				Name = nameof(SPSComputerClassBase.Model),
				DbNameOrderBy = SPSComputerClassBaseColumnDefinitions.Model,
				DbNameWhereClause = ColumnDefinitionsService.GetExpression(ServiceStoreDataDefinitions.Instance, SPSComputerClassBaseColumnDefinitions.Model),
				UseInOrderBy = true,
				ColumnType = ColumnType.Text
			},
			new UEMODataQueryDatabaseMappingProperty
			{
				Name = $"{nameof(SPSComputerClassBase.PrincipalUser)}",
				DbNameOrderBy = SPSComputerClassBaseColumnDefinitions.PrincipalUserRef,
				DbNameWhereClause = ColumnDefinitionsService.GetExpression(ServiceStoreDataDefinitions.Instance, SPSComputerClassBaseColumnDefinitions.PrincipalUserRef),
				UseInOrderBy = true,
				ColumnType = ColumnType.Pickup
			},
			new UEMODataQueryDatabaseMappingProperty
			{
				Name = nameof(SPSComputerClassBase.Location),
				DbNameOrderBy = SPSComputerClassBaseColumnDefinitions.Location,
				DbNameWhereClause = ColumnDefinitionsService.GetExpression(ServiceStoreDataDefinitions.Instance, SPSComputerClassBaseColumnDefinitions.Location),
				UseInOrderBy = true,
				ColumnType = ColumnType.Text
			},
			new UEMODataQueryDatabaseMappingProperty
			{
				Name = nameof(SPSComputerClassBase.LastSeen),
				DbNameOrderBy = SPSComputerClassBaseColumnDefinitions.LastSeen,
				DbNameWhereClause = ColumnDefinitionsService.GetExpression(ServiceStoreDataDefinitions.Instance, SPSComputerClassBaseColumnDefinitions.LastSeen),
				UseInOrderBy = true,
				ColumnType = ColumnType.Date
			},
			new UEMODataQueryDatabaseMappingProperty
			{
				Name = nameof(SPSComputerClassBase.InventoryNumber),
				DbNameOrderBy = SPSComputerClassBaseColumnDefinitions.InventoryNumber,
				DbNameWhereClause = ColumnDefinitionsService.GetExpression(ServiceStoreDataDefinitions.Instance, SPSComputerClassBaseColumnDefinitions.InventoryNumber),
				UseInOrderBy = true,
				ColumnType = ColumnType.Text
			},
			new UEMODataQueryDatabaseMappingProperty
			{
				Name = $"{nameof(SPSComputerClassBase.OrganizationalUnit)}String",
				DbNameOrderBy = SPSComputerClassBaseColumnDefinitions.OrganizationalUnitRef,
				DbNameWhereClause = ColumnDefinitionsService.GetExpression(ServiceStoreDataDefinitions.Instance, SPSComputerClassBaseColumnDefinitions.OrganizationalUnitRef),
				UseInOrderBy = true,
				ColumnType = ColumnType.Text
			},
			new UEMODataQueryDatabaseMappingProperty
			{
				Name = $"{nameof(SPSComputerClassBase.ManagementType)}",
				DbNameOrderBy = SPSComputerClassBaseColumnDefinitions.ManagementTypePickup,
				DbNameWhereClause = ColumnDefinitionsService.GetExpression(ServiceStoreDataDefinitions.Instance, SPSComputerClassBaseColumnDefinitions.ManagementTypePickup),
				UseInOrderBy = true,
				ColumnType = ColumnType.Pickup
			},
			new UEMODataQueryDatabaseMappingProperty
			{
				Name = $"{nameof(SPSComputerClassBase.ManagementType)}String",
				DbNameOrderBy = SPSComputerClassBaseColumnDefinitions.ManagementTypeStr,
				DbNameWhereClause = ColumnDefinitionsService.GetExpression(ServiceStoreDataDefinitions.Instance, SPSComputerClassBaseColumnDefinitions.ManagementTypeStr),
				UseInOrderBy = true,
				ColumnType = ColumnType.Text
			},
			new UEMODataQueryDatabaseMappingProperty
			{
				Name = $"{nameof(SPSComputerClassBase.Ownership)}",
				DbNameOrderBy = SPSComputerClassBaseColumnDefinitions.OwnershipPickup,
				DbNameWhereClause = ColumnDefinitionsService.GetExpression(ServiceStoreDataDefinitions.Instance, SPSComputerClassBaseColumnDefinitions.OwnershipPickup),
				UseInOrderBy = true,
				ColumnType = ColumnType.Pickup
			},
			new UEMODataQueryDatabaseMappingProperty
			{
				Name = $"{nameof(SPSComputerClassBase.Status)}",
				DbNameOrderBy = SPSComputerClassBaseColumnDefinitions.StatusPickup,
				DbNameWhereClause = ColumnDefinitionsService.GetExpression(ServiceStoreDataDefinitions.Instance, SPSComputerClassBaseColumnDefinitions.StatusPickup),
				UseInOrderBy = true,
				ColumnType = ColumnType.Pickup
			},
			new UEMODataQueryDatabaseMappingProperty
			{
				Name = $"Type",
				DbNameOrderBy = SPSComputerClassBaseColumnDefinitions.TypePickup,
				DbNameWhereClause = ColumnDefinitionsService.GetExpression(ServiceStoreDataDefinitions.Instance, SPSComputerClassBaseColumnDefinitions.TypePickup),
				UseInOrderBy = true,
				ColumnType = ColumnType.Pickup
			},
			new UEMODataQueryDatabaseMappingProperty
			{
				Name = $"RolloutProgressValues.ProgressStr",
				DbNameOrderBy = SPSComputerClassBaseColumnDefinitions.UEMDevicesProgressInActiveGroups,
				UseInOrderBy = true,
				ColumnType = ColumnType.Text
			}
		};
	}
}
