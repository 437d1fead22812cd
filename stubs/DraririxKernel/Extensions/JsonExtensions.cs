// Stand-in for the maker's kernel library: only the members this project calls.
using Newtonsoft.Json;

namespace DraririxKernel.Extensions
{
    public static class JsonExtensions
    {
        public static string SerializeToJson(this object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static T DeserializeFromJson<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
