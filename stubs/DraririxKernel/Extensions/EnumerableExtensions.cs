// Stand-in for the maker's kernel library: only the members this project calls.
using System.Collections.Generic;
using System.Linq;

namespace DraririxKernel.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>True when the sequence is not null and holds at least one element.</summary>
        public static bool IsAny<T>(this IEnumerable<T> source)
        {
            return source != null && source.Any();
        }
    }
}
