/*
 * Contract for reading, writing and deleting registry keys by path, with one read that can return
 * several key sets for a single path.
 */
#nullable disable
using System.Collections.Generic;

namespace Valnonex.Common.OsRegistry
{
    public interface IRegistryEditor
    {
        RegistryKeySet ReadKey(string path);

        RegistryKeySet ReadKeySafe(string path);

        IEnumerable<RegistryKeySet> ReadPlatformWideKeys(string path);

        void WriteKey(RegistryKeySet key);
        void DeleteKey(string path);
    }
}
