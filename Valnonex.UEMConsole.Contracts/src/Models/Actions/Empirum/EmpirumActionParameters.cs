/*
 * Carries options for an Empirum action: which parts to include, a Local flag, a start mode, and a
 * nullable rollout start time.
 */
using System;
using Valnonex.UEMConsole.Contracts.Models.Enums.Empirum;

namespace Valnonex.UEMConsole.Contracts.Models.Actions.Empirum
{
    public class EmpirumActionParameters
    {
        public bool Software { get; set; }
        public bool OS { get; set; }
        public bool PXE { get; set; }
        public bool Local { get; set; }
        public DateTime? RolloutStart { get; set; }
        public EmpirumRolloutStartMode RolloutStartMode { get; set; }
    }
}
