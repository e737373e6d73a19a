using System;
using System.Globalization;
using System.ComponentModel;

namespace CommonTypes
{
    // Specifies a friendly name to display in place of a variable or member name.
	[AttributeUsageAttribute(AttributeTargets.All)]
	public class EnumDisplayNameAttribute : Attribute
	{
		// Internal field.
		private string name;

		// Initializes a new instance of the EnumDisplayNameAttribute class
		// using the specified display name.
        public EnumDisplayNameAttribute(string name)
		{
			this.name = name;
		}

		// Get the localized name for the current locale.
		public string Name
		{
			get
			{
				// The culture is passed through, but the base GetName ignores it and returns the
				// fixed name; a subclass may override GetName to localise.
				return GetName(CultureInfo.CurrentCulture);
			}
		}

		// Get the localized name for the specified locale.
        public virtual string GetName(CultureInfo culture)
		{
            return name;
		}
    }

    /// <summary>
    /// Maps enum values to and from the text in their EnumDisplayNameAttribute; members without one
    /// fall back to the plain EnumConverter behaviour.
    /// </summary>
    public class EnumDisplayNameConverter : EnumConverter
    {
        public EnumDisplayNameConverter(Type type) : base(type) { }

        public override object ConvertFrom(
            ITypeDescriptorContext context,
            CultureInfo culture,
            object valueToConvert)
        {
            // Convert from a localized enum name back to the real name
            string s = valueToConvert as string;
            if (s != null)
            {
                // GetFields also returns the instance value__ field, but it carries no attribute
                // and so never matches.
                foreach (System.Reflection.FieldInfo field in EnumType.GetFields())
                {
                    string newValue = GetDisplayName(field, culture);
                    // The first member whose display name equals the text wins, so duplicate
                    // display names within one enum resolve to the earlier member.
                    if (newValue == s) return field.GetValue(null);
                }
            }

            // Text matching no display name, and non-string input, go to EnumConverter, which
            // still accepts the member name itself.
            return base.ConvertFrom(context, culture, valueToConvert);
        }

        public override object ConvertTo(
            ITypeDescriptorContext context,
            CultureInfo culture,
            object value,
            Type destinationType)
        {
            // Convert from the value to its name, then get the localized name for that name
            if (destinationType == typeof(string))
            {
                // Enum.GetName returns null for a value with no named member, such as an undefined
                // number, and that case skips to the base conversion.
                string name = Enum.GetName(EnumType, value);
                if (name != null)
                {
                    System.Reflection.FieldInfo field = EnumType.GetField(name);
                    string newValue = GetDisplayName(field, culture);
                    // A member without the attribute yields null here and is shown by its member
                    // name instead.
                    if (newValue != null) return newValue;
                }
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        // Helper function to split out the code that gets the display name from the attribute
        private string GetDisplayName(System.Reflection.FieldInfo field, CultureInfo culture)
        {
            // EnumType.GetField returns null for a name it cannot find, so null is tolerated
            // rather than dereferenced.
            if (field == null) return null;

            Type type = typeof(EnumDisplayNameAttribute);
            Attribute attr = Attribute.GetCustomAttribute(field, type);
            EnumDisplayNameAttribute displayName = attr as EnumDisplayNameAttribute;
            if (displayName != null) return displayName.GetName(culture);
            
            return null;
        }
    }
}
