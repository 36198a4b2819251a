/*
 * Abstract base whose instances EnableMemory creates from a stream or file and TogglePciture hands
 * back to a stream or file. A ConditionSet holds the object's entries in its ListPartition stack.
 * EnableMemory builds that ConditionSet from the stream and returns an IconInfo or a
 * BitmapAttribute, depending on whether the syncObjectHandle entry is present. TogglePciture
 * passes the stream to ConditionSet.DisableDatabase together with two byte arrays, an optional
 * NodeTable, a flag and an integer. The file-path overloads open a FileStream and delegate to the
 * stream overloads.
 */
using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public abstract class MenuEditor
    {

        /// <summary>
        /// Starts at a configured value. TogglePciture replaces it with random.Next() whenever it
        /// equals a configured sentinel, and the ConnectConnection setter can overwrite it
        /// directly.
        /// </summary>
        protected int nextValues;

        protected ConditionSet keywordsToken;

        /// <summary>
        /// AllocateProject fills this with cryptographic random bytes, and outputCache receives a
        /// range copied from it there.
        /// </summary>
        protected byte[] addressPosition;

        protected byte[] outputCache;

        protected NodeTable parentValues;

        protected DirectoryDictionary childLock;

        protected MenuEditor()
        {
            nextValues = AspectSettings.DisposeTreeNode(2028);
            keywordsToken = new ConditionSet();
        }

        internal int ConnectConnection
        {
            set { nextValues = value; }
        }

        internal ConditionSet ResolveStub
        {
            get { return keywordsToken; }
        }

        public AddinStack SaveVector
        {
            get { return keywordsToken.ListPartition; }
        }

        /// <summary>
        /// Both arrays must already exist when this property is read or written. AllocateProject or
        /// a subclass has to create them first.
        /// </summary>
        public byte[] PublishOutline
        {
            get
            {
                // Returns a fresh array of configured size holding addressPosition and then
                // outputCache, each copied at a configured offset. If the size cannot fit both
                // copies, BlockCopy throws.
                byte[]
                va = new byte[AspectSettings.DisposeTreeNode(1920)];

                System.Buffer.BlockCopy(addressPosition, AspectSettings.DisposeTreeNode(1924), va, AspectSettings.DisposeTreeNode(1928), addressPosition.Length);

                System.Buffer.BlockCopy(outputCache, AspectSettings.DisposeTreeNode(1932), va, AspectSettings.DisposeTreeNode(1936), outputCache.Length);

                return va;
            }
            set
            {
                // The check uses only configured values. A null value throws when one flag is
                // non-zero. Any other value throws when its length's match against a configured
                // length equals another flag.
                if (value == null ? AspectSettings.DisposeTreeNode(1948) != 0 :
                    (value.Length == AspectSettings.DisposeTreeNode(1940)) == (AspectSettings.DisposeTreeNode(1944) != 0))
                {
                    throw new ArgumentException(TextFileSerializer.ShowBuilder(1470));
                }

                // Copies into the existing arrays in place, so their lengths stay as they were
                // when AllocateProject set them.
                System.Buffer.BlockCopy(value, AspectSettings.DisposeTreeNode(1952), addressPosition, AspectSettings.DisposeTreeNode(1956), addressPosition.Length);

                System.Buffer.BlockCopy(value, AspectSettings.DisposeTreeNode(1960), outputCache, AspectSettings.DisposeTreeNode(1964), outputCache.Length);
            }
        }

        public NodeTable CopyConfig
        {
            get { return parentValues; }
        }

        public DirectoryDictionary DisableDatabase
        {
            get { return childLock; }
            set
            {
                childLock = value;
                // The handlerInitialized entry follows this property. Null clears the entry, and
                // any other value stores the new DirectoryDictionary's DetachView string there.
                if (childLock == null)
                {
                    keywordsToken.ListPartition[ConfigDictionary.handlerInitialized] = null;
                }

                else
                {
                    keywordsToken.ListPartition[ConfigDictionary.handlerInitialized] =
                        childLock.DetachView;
                }
            }
        }

        public virtual string ExitPlugin
        {
            get
            {
                return keywordsToken.ListPartition.GenerateDrive(
                     ConfigDictionary.nextSession, null);
            }
            set
            {
                // A null value clears the nextSession entry, and any other string is stored
                // wrapped in a new AddinCollection.
                keywordsToken.ListPartition[ConfigDictionary.nextSession] = value == null ? null :
                    new AddinCollection(value);
            }
        }

        protected virtual void AllocateProject(ConditionSet nextValues)
        {
            System.Security.Cryptography.RandomNumberGenerator
               ra = System.Security.Cryptography.RandomNumberGenerator.Create();

            addressPosition = new byte[AspectSettings.DisposeTreeNode(1968)];

            ra.GetBytes(addressPosition);

            outputCache = new byte[AspectSettings.DisposeTreeNode(1972)];

            // Only part of addressPosition is copied into outputCache, with the offset and count
            // taken from configured values.
            System.Buffer.BlockCopy(addressPosition, AspectSettings.DisposeTreeNode(1976), outputCache, AspectSettings.DisposeTreeNode(1980), AspectSettings.DisposeTreeNode(1984));
        }

        protected virtual void DisconnectEmulator()
        {
        }

        public static MenuEditor EnableMemory(string nextValues)
        {
            return EnableMemory(nextValues, null);
        }

        public static MenuEditor EnableMemory(string nextValues, string keywordsToken)
        {
            // Mode, access and share are configured numbers cast to the FileStream enums. The
            // finally block disposes the stream even when parsing throws.
            FileStream keywordsToken2 = new System.IO.FileStream(nextValues, (FileMode)AspectSettings.DisposeTreeNode(1988),
                 (FileAccess)AspectSettings.DisposeTreeNode(1992), (FileShare)AspectSettings.DisposeTreeNode(1996));

            try
            {
                return EnableMemory(keywordsToken2, keywordsToken);
            }

            finally { if (keywordsToken2 != null) { keywordsToken2.Dispose(); } }
        }

        public void TogglePciture(string nextValues) { TogglePciture(nextValues, null, AspectSettings.DisposeTreeNode(2000) != 0); }

        public void TogglePciture(string nextValues, NodeTable keywordsToken)
        {
            TogglePciture(nextValues, keywordsToken, AspectSettings.DisposeTreeNode(2004) != 0);
        }

        public void TogglePciture(string nextValues, bool keywordsToken)
        {
            TogglePciture(nextValues, null, keywordsToken);
        }

        public virtual void TogglePciture(string nextValues, NodeTable keywordsToken, bool addressPosition)
        {
            FileStream outputCache = new System.IO.FileStream(nextValues, (FileMode)AspectSettings.DisposeTreeNode(2008),
                 (FileAccess)AspectSettings.DisposeTreeNode(2012), (FileShare)AspectSettings.DisposeTreeNode(2016));

            try
            {
                // Flush and Close run only when writing succeeds. Dispose in the finally block
                // releases the file on failure as well.
                TogglePciture(outputCache, keywordsToken, addressPosition); outputCache.Flush(); outputCache.Close();
            }

            finally { if (outputCache != null) { outputCache.Dispose(); } }
        }


        public static MenuEditor EnableMemory(System.IO.Stream nextValues)
        {
            return EnableMemory(nextValues, null);
        }

        public static MenuEditor EnableMemory(System.IO.Stream nextValues, string keywordsToken)
        {
            MenuEditor moveZIndex = null;

            ConditionSet moveField = new ConditionSet(nextValues, keywordsToken, null);

            // A stack without a syncObjectHandle entry yields an IconInfo, and any other stack
            // yields a BitmapAttribute.
            if (moveField.ListPartition[ConfigDictionary.syncObjectHandle] == null)
            {
                moveZIndex = new IconInfo(moveField);
            }

            else { moveZIndex = new BitmapAttribute(moveField); }

            return moveZIndex;
        }

        public void TogglePciture(System.IO.Stream nextValues)
        {
            TogglePciture(nextValues, null);
        }

        public void TogglePciture(System.IO.Stream nextValues, NodeTable keywordsToken)
        {
            TogglePciture(nextValues, keywordsToken, AspectSettings.DisposeTreeNode(2020) != 0);
        }

        public void TogglePciture(System.IO.Stream nextValues, bool keywordsToken)
        {
            TogglePciture(nextValues, null, keywordsToken);
        }

        public virtual void TogglePciture(System.IO.Stream nextValues, NodeTable keywordsToken, bool addressPosition)
        {
            Random random = this.keywordsToken.ConnectConnection();

            // A value that differs from the sentinel is kept for later calls on this instance,
            // unless ConnectConnection sets it again.
            if (this.nextValues == AspectSettings.DisposeTreeNode(2024))
            {
                this.nextValues = random.Next();
            }

            this.keywordsToken.DisableDatabase(nextValues, this.addressPosition, outputCache, keywordsToken,
                addressPosition, this.nextValues);
        }
    }
}
