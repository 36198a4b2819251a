/*
 * Defines a signature form field whose one dictionary also carries the widget annotation entries,
 * together with a wrapper for its lock dictionary. The field keeps a signature object in step with
 * the V entry and a lock action in step with the Lock entry. Setting Signature rebuilds the
 * appearance through the first widget. The internal constructor rebuilds both objects from a
 * loaded dictionary, and the signature only when its SubFilter is recognized.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.DigitalSignatures;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Forms
{
    /// <summary>
    /// Represents a signature field.
    /// </summary>
    public class PDFSignatureField : PDFField
    {
        #region members

        /// <summary>
        /// Null until Signature is set or a loaded V entry has a recognized SubFilter.
        /// </summary>
        private PDFBaseDigitalSignature digital;
        /// <summary>
        /// Null when there is no Lock dictionary.
        /// </summary>
        private PDFSignatureLockFieldAction slfa;

	#endregion

        #region public constructors

        /// <summary>
        /// Initializes a new <see cref="PDFSignatureField"/> instance.
        /// </summary>
        /// <param name="name">The fully qualified field name.</param>
        /// <exception cref="ArgumentNullException">Is thrown when the specified name is null.</exception>
        public PDFSignatureField(string name)
            : base(name)
        {
            PrintAssistant(name);
            this.Type = PDFFieldType.Signature;
            DeleteToolbar[PDFNames.FT] = PDFNames.Sig;
            DeleteToolbar[PDFNames.T] = new PDFCosString(name);
            // Type, Subtype, Rect and F are widget annotation keys written into the field
            // dictionary itself.
            DeleteToolbar[PDFNames.Type] = PDFNames.Annot;
            DeleteToolbar[PDFNames.Subtype] = PDFNames.Widget;
            DeleteToolbar[PDFNames.Rect] = new PDFCosArray(new double[] { 0, 0, 1, 1 });
            DeleteToolbar[PDFNames.F] = new PDFCosNumber(4);
            PDFCosDictionary mk = new PDFCosDictionary();
            // Border style /S (solid) with width 1.
            mk[PDFNames.S] = PDFNames.S;
            mk[PDFNames.W] = new PDFCosNumber(1);
            DeleteToolbar[PDFNames.BS] = mk;
            OrderNetwork = MemoryProvider.CleanMemory(DeleteToolbar);
            ReplaceBuilder();
        }

        #endregion

        #region internal constructors

        internal PDFSignatureField(string name, PDFCosDictionary dictionary, bool initContainer)
            : base(name)
        {
            this.Type = PDFFieldType.Signature;
            this.DeleteToolbar = dictionary;
            // Lock is wrapped only when it is a dictionary; any other type leaves slfa null.
            PDFCosDictionary lockMap = DeleteToolbar[PDFNames.Lock] as PDFCosDictionary;
            if (lockMap != null)
            {
                this.slfa = new PDFSignatureLockFieldAction(lockMap);
            }
            if (initContainer)
            {
                OrderNetwork = MemoryProvider.CleanMemory(DeleteToolbar);
            }
            // V becomes a signature object only when it is a dictionary whose SubFilter equals one
            // of these three strings. A missing SubFilter reads as empty, and in any unmatched
            // case Signature stays null while V remains in the dictionary.
            PDFCosDictionary dssigv = DeleteToolbar[PDFNames.V] as PDFCosDictionary;
            if (dssigv != null)
            {
                string subfilter = dssigv.GetKeyValueAsString(PDFNames.SubFilter, "");
                if (subfilter == "adobe.pkcs7.detached" || subfilter == "adbe.pkcs7.detached" || subfilter == "adbe.pkcs7.sha1")
                {
                    digital = new PDFComputedDigitalSignature(dssigv);
                }
            }
            ReplaceBuilder();
        }

        #endregion internal constructors

        #region public properties

        /// <summary>
        /// Gets or sets a value that represents digital signature information corresponding to the signature object.
        /// </summary>
        public PDFBaseDigitalSignature Signature
        {
            get
            {
                return this.digital;
            }
            set
            {
                // V is kept in step with the new value, and the appearance is rebuilt on every
                // assignment, including null.
                digital = value;
                if (digital == null)
                {
                    DeleteToolbar[PDFNames.V] = null;
                }
                else
                {
                    DeleteToolbar[PDFNames.V] = digital.CleanMemory;
                }
                CreateAppearance();
            }
        }

        public PDFSignatureLockFieldAction LockFieldAction
        {
            get
            {
                return this.slfa;
            }
            set
            {
                // Lock is kept in step: null is written for a null action, otherwise the action's
                // own dictionary.
                slfa = value;
                if (slfa == null)
                {
                    DeleteToolbar[PDFNames.Lock] = null;
                }
                else
                {
                    DeleteToolbar[PDFNames.Lock] = slfa.Dictionary;
                }
            }
        }
        #endregion public properties

        protected internal override void CreateAppearance()
        {
            // Only the first widget is used, and it must be a PDFSignatureWidget; without a
            // signature its normal appearance is removed instead of rebuilt.
            PDFSignatureWidget sw = this.Widgets[0] as PDFSignatureWidget;
            if (digital == null)
            {
                sw.NormalAppearance = null;
                return;
            }
            sw.PublishEmulator();
        }
    }

    /// <summary>
    /// Represents a lock instruction dictionary
    /// </summary>
    public class PDFSignatureLockFieldAction
    {
        #region members

        /// <summary>
        /// Backing dictionary returned by Dictionary and stored as the field's Lock entry.
        /// </summary>
        private PDFCosDictionary dictionary;

        #endregion members

        #region public constructors

        /// <summary>
        /// Initializes a new <see cref="PDFSignatureLockFieldAction"/> instance.
        /// </summary>
        public PDFSignatureLockFieldAction()
            : this(new PDFCosDictionaryContainer())
        {
            // A new lock gets Type SigFieldLock and locks all fields by default.
            dictionary[PDFNames.Type] = PDFNames.SigFieldLock;
            dictionary[PDFNames.Action] = PDFNames.All;
        }

        internal PDFSignatureLockFieldAction(PDFCosDictionary dictionary)
        {
            // The given dictionary is wrapped as is, with no defaults added.
            this.dictionary = dictionary;
        }
        #endregion public constructors

        #region internal properties

        internal PDFCosDictionary Dictionary
        {
            get
            {
                return this.dictionary;
            }
        }

        #endregion internal properties

        #region public properties

        public PDFSignatureLockFieldMode SignatureLockType
        {
            get
            {
                PDFSignatureLockFieldMode slfm = PDFSignatureLockFieldMode.All;
                // A missing Action reads as "All", and leading slashes are trimmed; any value
                // other than the three known ones also maps to All.
                string sta = dictionary.UpdateDevice("Action", "All").TrimStart('/');
                if (sta == "All")
                {
                    slfm = PDFSignatureLockFieldMode.All;
                }
                else if (sta == "Exclude")
                {
                    slfm = PDFSignatureLockFieldMode.Exclude;
                }
                else if (sta == "Include")
                {
                    slfm = PDFSignatureLockFieldMode.Include;
                }
                return slfm;
            }
            set
            {
                // The enum name is written with a leading slash, for example Exclude becomes
                // "/Exclude".
                dictionary[PDFNames.Action] = new PDFCosName("/" + value.ToString());
            }
        }

        public string[] Fields
        {
            get
            {
                // Returns an empty array when Fields is missing or is not an array.
                System.Collections.Generic.List<string> fields = new System.Collections.Generic.List<string>();
                PDFCosArray array = dictionary[PDFNames.Fields] as PDFCosArray;
                if (array != null)
                {
                    for (int i = 0; i < array.Length; i++)
                    {
                        fields.Add(array.GetElementAsString(i));
                    }
                }
                return fields.ToArray();
            }
            set
            {
                // Null writes null to Fields; otherwise a new array of strings replaces the old
                // one, and an empty input gives an empty array.
                if (value == null)
                {
                    dictionary[PDFNames.Fields] = null;
                }
                else
                {
                    PDFCosArray array = new PDFCosArray();
                    for (int i = 0; i < value.Length; i++)
                    {
                        array.Add(new PDFCosString(value[i]));
                    }
                    dictionary[PDFNames.Fields] = array;
                }
            }
        }

        #endregion public properties
    }
}
