/*
 * Converts objects between types through AutoMapper's static Mapper and creates any missing map
 * the first time a pair of types is used. Each Adapt overload first calls EnsureMapExists for its
 * source and target types and then hands the work to Mapper, so maps are built lazily and shared
 * by the whole process. When DataRow is one side of the pair, the map uses a custom converter
 * (FromDataRowTypeConverter or ToDataRowTypeConverter) instead of a convention map. When
 * AllowDynamicMapping is false, a missing map raises InvalidOperationException instead of being
 * created.
 */
using System;
using System.Data;
using System.Reflection;

using AutoMapper;
using AutoMapper.Mappers;

namespace Valnonex.Common.DomainModel.Adapter
{
    /// <summary>
    /// Implementation of <see cref="ITypeAdapter"/> with usage of Automapper library.
    /// </summary>
    public class AutomapperTypeAdapter : ITypeAdapter
    {
        /// <summary>
        /// Dynamic mapping is on by default; set AllowDynamicMapping to false to require every map
        /// to be registered beforehand.
        /// </summary>
        public AutomapperTypeAdapter()
        {
            this.AllowDynamicMapping = true;
        }
        /// <summary>
        /// Lock objekt for CreateMap. It is necessary, because of dynamic-<see cref="CreateDynamicFromDataRowMap{TTarget}"/>creation of map objektes.
        /// </summary>
        private static readonly object AutoMapperLock = new object();
        /// <summary>
        /// Creates a new object of type TTarget out of or with the informations of the source object. 
        /// If a map between the two types doesn't exists it try's to create it dynamically.
        /// No inheritance between live and data doman-objects will be considered. 
        /// </summary>
        /// <typeparam name="TTarget">target type</typeparam>
        /// <param name="source">instance of source type</param>
        /// <returns>instance of target type</returns>
        public TTarget Adapt<TTarget>(object source) where TTarget : class
        {
            // (dynamic) map by automapper, a map must be exists
            typeof(AutomapperTypeAdapter).GetMethod("EnsureMapExists", BindingFlags.NonPublic | BindingFlags.Instance)?.MakeGenericMethod(source.GetType(), typeof(TTarget)).Invoke(this, new Object[] { });
            // The reflective call above built the map for the source's runtime type, because the
            // generic EnsureMapExists cannot be named with a type known only at run time. A null
            // source has already failed there at source.GetType().
            return AutoMapper.Mapper.Map<TTarget>(source);
        }

        /// <summary>
        /// Converts an object of type TSource to an object of type TTarget. 
        /// If a map between the two types doesn't exists it try's to creates it dynamically.
        /// No inheritance between live and data-domain-objects will be considered. 
        /// </summary>
        /// <typeparam name="TSource">source type</typeparam>
        /// <typeparam name="TTarget">target type</typeparam>
        /// <param name="source">instance of source type</param>
        /// <returns>instance of target type</returns>
        public TTarget Adapt<TSource, TTarget>(TSource source)
            where TSource : class
            where TTarget : class
        {
            // (dynamic) map by automapper, a map must be exists
            this.EnsureMapExists<TSource, TTarget>();
            // Mapper.Map creates a new TTarget from source, using the TSource-to-TTarget map
            // ensured just before.
            return AutoMapper.Mapper.Map<TSource, TTarget>(source);
        }

        /// <summary>
        /// Changes the informations of an object of type TSource in an target object, what must be inheritates from TTarget-Type.
        /// If a map between the two types doesn't exists it try's to creates it dynamically.
        /// No inheritance between live and data-domain-objects will be considered. 
        /// </summary>
        /// <typeparam name="TTarget">target type</typeparam>
        /// <param name="source">instance of source type</param>
        /// <param name="target">the object, witch shold changed</param>
        /// <returns></returns>
        public TTarget Adapt<TTarget>(object source, TTarget target) where TTarget : class
        {
            // As in Adapt<TTarget>(object), the map is ensured by reflection for the source's
            // runtime type, so a plain object source maps too; a null source fails at GetType().
            typeof(AutomapperTypeAdapter).GetMethod("EnsureMapExists", BindingFlags.NonPublic | BindingFlags.Instance)?.MakeGenericMethod(source.GetType(), typeof(TTarget)).Invoke(this, new Object[] { });
            return (TTarget)AutoMapper.Mapper.Map(source, target, source.GetType(), typeof(TTarget));
        }

