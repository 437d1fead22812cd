// Stand-in for the maker's kernel library: only the members this project calls (none of its members are called).
namespace DraririxKernel.Authentication
{
    public interface ILoginService
    {
    }
}
