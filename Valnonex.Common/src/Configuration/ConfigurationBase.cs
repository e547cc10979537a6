/*
 * Holds the settings of one worker application: its id, an enabled flag and a free-form parameter
 * dictionary, all compared by value.
 */
using System;
using System.Collections.Generic;

namespace Valnonex.Common.Configuration
{
    public class ConfigurationBase : MarshalByRefObject
    {
        /// <summary>
        /// Id for the WorkerApplication
        /// </summary>
        public Guid WorkerAppId { get; set; }
        /// <summary>
        /// Generic collection with parameters. There may be special parameters for special types.
        /// </summary>
        public Dictionary<string, string> Params;
        public bool Enabled { get; set; }

        public override object InitializeLifetimeService()
        {
            // Returning null gives the remoted instance an unlimited lease, so it is not collected
            // while proxies still refer to it.
            return null;
        }

        public override bool Equals(object obj)
        {
            var other = obj as ConfigurationBase;

            // Equal when the id, the Enabled flag and the Params contents match, as compared by
            // EqualityHelper; GetHashCode combines the same three values.
            return other != null && WorkerAppId == other.WorkerAppId && Enabled == other.Enabled && EqualityHelper.CompareDictionary(Params, other.Params);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = Enabled.GetHashCode();

                // Each step multiplies by 397 and XORs in the next value; unchecked lets the
                // product wrap on overflow.
                hashCode = (hashCode * 397) ^ WorkerAppId.GetHashCode();
                hashCode = (hashCode * 397) ^ EqualityHelper.HashCodeDictionary(Params);                
                return hashCode;
            }
        }
    }
}
