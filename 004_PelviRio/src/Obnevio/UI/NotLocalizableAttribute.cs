using System;

namespace Obnevio.UI
{
    /// <summary>
    /// Specifies that a class cannot be localized.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple=false, Inherited=false)]
    public sealed class NotLocalizableAttribute : Attribute
    {
        /// <summary>Initializes a new instance of the <see cref="NotLocalizableAttribute"/> class.</summary>
        public NotLocalizableAttribute() { }
    }
}
