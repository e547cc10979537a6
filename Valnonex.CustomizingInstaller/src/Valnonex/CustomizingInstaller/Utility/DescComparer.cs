/*
 * Reverses T's default ordering by swapping the arguments, giving descending sorts.
 */
using System.Collections.Generic;

namespace Valnonex.CustomizingInstaller.Utility
{
    public class DescComparer<T> : IComparer<T>
    {
        public int Compare(T x, T y)
        {
            return Comparer<T>.Default.Compare(y, x);
        }
    }
}
