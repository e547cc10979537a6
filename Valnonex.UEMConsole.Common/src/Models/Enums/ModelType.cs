/*
 * Model kinds; the single member's Description attribute repeats its own name.
 */
namespace Valnonex.UEMConsole.Common.Models.Enums
{
    using System.ComponentModel;

    public enum ModelType
    {
        [Description("EmpirumAssignmentGroup")]
        EmpirumAssignmentGroup
    }
}
