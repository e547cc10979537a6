/*
 * Maps three rollout progress values, stored as nullable decimals, to columns of the
 * UEMGroupRolloutProgressGeneralClass table through the inherited Adapter.
 */
using Valnonex.Persistence.Contracts;

namespace Valnonex.UEMConsole.Contracts.Entities
{
    public class UEMGroupRolloutProgressGeneralClass : DbFragment
    {
        #region Interface
        public const string TableName = "UEMGroupRolloutProgressGeneralClass";
        public UEMGroupRolloutProgressGeneralClass()
            : base(TableName)
        {
        }
        /// <summary>
        /// decimal? lets null be stored and read as distinct from zero. Nothing here checks that
        /// the three values add up to any total.
        /// </summary>
        public virtual decimal? RPFullyComplete
        {
            get { return Adapter.GetValue<decimal?>("RPFullyComplete"); }
            set { Adapter.SetValue("RPFullyComplete", value); }
        }
        public virtual decimal? RPPartiallyComplete
        {
            get { return Adapter.GetValue<decimal?>("RPPartiallyComplete"); }
            set { Adapter.SetValue("RPPartiallyComplete", value); }
        }
        public virtual decimal? RPNotStarted
        {
            get { return Adapter.GetValue<decimal?>("RPNotStarted"); }
            set { Adapter.SetValue("RPNotStarted", value); }
        }
        #endregion
    }
}
