using System.Collections.Generic;

namespace CustomizingInstaller.Helpers
{
    public class DescComparer<T> : IComparer<T>
    {
        public int Compare(T x, T y)
        {
            return Comparer<T>.Default.Compare(y, x);
        }
    }
}
