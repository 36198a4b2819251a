using System;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// AllowMultiple lets one target carry several instances, for example with different Feature
    /// values. Inherited=false keeps derived types from picking the attribute up from a base type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct |
        AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property |
        AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface |
        AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple=true, Inherited=false)]
    public class OptionsHelper : Attribute
    {
        private string _feature = "Default";
        private bool _exclude = true;
        private bool _applyToMembers = true;
        private bool _strip = true;

        /// <summary>
        /// Controls whether the marked object is to be excluded from analysis.
        /// </summary>
        public bool Exclude
        {
            get { return _exclude; }
            set { _exclude = value; }
        }

        /// <summary>
        /// Allows setting a custom feature name.
        /// </summary>
        public string Feature
        {
            get { return _feature; }
            set { _feature = value; }
        }

        /// <summary>
        /// Controls whether child members are to be affected by the attribute.
        /// </summary>
        public bool ApplyToMembers
        {
            get { return _applyToMembers; }
            set { _applyToMembers = value; }
        }

        public bool StripAfterObfuscation
        {
            get { return _strip; }
            set { _strip = value; }
        }
    }
}
