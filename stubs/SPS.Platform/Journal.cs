// Stand-in for the platform's journal entry parameters (Valnonex.Contracts.Platform.Journal), which
// cannot be had here. SolutionParams holds the parameters as a JSON array of {"Name", "Value"}.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Valnonex.Contracts.Platform.Journal
{
    public class JournalEntryParameterBase
    {
        public string Name { get; set; }
    }

    public class JournalEntryParameter : JournalEntryParameterBase
    {
        public object Value { get; set; }
    }

    public class JournalEntryParameterCollection : List<JournalEntryParameterBase>
    {
        public static JournalEntryParameterCollection Deserialize(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return null;
            var collection = new JournalEntryParameterCollection();
            collection.AddRange(JsonConvert.DeserializeObject<List<JournalEntryParameter>>(value));
            return collection;
        }
    }
}
