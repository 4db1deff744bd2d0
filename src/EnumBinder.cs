using System;
using System.Reflection;
using System.Web.UI.WebControls;

/// <summary>
/// Binds the values of an enum to list controls, shown by their description.
/// </summary>
public static class EnumBinder
{
    /// <summary>
    /// The text that a list shows for an enum value. Values without it are not offered.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumDescriptionAttribute : Attribute
    {
        public string Description { get; private set; }

        public EnumDescriptionAttribute(string description)
        {
            Description = description;
        }
    }

    /// <summary>
    /// Fills a list with the values of an enum that carry a description: the description as text, the number as value.
    /// </summary>
    /// <param name="list">The list to fill</param>
    /// <param name="enumType">The type of the enum</param>
    public static void BindToEnum(ListControl list, Type enumType)
    {
        // The public static fields of an enum type are exactly its members. The instance value
        // field is left out.
        foreach (FieldInfo field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            // Members without an EnumDescriptionAttribute are skipped, so they never appear in the
            // list.
            EnumDescriptionAttribute[] descriptions = (EnumDescriptionAttribute[])field.GetCustomAttributes(typeof(EnumDescriptionAttribute), false);
            if (descriptions.Length > 0)
            {
                // Unboxing to int requires an int-based enum; any other underlying type throws.
                // Items follow the order returned by GetFields.
                list.Items.Add(new ListItem(descriptions[0].Description, ((int)field.GetValue(null)).ToString()));
            }
        }
    }
}
