// Stand-in for the maker's kernel library: only the members this project calls.
namespace DraririxKernel.Web
{
    public static class SpecialSymbols
    {
        /// <summary>The no-break space, U+00A0.</summary>
        public const string NBSP = "\u00A0";
    }
}
