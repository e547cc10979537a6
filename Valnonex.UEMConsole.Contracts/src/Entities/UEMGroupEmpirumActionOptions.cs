/*
 * Maps three boolean switches to columns of the UEMGroupEmpirumActionOptions table, read and
 * written through the inherited Adapter by column name.
 */
using Valnonex.Persistence.Contracts;

namespace Valnonex.UEMConsole.Contracts.Entities
{
    /// <summary>
    /// Represents the UEMGroupEmpirumActionOptions dbfragment.
    /// </summary>
    public class UEMGroupEmpirumActionOptions : DbFragment
    {
		#region Interface
		public const string TableName = "UEMGroupEmpirumActionOptions";
        public UEMGroupEmpirumActionOptions()
            : base(TableName)
        {
        }
        /// <summary>
        /// These flags match the Software, OS and PXE properties of EmpirumActionParameters by
        /// name, but nothing here copies values between the two.
        /// </summary>
        public virtual bool Software
        {
            get { return Adapter.GetValue<bool>("Software"); }
            set { Adapter.SetValue("Software", value); }
        }
        public virtual bool OS
        {
            get { return Adapter.GetValue<bool>("OS"); }
            set { Adapter.SetValue("OS", value); }
        }
        public virtual bool PXE
        {
            get { return Adapter.GetValue<bool>("PXE"); }
            set { Adapter.SetValue("PXE", value); }
        }
        #endregion
    }
}
