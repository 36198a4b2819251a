/*
 * A custom attribute that can be placed on most kinds of code element. It only stores four
 * settings, each exposed as a read-write property. All of them default to true except Feature,
 * which defaults to 'default'.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard
{
    using System;

    /// <summary>
    /// AllowMultiple lets one target carry several instances. Inherited=false keeps the attribute
    /// off derived classes and overriding members.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Delegate | AttributeTargets.Enum | AttributeTargets.Event | AttributeTargets.Field | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Struct, AllowMultiple=true, Inherited=false)]
    public class PathEventArgs : Attribute
    {
        /// <summary>
        /// These initial values apply whenever an attribute use does not set the matching named
        /// property.
        /// </summary>
        bool _applyToMembers = true;
        bool _exclude = true;
        string _feature = "default";
        bool _strip = true;
        
        public PathEventArgs()
        {

        }
        
        public bool Exclude
        {
            get
            {
                return this._exclude;
            }
            set
            {
                this._exclude = value;
            }
        }

        public string Feature
        {
            get
            {
                return this._feature;
            }
            set
            {
                this._feature = value;
            }
        }
        
        public bool ApplyToMembers
        {
            get
            {
                return this._applyToMembers;
            }
            set
            {
                this._applyToMembers = value;
            }
        }

        public bool StripAfterObfuscation
        {
            get
            {
                return this._strip;
            }
            set
            {
                this._strip = value;
            }
        }
    }
}
