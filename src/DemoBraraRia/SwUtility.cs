using System;
using System.ComponentModel;
using System.Reflection;

namespace DemoBraraRia
{
    public static class SwUtility
    {
        /// <summary>
        /// Returns the Description attribute text of an enum value, or the member name when the
        /// member has none.
        /// </summary>
        public static string ToDescription(this Enum value)
        {

            // Finds the field named after the value, so only values matching a single named member
            // have one; any other value gives its ToString text.
            FieldInfo fi = value.GetType().GetField(value.ToString());
            if (fi == null)
            {
                return value.ToString();
            }
            DescriptionAttribute[] attributes =
                            (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length > 0)
            {
                return attributes[0].Description;
            }
            else
            {
                return value.ToString();
            }

        }
    }
}
