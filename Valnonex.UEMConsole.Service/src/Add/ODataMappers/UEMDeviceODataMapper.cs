namespace Valnonex.UEMConsole.Service.Add.ODataMappers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;

    using Valnonex.Persistence.Contracts;
    using Valnonex.Services.WebApi.Common.OData;
    using Valnonex.UEMConsole.Service.Models;

    using Microsoft.OData.Core;
    using Microsoft.OData.Core.UriParser;

    /// <summary>
    /// Der <see cref="UEMDeviceODataMapper"/> ist verantwortlich für die OData-Filter/Order Abfragen der <see cref="UEMDevice"/> Models, zur Datenbank.
    /// </summary>
    public class UEMDeviceODataMapper : ODataQueryOptionsMapper<UEMDevice>
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="UEMDeviceODataMapper"/> Klasse.
        /// </summary>
        /// <param name="odataOptions">Die OData-Filter/Order Optionen</param>
        public UEMDeviceODataMapper(System.Web.OData.Query.ODataQueryOptions<UEMDevice> odataOptions)
            : base(null, odataOptions, new ODataQueryOptionsUEMDevices())
        {
        }

        /// <summary>
        /// Intialisiert die Filter Sql Query.
        /// </summary>
        protected override void InitWhereClause()
        {
            base.InitWhereClause();
        }

        /// <summary>
        /// Intialisiert die OrderBy Sql Query.
        /// </summary>
        protected override void InitOrderBy()
        {
            if (this.MappingOptions != null)
            {

                // Get all distinct properties from Database Property Mappings and Database Relation Property Mapping who have In Use for OrderBy and have a DbNameOrderBy.
                var useInOrderByDatabaseMappings = (this.MappingOptions.DatabaseMappingProperties ?? new ODataQueryDatabaseMappingProperty[0])
                    .Concat(this.MappingOptions.DatabaseMappingRelationProperties ?? new ODataQueryDatabaseMappingProperty[0])
                    .Where(p => !string.IsNullOrWhiteSpace(p.DbNameOrderBy))
                    .ToList();

                List<string> orderByStatements = new List<string>();

                try
                {
                    // Validate the odata query options, to void returning wrong results.
                    var settings = new System.Web.OData.Query.ODataValidationSettings();
                    this.OdataOptions.Validate(settings);

                    if (this.OdataOptions?.OrderBy?.OrderByNodes != null)
                    {
                        // Iterate all valid odata order by properties.
                        foreach (System.Web.OData.Query.OrderByNode orderByNode in this.OdataOptions.OrderBy.OrderByNodes)
                        {
                            System.Web.OData.Query.OrderByPropertyNode propertyNode = orderByNode as System.Web.OData.Query.OrderByPropertyNode;

                            if (propertyNode != null)
                            {
                                string complexPropertyName = Regex.Replace(
                                    Regex.Replace(this.OdataOptions?.OrderBy?.RawValue, "asc", "", RegexOptions.IgnoreCase),
                                    "desc",
                                    "",
                                    RegexOptions.IgnoreCase).Trim();

                                var matchedProperty = !string.IsNullOrEmpty(complexPropertyName) && complexPropertyName.Contains("/")
                                                          ? useInOrderByDatabaseMappings.FirstOrDefault(p => p.Name == complexPropertyName.Replace("/", "."))
                                                          : useInOrderByDatabaseMappings.FirstOrDefault(p => p.Name == propertyNode.Property.Name);

                                if (matchedProperty != null && matchedProperty.UseInOrderBy)
                                {
                                    // Translate the odata order by statement to a database order by statement.                                    
                                    string ctlOrderName = matchedProperty.DbNameOrderBy;
                                    string direction = orderByNode.Direction == OrderByDirection.Ascending ? "ASC" : "DESC";
                                    string orderByStatement = string.Format("{0} {1}", ctlOrderName, direction);
                                    orderByStatements.Add(orderByStatement);
                                }

                            }

                        }
                    }

                }
                catch (ODataException)
                {
                    // Do nothing if the is no valid odata query option as order by
                }
                

                this.OrderBy = string.Join(",", orderByStatements.ToArray());
            }

        }
    }
}