        /// <summary>
        /// Changes the informations of an object of type TSource in an target object, what must be inheritates from TTarget-Type.
        /// If a map between the two types doesn't exists it try's to creates it dynamically.
        /// No inheritance between live and data-domain-objects will be considered. 
        /// </summary>
        /// <typeparam name="TSource">source type</typeparam>
        /// <typeparam name="TTarget">target type</typeparam>
        /// <param name="source">instance of source type</param>
        /// <param name="target">the object, witch shold changed</param>
        /// <returns></returns>
        public TTarget Adapt<TSource, TTarget>(TSource source, TTarget target)
            where TSource : class
            where TTarget : class
        {
            // (dynamic) map by automapper, a map must be exists
            this.EnsureMapExists<TSource, TTarget>();
            // This Map overload writes into the existing target and returns it, so the caller's
            // instance is changed in place; for a DataRow target this is the row that
            // ToDataRowTypeConverter fills.
            return AutoMapper.Mapper.Map<TSource, TTarget>(source, target);
        }

        /// <summary>
        /// Creates a map between an database-object and an type.
        /// </summary>
        /// <typeparam name="TTarget">target type</typeparam>
        private void CreateDynamicFromDataRowMap<TTarget>() where TTarget : class
        {
            // ConvertUsing replaces member-by-member mapping, so the whole conversion is delegated
            // to the converter, which matches columns to properties by name.
            AutoMapper.Mapper.CreateMap<DataRow, TTarget>().ConvertUsing(new FromDataRowTypeConverter<TTarget>());
        }

        /// <summary>
        /// Creates a map between an type and an database-object.
        /// </summary>
        /// <typeparam name="TSource">source type</typeparam>
        private void CreateDynamicToDataRowMap<TSource>() where TSource : class
        {
            // The converter writes into an existing row, so this map works only when a destination
            // DataRow is passed, as with Adapt(source, target).
            AutoMapper.Mapper.CreateMap<TSource, DataRow>().ConvertUsing(new ToDataRowTypeConverter<TSource>());
        }

        /// <summary>
        /// Creates a dynamic map of two types.
        /// </summary>
        /// <typeparam name="TSource">source type</typeparam>
        /// <typeparam name="TTarget">target type</typeparam>
        private void CreateDynamicMap<TSource, TTarget>()
        {
            // A plain convention map: AutoMapper pairs members by name, and no inheritance between
            // the two types is configured.
            AutoMapper.Mapper.CreateMap<TSource, TTarget>();
        }

        /// <summary>
        /// Guarantee that a map between the two types exists. If not creates the map.
        /// If dynamic map is not allowed it trows an InvalidOperationException.
        /// </summary>
        /// <typeparam name="TSource">source type</typeparam>
        /// <typeparam name="TTarget">target type</typeparam>
        private void EnsureMapExists<TSource, TTarget>()
            where TSource : class
            where TTarget : class
        {
            // Fast path without locking: once a map exists, later calls leave here without
            // touching the lock.
            if (AutoMapper.Mapper.FindTypeMapFor<TSource, TTarget>() == null)
            {
                if (!this.AllowDynamicMapping)
                {
                    // Thrown only when no map exists and dynamic creation is disabled; the message
                    // names both full type names.
                    throw new InvalidOperationException(string.Format("Map for '{0} to {1}' doesn't exists please create Map or allow dynamic mapping!", typeof(TSource).FullName, typeof(TTarget).FullName));
                }
                else
                {
                    // The lock is static because Mapper's configuration is global to the process,
                    // and two adapters or threads must not create the same map at the same time.
                    lock (AutoMapperLock)
                    {
                        // Checked again inside the lock because another thread may have created
                        // the map between the first check and taking the lock.
                        if (AutoMapper.Mapper.FindTypeMapFor<TSource, TTarget>() == null)
                        {
                            // DataRow as source is tested first, so a DataRow-to-DataRow pair gets
                            // the from-row converter.
                            if (typeof(TSource) == typeof(DataRow))
                            {
                                this.CreateDynamicFromDataRowMap<TTarget>();
                            }
                            else if (typeof(TTarget) == typeof(DataRow))
                            {
                                this.CreateDynamicToDataRowMap<TSource>();
                            }
                            else
                            {
                                this.CreateDynamicMap<TSource, TTarget>();
                            }
                        }
                    }
                }
            }
        }
        #region Properties

        /// <summary>
        /// Consulted only when a map is missing; a map that already exists is used whatever this
        /// flag says.
        /// </summary>
        public bool AllowDynamicMapping { get; set; }

        #endregion
    }
}
