/*
 * Models a change log as a named item change, with a description, date and user, that owns an
 * ordered list of entries. Each entry holds a position, an integer type and a text. Nothing checks
 * that positions are unique or in sequence, so the list order is the order in which callers add
 * entries.
 */
using System;
using System.Collections.Generic;

namespace Valnonex.CustomizingInstaller.DataContracts
{
    /* an entry in the ChangeEntries */

    public class ChangeLogEntry
    {
        private int _position;
        public int Position
        {
            get
            {
                return _position;
            }
            set
            {
                _position = value;
            }
        }

        private int _type;
        public int Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        private string _changedescription;
        public string ChangeDescription
        {
            get
            {
                return _changedescription;
            }
            set
            {
                _changedescription = value;
            }
        }

        /* Constructor of a ChangeLogEntry */
        public ChangeLogEntry(int pos, int type, string change)
        {
            // Fields are assigned directly, so any integers and a null text are kept as given.
            _position = pos;
            _type = type;
            _changedescription = change;
        }
    }

    /* an ItemChange to which the ChangeEntries belong */
    public class ChangeLogObject
    {
        #region properties

        private List<ChangeLogEntry> _changeEntries;

        public string Name { get; set; }

        public string Description { get; set; }

        public DateTime ChangeDate { get; set; }

        public string User { get; set; }

        public List<ChangeLogEntry> ChangeEntries
        {
            get
            {
                // The list is created on first read, so callers can Add without initializing it;
                // assigning null makes the next read create a fresh empty list.
                return _changeEntries ?? (_changeEntries = new List<ChangeLogEntry>());
            }
            set
            {
                _changeEntries = value;
            }
        }

        #endregion
    }
}
