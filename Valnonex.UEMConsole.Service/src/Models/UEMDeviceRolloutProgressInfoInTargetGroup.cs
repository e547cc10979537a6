/*
 * Rollout progress for one target group, turning its installed and total counts into a percentage
 * string.
 */
using System;

namespace Valnonex.UEMConsole.Service.Models
{
    public class UEMDeviceRolloutProgressInfoInTargetGroup
    {
        public Guid? ID { get; set; }

        public string Name { get; set; }

        public int Installed { get; set; }

        public int Total { get; set; }

        public string Progress
        {
            get
            {
                // A total of zero returns "0" without a percent sign and avoids dividing by zero.
                if (Total == 0)
                    return "0";
                // Integer division truncates: Installed 2 and Total 3 gives 200 / 3 = 66, so the
                // result is "66%".
                return (Installed * 100 / Total) + "%";
            }
        }
    }
}
