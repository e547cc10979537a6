/*
 * Contract for an adapter that both reads and writes JSON for a source type.
 */
#nullable disable
namespace Valnonex.Common.Json
{
    public interface IJsonAdapter<in T> : IJsonReaderAdapter<T>, IJsonWriterAdapter<T> where T : class
    {
    }
}
