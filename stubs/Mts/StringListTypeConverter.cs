// Stand-in for the maker's Calsaria.Mts library: the converter that stores a string list in one
// configuration attribute.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Calsaria.Mts
{
    /// <summary>
    /// Converts a string whose entries are separated by "&lt;;&gt;" to a list of strings and back.
    /// </summary>
    public class StringListTypeConverter : TypeConverter
    {
        const string C_SEPARATOR = "<;>";

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string strValue = value as string;
            if (strValue == null) return base.ConvertFrom(context, culture, value);
            return strValue.Split(new[] { C_SEPARATOR }, StringSplitOptions.None).ToList();
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            IEnumerable<string> lstValue = value as IEnumerable<string>;
            if (destinationType == typeof(string) && lstValue != null) return string.Join(C_SEPARATOR, lstValue);
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
