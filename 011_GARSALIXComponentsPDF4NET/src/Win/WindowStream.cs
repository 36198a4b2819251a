/*
 * Defines an attribute that only carries settings: a Feature string defaulting to "ControlFlow"
 * and three flags, Exclude, ApplyToMembers and the one backed by _strip, all defaulting to true.
 * It has no behaviour of its own; its properties just store the named arguments given where it is
 * applied.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Can be applied several times to the same target and to most target kinds, but not to
    /// constructors, modules, return values or generic parameters, and derived classes do not
    /// inherit it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
    public class WindowStream : Attribute
    {
        public WindowStream()
        {
        }

        private bool _applyToMembers = true;

        private bool _exclude = true;

        private string _feature = "ControlFlow";

        private bool _strip = true;

        public bool Exclude
        {
            get
            {
                return _exclude;
            }
            set
            {
                _exclude = value;
            }
        }

        public string Feature
        {
            get
            {
                return _feature;
            }
            set
            {
                _feature = value;
            }
        }

        public bool ApplyToMembers
        {
            get
            {
                return _applyToMembers;
            }
            set
            {
                _applyToMembers = value;
            }
        }

        public bool StripAfterObfuscation
        {
            get
            {
                return _strip;
            }
            set
            {
                _strip = value;
            }
        }
    }
}
