/*
 * Builds or fills an object from a DataRow by matching column names to public property names,
 * ignoring case. AutoMapper calls Convert, which passes the context's destination type, source row
 * and any existing destination object to the private FromDataRow. A property whose type is a class
 * marked [DataContract] is filled recursively from the columns that carry the property name as a
 * prefix. DBNull cells are skipped, so the matching properties keep their current values.
 */
using System;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;

using AutoMapper;

namespace Valnonex.Common.DomainModel.Adapter
{
    /// <summary>
    /// Automapper type converter to support mapping from database table to objects.
    /// </summary>
    /// <typeparam name="T">source type</typeparam>
    public class FromDataRowTypeConverter<T> : ITypeConverter<DataRow, T> where T : class
    {
        /// <summary>
        /// Mapping from database table to generic type.
        /// </summary>
        /// <param name="context">AutoMapper convertion informations</param>
        /// <returns>new generic type object.</returns>
        public T Convert(ResolutionContext context)
        {
            return FromDataRow(context);
        }

        /// <summary>
        /// Mapping static function for DataRow to generic object.
        /// </summary>
        /// <param name="context">AutoMapper convertion informations</param>
        /// <returns>new generic type object.</returns>
        public static T FromDataRow(ResolutionContext context)
        {
            Type destinationType = context.DestinationType;
            DataRow sourceObject = context.SourceValue as DataRow;
            object destinationValue = context.DestinationValue;
            // The as-cast yields null when the conversion returned null, for example after a
            // MissingMethodException.
            return FromDataRow(destinationType, sourceObject, destinationValue) as T;
        }

        /// <summary>
        /// Mapping from a database table row to an object. If the map is not 
        /// possible it returns null.
        /// </summary>
        /// <param name="type">source object type</param>
        /// <param name="dataRow">data base table row</param>
        /// <param name="returnObject">instance of the target type, if null it ios instanziated</param>
        /// <param name="prefix">Column name prefix. It is necessary for embedded dataContract mapping</param>
        /// <returns>new object of generic type</returns>
        private static object FromDataRow(Type type, DataRow dataRow, object returnObject, String prefix = null)
        {
            // When there is no existing destination, a new instance is created, which needs a
            // public parameterless constructor.
            if (returnObject == null)
            {
                returnObject = Activator.CreateInstance(type);
            }

            try
            {
                bool isPrefixEmpty = string.IsNullOrEmpty(prefix);
                // For each property the columns are scanned in table order and the first matching
                // column wins; each break moves on to the next property.
                foreach (PropertyInfo propInfo in type.GetProperties())
                {
                    foreach (DataColumn dataCol in dataRow.Table.Columns)
                    {
                        string dataColumnName = dataCol.ColumnName;
                        // DBNull cells never match. With a prefix, only columns that start with it
                        // (case-sensitive) are considered; without a prefix, the null prefix is
                        // never passed to StartsWith.
                        if (dataRow[dataColumnName] != DBNull.Value && (isPrefixEmpty || dataColumnName.StartsWith(prefix)))
                        {
                            if (dataColumnName.StartsWith(prefix + propInfo.Name, StringComparison.OrdinalIgnoreCase))
                            {
                                // A [DataContract] class property is filled by recursion with the
                                // prefix extended by the property name; for a property Address and
                                // a column AddressStreet, the nested type sees the prefix Address.
                                if (propInfo.PropertyType.IsClass && propInfo.PropertyType.GetCustomAttributes(typeof(DataContractAttribute), false).Length > 0)
                                {
                                    propInfo.SetValue(returnObject, FromDataRow(propInfo.PropertyType, dataRow, null, prefix + propInfo.Name), null);
                                    break;
                                }
                            }

                            // For prefix Address, column AddressStreet and property Street,
                            // Substring starts after the prefix, at 7, and yields Street, which is
                            // then compared ignoring case.
                            string columnName = isPrefixEmpty ? dataColumnName : dataColumnName.Substring(prefix.Length);
                            if (string.Compare(propInfo.Name, columnName, StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                if (propInfo.PropertyType.IsEnum)
                                {
                                    // Enum properties are set by unboxing the cell as int, so the
                                    // column must hold Int32 values.
                                    propInfo.SetValue(returnObject, (int)dataRow[dataColumnName]);
                                }
                                else
                                {
                                    // Convert.ChangeType cannot target Nullable<T>, so a nullable
                                    // property gets the cell converted to its underlying type; for
                                    // example, an int? property receives an Int32.
                                    Type convType = propInfo.PropertyType.IsGenericType && propInfo.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>) ? Nullable.GetUnderlyingType(propInfo.PropertyType) : propInfo.PropertyType;
                                    propInfo.SetValue(returnObject, System.Convert.ChangeType(dataRow[dataColumnName], convType), null);
                                }

                                break;
                            }
                        }
                    }
                }
                return returnObject;
            }
            catch (MissingMethodException)
            {
                // A MissingMethodException inside the loop, such as one from creating a nested
                // type that has no parameterless constructor, turns the whole result into null.
                return null;
            }
        }
    }
}
