using System;

namespace Valnonex.UEMConsole.Service.Models.RolloutProgress
{
    public class UEMBaseRolloutProgressValues
    {
        /// <summary>
        /// Number of devices in state installed.
        /// </summary>
        public int? Installed { get; set; }

        /// <summary>
        /// Total number of devices in target group.
        /// </summary>
        public int? Total { get; set; }

        /// <summary>
        /// Value 0-100
        /// </summary>
        public decimal? ProgressValue { get; set; }

        /// <summary>
        /// Precentage value "10%"
        /// </summary>
        public string Progress => ProgressValue.HasValue ? $"{ProgressValue.Value}%" : string.Empty;
    }
}
