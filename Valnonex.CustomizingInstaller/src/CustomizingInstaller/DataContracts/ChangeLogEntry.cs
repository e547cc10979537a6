/*
 * Holds one line of a change log: a position, an integer type and a text. ReportHelper adds one
 * entry with position 0 and type 0 for each report or report folder it deploys.
 */
using System;

namespace CustomizingInstaller.DataContracts
{
    public class ChangeLogEntry
    {
        private int _position;
        public int Position
        {
            get { return _position; }
            set { _position = value; }
        }

        private int _type;
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }

        private string _changedescription;
        public string ChangeDescription
        {
            get { return _changedescription; }
            set { _changedescription = value; }
        }

        public ChangeLogEntry(int pos, int type, string change)
        {
            _position = pos;
            _type = type;
            _changedescription = change;
        }
    }
}
