/*
 * Declares an attribute that can be placed on almost any target, including the assembly. It may
 * appear many times on one element and is not inherited by derived types. It carries three boolean
 * flags and a feature string that readers of the metadata consult. The constructor sets defaults
 * from lookups, and the setters overwrite them without checks.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    using System;

    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple=true, Inherited=false)]
    public class ServerSettings : Attribute
    {
        private bool _applyToMembers;
        private bool _exclude;
        private string _feature;
        private bool _strip;

        public ServerSettings()
        {
            // Each flag's default is true exactly when its lookup value is non-zero.
            this._applyToMembers = QueueHelper.SearchFile(1674361) != 0;
            this._exclude = QueueHelper.SearchFile(1674365) != 0;
            // The feature string default comes from a string lookup, not a literal.
            this._feature = LineManager.ExtractControl(507045);
            this._strip = QueueHelper.SearchFile(1674369) != 0;
        }

        /// <summary>
        /// Plain backing-field accessors, and the same holds for the other three properties: values
        /// are stored exactly as assigned, null included for Feature.
        /// </summary>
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
