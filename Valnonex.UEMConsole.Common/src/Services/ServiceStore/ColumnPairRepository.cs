/*
 * Collects ColumnPair entries in insertion order and rejects any whose name matches an existing
 * one after trimming and lowercasing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Valnonex.UEMConsole.Common.Services.ServiceStore
{
    public class ColumnPairRepository : IEnumerable<ColumnPair>
    {
        private List<ColumnPair> items;

        public ColumnPairRepository()
        {
            items = new List<ColumnPair>();
        }

        public void Add(ColumnPair columnPair)
        {
            // Requires a non-null Name on both pairs. Since Add keeps names unique,
            // SingleOrDefault never finds more than one match.
            var single = items.SingleOrDefault(x => x.Name.Trim().ToLower() == columnPair.Name.Trim().ToLower());
            if (single != null)
            {
                // " Id " and "id" count as the same name here.
                throw new Exception("ColumnPairRepository already has pair with this Name");
            }

            items.Add(columnPair);
        }

        public IEnumerator<ColumnPair> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
