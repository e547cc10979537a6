/*
 * Contract for a registry of JSON adapters keyed by source type, where full, reader-only and
 * writer-only adapters are added and removed through separate overloads. Lookups come in a generic
 * form that returns typed adapters, and a Type-based form that returns the non-generic reader and
 * writer interfaces for types known only at run time.
 */
#nullable disable
using System;

namespace Valnonex.Common.Json
{
    public interface IJsonAdapterProvider
    {
        void Register<TSource>(IJsonAdapter<TSource> adapter) where TSource : class;
        void Register<TSource>(IJsonReaderAdapter<TSource> adapter) where TSource : class;
        void Register<TSource>(IJsonWriterAdapter<TSource> adapter) where TSource : class;

        void UnRegister<TSource>(IJsonAdapter<TSource> adapter) where TSource : class;
        void UnRegister<TSource>(IJsonReaderAdapter<TSource> adapter) where TSource : class;
        void UnRegister<TSource>(IJsonWriterAdapter<TSource> adapter) where TSource : class;

        IJsonReaderAdapter<TSource> GetReaderAdapter<TSource>() where TSource : class;
        IJsonWriterAdapter<TSource> GetWriterAdapter<TSource>() where TSource : class;

        IJsonReaderAdapter GetReaderAdapter(Type sourceType);
        IJsonWriterAdapter GetWriterAdapter(Type sourceType);
    }
}
