/*
 * Maps a group's distribution settings to columns of the UEMGroupDistributionOptions table:
 * command and start/end mode integers, rollout start and end times, revoke date and count,
 * postpone setting and a child-propagation flag. Every property reads and writes its column
 * through the inherited Adapter by string key.
 */
using Valnonex.Persistence.Contracts;
using System;

namespace Valnonex.UEMConsole.Contracts.Entities
{
    public class UEMGroupDistributionOptions : DbFragment
    {
        #region Interface
        public const string TableName = "UEMGroupDistributionOptions";
        public UEMGroupDistributionOptions()
            : base(TableName)
        {
        }
        /// <summary>
        /// Stored as a plain int; no mapping or range check is done here.
        /// </summary>
        public virtual int Commands
        {
            get { return Adapter.GetValue<int>("Commands"); }
            set { Adapter.SetValue("Commands", value); }
        }
        /// <summary>
        /// Plain int with no conversion; EmpirumRolloutStartMode defines 1 and 2, but this property
        /// does not check for them.
        /// </summary>
        public virtual int RolloutStartmode
        {
            get { return Adapter.GetValue<int>("RolloutStartmode"); }
            set { Adapter.SetValue("RolloutStartmode", value); }
        }
        /// <summary>
        /// Typed as DateTime?, so a missing start time can be stored as null, unlike the
        /// non-nullable mode integers.
        /// </summary>
        public virtual Nullable<DateTime> RolloutStart
        {
            get { return Adapter.GetValue<Nullable<DateTime>>("RolloutStart"); }
            set { Adapter.SetValue("RolloutStart", value); }
        }
        public virtual Nullable<DateTime> RolloutEnd
        {
            get { return Adapter.GetValue<Nullable<DateTime>>("RolloutEnd"); }
            set { Adapter.SetValue("RolloutEnd", value); }
        }
        public virtual int RolloutEndmode
        {
            get { return Adapter.GetValue<int>("RolloutEndmode"); }
            set { Adapter.SetValue("RolloutEndmode", value); }
        }
        public virtual Nullable<DateTime> RevokeDate
        {
            get { return Adapter.GetValue<Nullable<DateTime>>("RevokeDate"); }
            set { Adapter.SetValue("RevokeDate", value); }
        }
        /// <summary>
        /// RevokeCount is the only nullable integer in this fragment, so an unset count stays
        /// distinct from zero.
        /// </summary>
        public virtual Nullable<int> RevokeCount
        {
            get { return Adapter.GetValue<Nullable<int>>("RevokeCount"); }
            set { Adapter.SetValue("RevokeCount", value); }
        }
        /// <summary>
        /// An int, not a bool, so any integer the column holds passes through unchanged.
        /// </summary>
        public virtual int UserCanPostpone
        {
            get { return Adapter.GetValue<int>("UserCanPostpone"); }
            set { Adapter.SetValue("UserCanPostpone", value); }
        }
        /// <summary>
        /// Read through GetValue&lt;bool&gt;, so the column is exposed as a non-nullable flag.
        /// </summary>
        public virtual bool ApplyToChildElements
        {
            get { return Adapter.GetValue<bool>("ApplyToChildElements"); }
            set { Adapter.SetValue("ApplyToChildElements", value); }
        }
        #endregion
    }
}
