/*
 * Maps enum members to and from the codes in their Description attributes. A member without one is
 * described by its name, and an unmatched code gives default(TEnum).
 */
using System;
using System.ComponentModel;

namespace SharedMagazzino
{
    public static class EnumExtensions
    {
        public static string GetDescription(this Enum enumItem)
        {
            var fi = enumItem.GetType().GetField(enumItem.ToString());

            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return (attributes.Length > 0) ? attributes[0].Description : enumItem.ToString();
        }

        public static TEnum GetEnumFromCode<TEnum>(this string code)
        {
            var fi = typeof(TEnum);

            foreach (var field in fi.GetFields())
            {
                DescriptionAttribute[] attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attributes.Length > 0)
                    if (attributes[0].Description == code)
                        return (TEnum)field.GetValue(field);
            }

            // For DocumentOwner, an unmatched code gives C_INTSUPPLIER, the member with value 0.
            return default(TEnum);
        }
    }
}
