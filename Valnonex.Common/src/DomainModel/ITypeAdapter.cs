/*
 * Contracts for mapping one object onto another type, either into a new target or onto an existing
 * one, and a factory that supplies the adapter. The overloads taking object let callers adapt a
 * source whose type is only known at run time.
 */
#nullable disable

namespace Valnonex.Common.DomainModel
{
    public interface ITypeAdapter
    {
        TTarget Adapt<TSource, TTarget>(TSource source) where TSource : class 
                                                         where TTarget : class;

        TTarget Adapt<TSource, TTarget>(TSource source, TTarget target) where TSource : class 
                                                                         where TTarget : class;

        TTarget Adapt<TTarget>(object source, TTarget target) where TTarget : class;

        TTarget Adapt<TTarget>(object source) where TTarget : class;
    }


    public interface ITypeAdapterFactory
    {
        ITypeAdapter Create();
    }
}
