// Stand-in for the maker's kernel library: only the members this project calls.
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace DraririxKernel.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>The Name of the value's Display attribute, else the value's own name.</summary>
        public static string GetDisplayName(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var display = field == null ? null : field.GetCustomAttribute<DisplayAttribute>();
            return display != null && display.Name != null ? display.Name : value.ToString();
        }
    }
}
