/*
 * Lists Empirum action kinds; Activate and Deactivate carry Description attributes, while
 * EndOfLife has none.
 */
using System.ComponentModel;

namespace Valnonex.UEMConsole.Contracts.Models.Enums.Empirum
{
    public enum EmpirumActionType
    {
        [Description("Activate")]
        Activate,
        [Description("Deactivate")]
        Deactivate,
        EndOfLife
    }
}
