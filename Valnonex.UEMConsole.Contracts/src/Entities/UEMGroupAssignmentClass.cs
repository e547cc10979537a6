/*
 * Maps a persistence fragment to the UEMGroupAssignmentClass table. Each property reads and writes
 * a named column through the inherited Adapter instead of a backing field.
 */
using Valnonex.Persistence.Contracts;
using System;

namespace Valnonex.UEMConsole.Contracts.Entities
{
    public class UEMGroupAssignmentClass : DbFragment
    {
        #region Interface
        /// <summary>
        /// Passed to the base constructor to name the table this fragment maps to.
        /// </summary>
        public const string TableName = "UEMGroupAssignmentClass";
        public UEMGroupAssignmentClass()
            : base(TableName)
        {
        }
        /// <summary>
        /// Each property's string key is separate from the property name, so renaming a property
        /// leaves the column it reads unchanged.
        /// </summary>
        public virtual string Description
        {
            get { return Adapter.GetValue<string>("Description"); }
            set { Adapter.SetValue("Description", value); }
        }
        /// <summary>
        /// Typed as Guid?, so the adapter is asked for a nullable value and the setter can store
        /// null.
        /// </summary>
        public virtual Nullable<Guid> EmpirumId
        {
            get { return Adapter.GetValue<Nullable<Guid>>("EmpirumId"); }
            set { Adapter.SetValue("EmpirumId", value); }
        }
        public virtual int Status
        {
            get { return Adapter.GetValue<int>("Status"); }
            set { Adapter.SetValue("Status", value); }
        }
        public virtual string Name
        {
            get { return Adapter.GetValue<string>("Name"); }
            set { Adapter.SetValue("Name", value); }
        }
        public virtual Nullable<DateTime> LastChanged
        {
            get { return Adapter.GetValue<Nullable<DateTime>>("LastChanged"); }
            set { Adapter.SetValue("LastChanged", value); }
        }
        #endregion
    }
}
