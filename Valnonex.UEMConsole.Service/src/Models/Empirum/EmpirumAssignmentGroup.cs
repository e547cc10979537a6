/*
 * Assignment group transfer model. Every scalar field is nullable, so values left unset stay null.
 * Devices and Objects each carry the Guids of relations to add and to remove.
 */
using System;

namespace Valnonex.UEMConsole.Service.Models.Empirum
{
    public class EmpirumAssignmentGroup
    {
        public Guid? Id { get; set; }

        public Guid? ParentId { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public int? Status { get; set; }

        public DateTime? RolloutStart { get; set; }

        public ChangesContainer Devices { get; set; }

        public ChangesContainer Objects { get; set; }
    }

    public class ChangesContainer
    {
        public Guid[] AddedRelations { get; set; }

        public Guid[] RemovedRelations { get; set; }
    }

}
