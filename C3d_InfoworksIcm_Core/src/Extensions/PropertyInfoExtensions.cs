using System.Reflection;

namespace C3d_InfoworksIcm_Core.Extensions;

public static class PropertyInfoExtensions
{
    /// <summary>
    /// The first attribute of type T on the property, or null when it has none.
    /// </summary>
    public static T GetAttribute<T>(this PropertyInfo property, bool inherit) where T : Attribute
    {
        return (T)property.GetCustomAttributes(typeof(T), inherit).FirstOrDefault();
    }
}
