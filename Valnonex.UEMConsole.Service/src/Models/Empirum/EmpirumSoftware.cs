/*
 * Software entry model. InstallReady is a nullable bool, so besides true or false it can also be
 * unset.
 */
using System;

namespace Valnonex.UEMConsole.Service.Models.Empirum
{
    public class EmpirumSoftware
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public Nullable<bool> InstallReady { get; set; }
    }
}
