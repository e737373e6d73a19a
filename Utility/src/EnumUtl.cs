/*
 * Converts enum values to text with the TypeDescriptor converter for their type, and maps text
 * back by scanning every value of the enum.
 */
using System;
using System.ComponentModel;

namespace Utility
{
    public static class EnumUtl
    {
        static public String getDisplayName(this Enum value)
        {
            var converter = TypeDescriptor.GetConverter(value);
            return converter.ConvertToString(value);
        }

        static public Enum getValueFromDisplayName(Type enumType, String displayName)
        {
            Array objs = Enum.GetValues(enumType);
            foreach (var obj in objs)
            {
                // The first value in Enum.GetValues order whose text matches wins; if none
                // matches, the loop ends and the method throws.
                if (getDisplayName((Enum)obj) == displayName)
                {
                    return (Enum)obj;
                }
            }
            throw new ArgumentException("対象無し");
        }
    }
}
