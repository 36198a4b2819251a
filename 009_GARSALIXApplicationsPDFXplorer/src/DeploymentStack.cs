using System;
using System.ComponentModel;
using System.Linq;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Provides a type converter to convert PageLayoutTool objects to and from various other representations.
    /// </summary>
    internal class DeploymentStack : TypeConverter
    {
        /// <summary>
        /// Fixed set of tool instances offered in the property grid; conversion hands back these
        /// same instances rather than new ones.
        /// </summary>
        private PackageScope[] values;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeploymentStack"/> class.
        /// </summary>
        public DeploymentStack()
        {
            // Order here is the order the standard values list shows.
            values = new PackageScope[]
            {
				new ActionDictionary(),
				new ActivityHelper(),
				new ProcessStream()
			};
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An System.ComponentModel.ITypeDescriptorContext that provides a format context.</param>
        /// <param name="sourceType">A System.Type that represents the type you want to convert from.</param>
        /// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Converts the given object to the type of this converter, using the specified context and culture.
        /// </summary>
        /// <param name="context">An System.ComponentModel.ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">The System.Globalization.CultureInfo to use as the current culture.</param>
        /// <param name="value">The System.Object to convert.</param>
        /// <returns>An System.Object that represents the converted value.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // A non-string value gives a null name, which matches no tool, so conversion falls
            // through to the base converter.
            NameMatcher matcher = new NameMatcher();
            matcher.name = value as string;
            // Matching compares each tool's ToString output with ordinal, case-sensitive equality;
            // the first match wins if two tools share a name.
            PackageScope result = values.Where(matcher.Matches).FirstOrDefault();
            if (result != null)
            {
                return result;
            }

            // No match reaches the base converter, which throws for values it cannot convert.
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Returns whether this object supports a standard set of values that can be picked from a list, using the specified context.
        /// </summary>
        /// <param name="context">An System.ComponentModel.ITypeDescriptorContext that provides a format context.</param>
        /// <returns>true if System.ComponentModel.TypeConverter.GetStandardValues should be called to find a common set of values the object supports; otherwise, false.</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returns whether the collection of standard values returned from System.ComponentModel.TypeConverter.GetStandardValues is an exclusive list of possible values, using the specified context.
        /// </summary>
        /// <param name="context">An System.ComponentModel.ITypeDescriptorContext that provides a format context.</param>
        /// <returns>true if the GetStandardValues collection is an exhaustive list of possible values; false if other values are possible.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive means the editor offers only these tools and rejects typed text that
            // matches none.
            return true;
        }

        /// <summary>
        /// Returns a collection of standard PageLayoutTool objects types.
        /// </summary>
        /// <param name="context">An System.ComponentModel.ITypeDescriptorContext that provides a format context.</param>
        /// <returns>A collections of known PageLayoutTool objects types.</returns>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(values);
        }

        /// <summary>
        /// Holds the name to look for so the predicate can be passed to Where as a method group.
        /// </summary>
        private sealed class NameMatcher
        {
            public string name;

            public NameMatcher()
            {
            }

            internal bool Matches(PackageScope value) => value.ToString() == this.name;
        }
    }
}
