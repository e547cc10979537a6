/*
 * Contracts for turning an object into a form for JSON output; the in parameter lets an adapter
 * for a base type serve derived types.
 */
#nullable disable
using System;

namespace Valnonex.Common.Json
{
    public interface IJsonWriterAdapter
    {
        object AdaptToJson(object source);
        bool CanWriteType(Type type);
    }

    public interface IJsonWriterAdapter<in T> : IJsonWriterAdapter where T : class
    {
        object AdaptToJson<TSource>(TSource source) where TSource : T;
    }
}
