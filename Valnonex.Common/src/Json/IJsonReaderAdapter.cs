/*
 * Contracts for building objects from JSON through a factory that takes a Type and returns the
 * deserialized object. MapFromJson fills an existing instance, and the in parameter lets an
 * adapter for a base type serve derived types.
 */
#nullable disable
using System;

namespace Valnonex.Common.Json
{
    public interface IJsonReaderAdapter
    {
        object AdaptFromJson(Func<Type, object> fromJsonFactory);
        bool CanReadType(Type type);
    }

    public interface IJsonReaderAdapter<in T> : IJsonReaderAdapter where T : class
    {
        TSource AdaptFromJson<TSource>(Func<Type, object> fromJsonFactory) where TSource : T;
        TSource MapFromJson<TSource>(Func<Type, object> fromJsonFactory, TSource source) where TSource : T;
    }

}
