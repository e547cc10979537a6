/*
 * Writes the public properties of an object into an existing DataRow by matching property names to
 * column names, ignoring case. AutoMapper calls Convert, which takes the destination row from the
 * context and passes it with the source object to the private ToDataRow, so a target row must be
 * supplied. A property whose type is a [DataContract] class is written recursively into the
 * columns prefixed with the property name. The row is changed in place and returned.
 */
using System;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;

using AutoMapper;

namespace Valnonex.Common.DomainModel.Adapter
{
    /// <summary>
    /// Automapper type converter to support mapping from objects to database table.
    /// </summary>
    /// <typeparam name="T">source type</typeparam>
    public class ToDataRowTypeConverter<T> : ITypeConverter<T, DataRow> where T : class
    {
        /// <summary>
        /// Mapping from generic type to database table.
        /// </summary>
        /// <param name="context">AutoMapper convertion informations</param>
        /// <returns>new database table row object.</returns>
        public DataRow Convert(ResolutionContext context)
        {
            return ToDataRow(context);
        }

        /// <summary>
        /// Mapping static function for generic type object to DataRow.
        /// </summary>
        /// <param name="context">AutoMapper convertion informations</param>
        /// <returns>new database table row object.</returns>
        public static DataRow ToDataRow(ResolutionContext context)
        {
            Type sourceType = context.SourceType;
            DataRow destinationValue = context.DestinationValue as DataRow;
            object sourceObject = context.SourceValue;
            // context.DestinationValue must be a DataRow; with no row, the call fails at
            // dataRow.Table.
            return ToDataRow(sourceType, destinationValue, sourceObject);
        }

        /// <summary>
        /// Mapping from object to a database table row. If the map is not 
        /// possible it returns null.
        /// </summary>
        /// <param name="type">source object type</param>
        /// <param name="dataRow">data base table row</param>
        /// <param name="source">instance of the target type, if null it ios instanziated</param>
        /// <param name="prefix">Column name prefix. It is necessary for embedded dataContract mapping</param>
        /// <returns>new database table row object</returns>
        private static DataRow ToDataRow(Type type, DataRow dataRow, object source, String prefix = null)
        {
            // A null source object cannot be read and raises InvalidOperationException.
            if (source == null)
            {
                throw new InvalidOperationException();
            }

            try
            {
                foreach (PropertyInfo propInfo in type.GetProperties())
                {
                    // Every column is tried for each property; a break after a write or after a
                    // nested recursion moves on to the next property.
                    foreach (DataColumn dataCol in dataRow.Table.Columns)
                    {
                        string dataColumnName = dataCol.ColumnName;
                        // With a prefix, only columns longer than the prefix that start with it
                        // are considered.
                        if (string.IsNullOrEmpty(prefix) || dataColumnName.Length > prefix.Length && dataColumnName.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                        {
                            // As in the from-row converter, the column starts with the prefix and
                            // the property name.
                            if (dataColumnName.StartsWith(prefix + propInfo.Name, StringComparison.OrdinalIgnoreCase))
                            {
                                if (propInfo.PropertyType.IsClass && propInfo.PropertyType.GetCustomAttributes(typeof(DataContractAttribute), false).Length > 0)
                                {
                                    object embeddedEntity = propInfo.GetValue(source, null);
                                    if (embeddedEntity != null) // It is not possible to map null to data row
                                    {
                                        ToDataRow(propInfo.PropertyType, dataRow, embeddedEntity, prefix + propInfo.Name);
                                    }
                                    // The break happens even when the nested value is null, so no
                                    // columns are written for it.
                                    break;
                                }
                            }

                            // With prefix Address, column AddressStreet and property Street, the
                            // compared name starts after the prefix, at index 7, and is Street.
                            string columnName = string.IsNullOrEmpty(prefix) ? dataColumnName : dataColumnName.Substring(prefix.Length);
                            if (string.Compare(propInfo.Name, columnName, StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                object propertyValue = propInfo.GetValue(source, null);
                                // Null property values are not written, so the cell is left
                                // unchanged and the scan goes on with the next column.
                                if (propertyValue != null)
                                {
                                    if (propertyValue.GetType().IsEnum)
                                    {
                                        // Enum values are stored by unboxing them as int, which
                                        // requires an int-based enum.
                                        dataRow[dataColumnName] = (int)propertyValue;
                                    }
                                    else
                                    {
                                        // The value is converted to the column's DataType; for
                                        // example, an int property written to a Decimal column is
                                        // stored as a decimal.
                                        dataRow[dataColumnName] = System.Convert.ChangeType(propertyValue, dataRow.Table.Columns[dataColumnName].DataType);
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
                return dataRow;
            }
            catch (MissingMethodException)
            {
                // A MissingMethodException inside the loop makes the result null instead of the
                // row.
                return null;
            }
        }
    }
}
