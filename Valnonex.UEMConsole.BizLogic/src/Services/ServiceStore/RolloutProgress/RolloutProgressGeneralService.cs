/*
 * Base for the services that keep one stored progress row per device or per service across all
 * active groups. A full Calculate clears the class and stores a row for every object that Union
 * finds in some active group. The partial Calculate deletes the given objects' rows first and
 * stores only those still in an active group, so an object that left every group ends without a
 * row. Subclasses supply the calculation, the id of a result and a fresh result; Read also uses
 * the fresh result to rebuild results from stored rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using update4u.SPS.DataLayer;
using Valnonex.UEMConsole.Domain.Models.RolloutProgress;

namespace Valnonex.UEMConsole.BizLogic.Services.ServiceStore.RolloutProgress
{
    /// <summary>
    /// Progress of each device, or each service, over all active assignment groups that it is in, one row per object.
    /// </summary>
    public abstract class RolloutProgressGeneralService<T> where T : UEMBaseRolloutProgressValuesDomain
    {
        /// <summary>
        /// Name of the class the progress is stored in and read from; ClassId resolves it on each
        /// use.
        /// </summary>
        readonly string _className;
        /// <summary>
        /// Name of the object type passed to ObjectBroker.CreateObject for each stored row.
        /// </summary>
        readonly string _typeName;

        protected RolloutProgressGeneralService(string className, string typeName)
        {
            _className = className;
            _typeName = typeName;
        }

        Guid ClassId => SPSDataEngineSchemaReader.ClassGetIDFromName(_className);

        /// <summary>The progress of each object (all objects when <paramref name="objIds"/> is null).</summary>
        internal abstract IEnumerable<T> CalculateObjects(RolloutAssignments assignments, ICollection<Guid> objIds);

        /// <summary>
        /// The object id the stored row is written under.
        /// </summary>
        protected abstract Guid ObjectId(T progress);

        /// <summary>
        /// A result with only the object id set; Read fills in the stored values.
        /// </summary>
        protected abstract T Create(Guid objectId);

        public void Calculate()
        {
            Clean();
            Store(RolloutAssignments.Load(), null);
        }

        public void Calculate(IEnumerable<Guid> objIds)
        {
            // Materialized once because the ids serve twice, for the delete and as the filter of
            // the calculation.
            var ids = objIds.ToList();
            // Deletes before loading, so a given id that no longer belongs to an active group is
            // left without a row.
            FragmentRequestBase.SimpleDelete(ClassId, "[Expression-ObjectID] IN " + RolloutAssignments.InList(ids));
            Store(RolloutAssignments.Load(), ids);
        }

        void Store(RolloutAssignments assignments, ICollection<Guid> ids)
        {
            var typeId = SPSDataEngineSchemaReader.TypeGetIDFromName(_typeName);
            foreach (var progress in CalculateObjects(assignments, ids))
            {
                var obj = ObjectBroker.CreateObject(typeId, ObjectId(progress));
                // The cast to object makes ?? see the boxed nullable, so a null value is written
                // as DBNull.
                obj[_className]["Total"] = (object)progress.Total ?? DBNull.Value;
                obj[_className]["Installed"] = (object)progress.Installed ?? DBNull.Value;
                obj[_className]["Progress"] = (object)progress.Progress ?? DBNull.Value;
                // Each object is written with its own Update call, one per result.
                obj.Update();
            }
        }

        public void Clean() => FragmentRequestBase.SimpleDelete(ClassId, null);

        public IEnumerable<T> Get() => Read(null);

        public IEnumerable<T> Get(IEnumerable<Guid> objIds) => Read("[Expression-ObjectID] IN " + RolloutAssignments.InList(objIds));

        IEnumerable<T> Read(string where)
        {
            var rows = FragmentRequestBase.SimpleLoad(ClassId, "[Expression-ObjectID] AS ObjectID, Total, Installed, Progress", where);
            return rows.Rows.Cast<DataRow>().Select(row =>
            {
                var progress = Create((Guid)row["ObjectID"]);
                // A database null reads as null.
                progress.Total = row["Total"] as int?;
                progress.Installed = row["Installed"] as int?;
                progress.Progress = row["Progress"] as decimal?;
                return progress;
            }).ToList();
        }

        /// <summary>For each object, the distinct members of the other kind that it meets in its active groups.</summary>
        internal static Dictionary<Guid, HashSet<Guid>> Union(Dictionary<Guid, HashSet<Guid>> objectsByGroup, Dictionary<Guid, HashSet<Guid>> othersByGroup)
        {
            // Example: group A holds device d with services s1 and s2, and group B holds d with s2
            // and s3, so d maps to {s1, s2, s3} with s2 counted once. Each group of objectsByGroup
            // is looked up in othersByGroup, so both maps need the same keys. An object in no
            // group gets no entry.
            var result = new Dictionary<Guid, HashSet<Guid>>();
            foreach (var group in objectsByGroup)
            {
                foreach (var obj in group.Value)
                {
                    if (!result.TryGetValue(obj, out var others)) result[obj] = others = new HashSet<Guid>();
                    others.UnionWith(othersByGroup[group.Key]);
                }
            }
            return result;
        }
    }
}
