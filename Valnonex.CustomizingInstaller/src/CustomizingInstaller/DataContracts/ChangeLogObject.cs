/*
 * Groups a change run's name, description, date and user with its list of ChangeLogEntry items.
 * The installer helpers receive it by ref and append entries to ChangeEntries.
 */
using System;
using System.Collections.Generic;

namespace CustomizingInstaller.DataContracts
{
    public class ChangeLogObject
    {
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _description;
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        private DateTime _changedate;
        public DateTime ChangeDate
        {
            get { return _changedate; }
            set { _changedate = value; }
        }

        private string _user;
        public string User
        {
            get { return _user; }
            set { _user = value; }
        }

        private List<ChangeLogEntry> _changeentries;
        public List<ChangeLogEntry> ChangeEntries
        {
            get 
            {
                // The list is created on first read, so callers can Add without a null check.
                // Assigning null through the setter makes the next read create a fresh empty list.
                if (_changeentries == null)
                {
                    _changeentries = new List<ChangeLogEntry>();
                }
                return _changeentries; 
            }
            set { _changeentries = value; }
        }

    }
}
