/*
 * Lists Empirum object kinds; each member's Description attribute gives its display text, and
 * AssignmentGroup's is "Group".
 */
using System.ComponentModel;

namespace Valnonex.UEMConsole.Contracts.Models.Empirum
{
    public enum EmpirumObjectType
    {
        [Description("Group")]
        AssignmentGroup,
        [Description("Computer")]
        Computer,
    }
}
