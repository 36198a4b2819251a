using System;
using System.IO;
using System.Security.Cryptography;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Base class for classes that write out an SDL stream.
    /// </summary>
    public abstract class StoreTree
    {
        #region Fields
        /// <summary>
        /// The key used to encrypt the stream.
        /// </summary>
        protected int wrapperSet;

        /// <summary>
        /// The configuration options to use.
        /// </summary>
        protected OptionsOptions colorInitialized;

        /// <summary>
        /// Salt used for original document id.
        /// </summary>
        protected byte[] childCaption;

        /// <summary>
        /// Salt used for instance document id.
        /// </summary>
        protected byte[] idInstance;

        /// <summary>
        /// The current security handler being used.
        /// </summary>
        protected LineInvoker currentCategory;

        /// <summary>
        /// Provides access to the signature if any is present in the document.
        /// </summary>
        protected ProjectInvoker containerHandle;
        #endregion

        #region Constructors
        /// <summary>
        /// Construct a serializer with default options.
        /// </summary>
        protected StoreTree()
        {
            this.wrapperSet = 0;
            this.colorInitialized = new OptionsOptions();
        }
        #endregion

        /// <summary>
        /// Sets the encoding key.
        /// </summary>
        internal int DisableDisk
        {
            set { this.wrapperSet = value; }
        }

        /// <summary>
        /// Gets the options used to write out SDL.
        /// </summary>
        internal OptionsOptions PrintNode
        {
            get { return this.colorInitialized; }
        }

        /// <summary>
        /// Gets the trailer object created by the file parsing.
        /// </summary>
        public MethodStack OpenPartition
        {
            get { return this.colorInitialized.RegisterSymbol; }
        }

        /// <summary>
        /// Gets or sets two salt values to be used for the original and instance
        /// document id calculation.
        /// </summary>
        public byte[] SortOutline
        {
            get
            {
                // The result always holds 32 bytes: the original-document salt in bytes 0-15 and
                // the instance salt in bytes 16-31, matching the layout the setter expects. Both
                // salts must already exist, so RebuildMethod has to run before this getter is
                // read.
                byte[] value = new byte[32];

                System.Buffer.BlockCopy(this.childCaption, 0, value, 0, this.childCaption.Length);
                Buffer.BlockCopy(this.idInstance, 0, value, 16, this.idInstance.Length);

                return value;
            }

            set
            {
                // Only a 32-byte array is accepted because it is split into two 16-byte halves;
                // any other length, or null, throws before either salt is touched, so a rejected
                // value never leaves the salts half overwritten.
                if (value == null || value.Length != 32)
                {
                    throw new System.ArgumentException(DeploymentProvider.FindCondition(1801));
                }

                // Copies into the existing salt arrays rather than replacing them, so the salts
                // must already be allocated, and their lengths decide how many bytes are taken
                // from each half.
                Buffer.BlockCopy(value, 0, this.childCaption, 0, this.childCaption.Length);
                Buffer.BlockCopy(value, 16, this.idInstance, 0, this.idInstance.Length);
            }
        }

        /// <summary>
        /// Gets the security handler being used.
        /// </summary>
        public LineInvoker BatchBuild
        {
            get { return this.currentCategory; }
        }

        /// <summary>
        /// Gets or sets the signature for the document.
        /// </summary>
        public ProjectInvoker DisposeOptions
        {
            get { return this.containerHandle; }
            set
            {
                this.containerHandle = value;

                if (this.containerHandle == null)
                {
                    // Clearing the signature also drops its entry from the trailer, so a removed
                    // signature is not written out.
                    this.colorInitialized.RegisterSymbol[ActivitySite.lineAvailable] = null;
                }
                else
                {
                    // The trailer entry is refreshed on every assignment, so it follows whichever
                    // signature object was set last.
                    this.colorInitialized.RegisterSymbol[ActivitySite.lineAvailable] = (ServerCollection)(this.containerHandle.AllocateStub);
                }
            }
        }

        /// <summary>
        /// Gets or sets the encoding of the SDL stream.
        /// </summary>
        public virtual string DisconnectBitmap
        {
            get
            {
                // Returns null when the trailer has no encoding entry.
                return this.colorInitialized.RegisterSymbol.ClearProject(ActivitySite.previousColor, (string)null);
            }

            set
            {
                StreamHelper encoding = this.colorInitialized.RegisterSymbol;
                ConditionCollection codePosition = ActivitySite.previousColor;
                // Assigning null stores null under the key, which takes the encoding out of the
                // trailer instead of writing an empty string.
                QueueDictionary item = value == null ? null : new QueueDictionary(value);
                encoding[codePosition] = item;
            }
        }

        /// <summary>
        /// Initializes the security salt values.
        /// </summary>
        /// <param name="output">The options the SDL is written with.</param>
        protected virtual void RebuildMethod(OptionsOptions output)
        {
            // A fresh random 16-byte salt is drawn each time this runs, so two documents built
            // from the same input still get different original IDs.
            this.childCaption = new byte[16];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(this.childCaption);
            }

            this.idInstance = new byte[16];
            // The instance salt starts out as a copy of the original salt, so a newly built
            // document has matching original and instance salts until one of them is changed.
            Buffer.BlockCopy(this.childCaption, 0, this.idInstance, 0, 16);
        }

        /// <summary>
        /// Hook for derived classes to do initialization.
        /// </summary>
        protected virtual void ToggleCommand()
        {
        }

        /// <summary>
        /// Creates a Stream derived object that can read the specified file.
        /// </summary>
        /// <param name="inputFile">The file name to read the SDL from.</param>
        /// <returns>An SDL reader derived object for the specified data.</returns>
        public static StoreTree RemoveReference(string inputFile)
        {
            return StoreTree.RemoveReference(inputFile, (string)null);
        }

        /// <summary>
        /// Creates a Stream derived object that can read the specified file.
        /// </summary>
        /// <param name="inputFile">The file name to read the SDL from.</param>
        /// <param name="password">The password to use for decryption. Null or empty
        /// means no password provided.</param>
        /// <returns>An SDL reader derived object for the specified data.</returns>
        public static StoreTree RemoveReference(string inputFile, string password)
        {
            // FileShare.None keeps other processes from opening the file while it is being parsed;
            // the stream is closed when the using block ends, after RemoveReference on the stream
            // returns.
            using (System.IO.FileStream fs = new System.IO.FileStream(inputFile, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                return StoreTree.RemoveReference(fs, password);
            }
        }

        /// <summary>
        /// Writes the SDL normally.
        /// </summary>
        /// <param name="outputFile">The file name to write the SDL to.</param>
        public void UnregisterForm(string outputFile)
        {
            this.UnregisterForm(outputFile, null, false);
        }

        /// <summary>
        /// Writes the SDL.
        /// </summary>
        /// <param name="outputFile">The file name to write the SDL to.</param>
        /// <param name="handler">Optional security handler for security. Null means do not do anything.</param>
        public void UnregisterForm(string outputFile, LineInvoker handler)
        {
            this.UnregisterForm(outputFile, handler, false);
        }

        /// <summary>
        /// Writes the SDL.
        /// </summary>
        /// <param name="outputFile">The file name to write the SDL to.</param>
        /// <param name="forceXRefStream">True if the xref should be encoded in a stream.</param>
        public void UnregisterForm(string outputFile, bool forceXRefStream)
        {
            this.UnregisterForm(outputFile, null, forceXRefStream);
        }

        /// <summary>
        /// Writes the SDL.
        /// </summary>
        /// <param name="outputFile">The file name to write the SDL to.</param>
        /// <param name="handler">Optional security handler for security. Null means do not do anything.</param>                
        /// <param name="forceXRefStream">True if the xref should be encoded in a stream.</param>
        public virtual void UnregisterForm(string outputFile, LineInvoker handler, bool forceXRefStream)
        {
            // FileMode.Create truncates an existing file, so a failed write can leave a partial
            // file behind.
            System.IO.FileStream fs = new System.IO.FileStream(outputFile, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);

            try
            {
                this.UnregisterForm(fs, handler, forceXRefStream);
                // Flush and Close run only when the write succeeds; the finally block disposes the
                // stream on both the success and the exception path, and disposing an already
                // closed FileStream does nothing.
                fs.Flush();
                fs.Close();
            }
            finally
            {
                if (fs != null)
                {
                    ((IDisposable)fs).Dispose();
                }
            }
        }

        /// <summary>
        /// Creates a Stream derived object that can read the specified stream.
        /// </summary>
        /// <param name="inStream">The stream to read data from.</param>
        public static StoreTree RemoveReference(Stream inStream)
        {
            return StoreTree.RemoveReference(inStream, (string)null);
        }

        /// <summary>
        /// Creates a Stream derived object that can read the specified stream.
        /// </summary>
        /// <param name="inStream">The stream to read data from.</param>
        /// <param name="password">The password to use for decryption. Null or empty
        /// means no password provided.</param>
        public static StoreTree RemoveReference(Stream inStream, string password)
        {
            StoreTree document = null;
            OptionsOptions options = new OptionsOptions(inStream, password, null);
            // The presence of this trailer entry decides which concrete reader is built: a
            // document without it is wrapped in PcitureOptions, one with it in VectorInfo.
            if (options.RegisterSymbol[ActivitySite.addressMap] == null)
            {
                document = new PcitureOptions(options);
            }
            else
            {
                document = new VectorInfo(options);
            }

            return document;
        }

        /// <summary>
        /// Writes the SDL normally.
        /// </summary>
        /// <param name="outStream">The stream to write the SDL to.</param>
        public void UnregisterForm(Stream outStream)
        {
            this.UnregisterForm(outStream, (LineInvoker)null);
        }

        /// <summary>
        /// Writes the SDL.
        /// </summary>
        /// <param name="outStream">The stream to write the SDL to.</param>
        /// <param name="handler">Optional security handler for security. Null means do not do anything.</param>
        public void UnregisterForm(Stream outStream, LineInvoker handler)
        {
            this.UnregisterForm(outStream, handler, false);
        }

        /// <summary>
        /// Writes the SDL.
        /// </summary>
        /// <param name="outStream">The stream to write the SDL to.</param>
        /// <param name="forceXRefStream">True if the xref should be encoded in a stream.</param>
        public void UnregisterForm(Stream outStream, bool forceXRefStream)
        {
            this.UnregisterForm(outStream, null, forceXRefStream);
        }

        /// <summary>
        /// Writes the SDL.
        /// </summary>
        /// <param name="outStream">The stream to write the SDL to.</param>
        /// <param name="handler">Optional security handler for security. Null means do not do anything.</param>                
        /// <param name="forceXRefStream">True if the xref should be encoded in a stream.</param>        
        public virtual void UnregisterForm(Stream outStream, LineInvoker handler, bool forceXRefStream)
        {
            Random random = this.colorInitialized.BatchBuild();

            // Zero means no key was set, so a random key is picked on the first write and kept.
            // Later writes reuse it unless DisableDisk assigns a new value, and setting it back to
            // zero makes the next write pick a new one.
            if (this.wrapperSet == 0)
            {
                this.wrapperSet = random.Next();
            }

            // Both salts are passed in, so RebuildMethod must have run before this, or they are
            // null.
            this.colorInitialized.ReducePath(outStream, this.childCaption, this.idInstance, handler, forceXRefStream, this.wrapperSet);
        }
    }
}
