/*
 * Tag model with an integer id, a type, a name and a description, plus the list of device types it
 * covers. It also has five boolean flags: profile, policy, app, content and auto-population
 * enabled.
 */
using System;
using System.Collections.Generic;

namespace Valnonex.UEMConsole.Service.Models.Silverback
{
    public class SilverbackTag
    {
        public int TagId { get; set; }

        public string Type { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public List<SilverbackDeviceType> DeviceTypes { get; set; }

        public bool IsProfileEnabled { get; set; }

        public bool IsPolicyEnabled { get; set; }

        public bool IsAppEnabled { get; set; }

        public bool IsContentEnabled { get; set; }

        public bool IsAutoPopulationEnabled { get; set; }
    }
}
