/*
 * Converts between text and bytes through lookup tables and writes wrapped PDF objects once for
 * each save pass. PathType splits a byte string into glyphs. ControlService and its subclasses map
 * each byte to a character through a pair of parallel arrays. MemoryFactory answers every mapping
 * call with an empty result. ActivityLoader wraps another COS object. It remembers the ConnectDisk
 * value of the last DirectoryList it handled, so that numbering and writing each happen only once
 * per save context.
 */
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal partial class PathType : AssistantSite
    {
        private int[] urlDisposed;

        private static Dictionary<int, int> messageInitialized;

        /// <summary>
        /// Reads the bytes left to right and turns each into one glyph. Bytes below 128 become that
        /// character. A lead byte in 129-132, 135-159 or 224-234 that has a following byte forms
        /// the two-byte code lead*256+trail. For example, 130 followed by 160 gives 33440, whose
        /// text comes from messageInitialized. Bytes 161-223 are looked up in urlDisposed at offset
        /// byte-161. Any other byte is dropped. So is a lead byte in the last position.
        /// </summary>
        internal override List<PDFTextGlyph> SearchRegistry(byte[] currentSession)
        {
            List<PDFTextGlyph> list = new List<PDFTextGlyph>();
            for (int i = 0; i < currentSession.Length; i++)
            {
                PDFTextGlyph glyph = null;
                if (currentSession[i] < 128)
                {
                    glyph = new PDFTextGlyph();
                    glyph.HideAssistant = (int)currentSession[i];
                    glyph.Text = ((char)currentSession[i]).ToString();
                }
                else if (i + 1 < currentSession.Length && ((currentSession[i] >= 129 && currentSession[i] <= 132) || (currentSession[i] >= 135 && currentSession[i] <= 159) || (currentSession[i] >= 224 && currentSession[i] <= 234)))
                {
                    glyph = new PDFTextGlyph();
                    glyph.HideAssistant = (int)(currentSession[i] * 256 + currentSession[i + 1]);
                    glyph.ConnectAssistant = 2;
                    // A two-byte code missing from the static dictionary makes the indexer throw
                    // KeyNotFoundException.
                    glyph.Text = ((char)PathType.messageInitialized[glyph.HideAssistant]).ToString();
                    // Skips the trail byte so that it is not read again as a glyph of its own.
                    i++;
                }
                else if (currentSession[i] >= 161 && currentSession[i] <= 223)
                {
                    glyph = new PDFTextGlyph();
                    glyph.HideAssistant = (int)currentSession[i];
                    glyph.Text = ((char)this.urlDisposed[(int)(currentSession[i] - 161)]).ToString();
                }
                if (glyph != null)
                {
                    list.Add(glyph);
                }
            }
            return list;
        }
    }
    internal class RegistryService : ControlService
    {
        /// <summary>
        /// Shared instance built once by the static constructor and exposed through
        /// RebuildDeployment.
        /// </summary>
        private static RegistryService currentSession;

        internal static RegistryService RebuildDeployment
        {
            get
            {
                return RegistryService.currentSession;
            }
        }

        static RegistryService()
        {
            RegistryService.currentSession = new RegistryService();
        }

        internal RegistryService()
        {
            // Fills variableHeader with the identity map, so the byte for the character at
            // position i of urlCache is i itself.
            this.urlCache = AddinList.ToggleFile(562421);
            for (int i = 0; i < this.variableHeader.Length; i++)
            {
                this.variableHeader[i] = (byte)i;
            }
        }
    }
    /// <summary>
    /// Encoding that maps nothing: lookups return -1, conversions return null or zero, and symbol
    /// changes are ignored.
    /// </summary>
    internal class MemoryFactory : PDFEncoding
    {
        public MemoryFactory()
        {
        }

        internal override void ClearSymbol(int currentSession, string valuesDisposed)
        {
        }

        internal override int NavigateProject(char currentSession)
        {
            return -1;
        }

        internal override char[] ClonePackage(int currentSession)
        {
            return null;
        }

        internal override byte[] InsertPackage(string currentSession)
        {
            return null;
        }

        internal override int InsertPackage(string currentSession, byte[] valuesDisposed)
        {
            return 0;
        }

        internal override string EnableForm(byte[] currentSession, int valuesDisposed, int urlDisposed)
        {
            return null;
        }
    }

    /// <summary>
    /// Single-byte table. The character at position i of urlCache belongs to the byte stored at
    /// variableHeader[i]. Every method here translates through that shared index.
    /// </summary>
    internal class ControlService : PDFEncoding
    {
        protected string urlCache;

        /// <summary>
        /// Always 256 entries, one per possible byte. Subclasses fill it in their constructors.
        /// </summary>
        protected byte[] variableHeader;

        internal ControlService()
        {
            this.variableHeader = new byte[256];
        }

        /// <summary>
        /// Finds the position of the byte code and splices the new text in place of the one
        /// character there. Positions stay aligned with variableHeader only when the replacement is
        /// one character long. A code not found in the table changes nothing.
        /// </summary>
        internal override void ClearSymbol(int currentSession, string valuesDisposed)
        {
            int index = Array.IndexOf<byte>(this.variableHeader, (byte)currentSession);
            if (index != -1)
            {
                string head = this.urlCache.Substring(0, index);
                string tail = this.urlCache.Substring(index + 1);
                this.urlCache = head + valuesDisposed + tail;
            }
        }

        /// <summary>
        /// Returns the position in urlCache, not the byte. The two are equal only under the
        /// identity map. An absent character gives -1.
        /// </summary>
        internal override int NavigateProject(char currentSession)
        {
            return this.urlCache.IndexOf(currentSession);
        }

        /// <summary>
        /// A code missing from variableHeader yields index -1, and indexing urlCache with it throws
        /// IndexOutOfRangeException.
        /// </summary>
        internal override char[] ClonePackage(int currentSession)
        {
            int index = Array.IndexOf<byte>(this.variableHeader, (byte)currentSession);
            return new char[]
			{
				this.urlCache[index]
			};
        }

        /// <summary>
        /// Encodes each character as the byte paired with its table position. A character not in
        /// the table passes through as its own value if it is at most 0xFF, for example 'é' becomes
        /// 0xE9. Otherwise it becomes a space, 0x20, so the checked cast cannot overflow. A null
        /// string returns null.
        /// </summary>
        internal override byte[] InsertPackage(string currentSession)
        {
            if (currentSession == null)
            {
                return null;
            }
            byte[] array = new byte[currentSession.Length];
            for (int i = 0; i < currentSession.Length; i++)
            {
                int index = this.urlCache.IndexOf(currentSession[i]);
                array[i] = ((index < 0) ? (checked((byte)((currentSession[i] <= '\u00ff') ? currentSession[i] : ' '))) : this.variableHeader[index]);
            }
            return array;
        }
        /// <summary>
        /// Same mapping as the other overload, but into a caller's buffer. It stops at the shorter
        /// of the two lengths and returns how many bytes it wrote. A null or empty string returns 0
        /// without touching the buffer.
        /// </summary>
        internal override int InsertPackage(string currentSession, byte[] valuesDisposed)
        {
            if (string.IsNullOrEmpty(currentSession))
            {
                return 0;
            }
            int count = Math.Min(currentSession.Length, valuesDisposed.Length);
            for (int i = 0; i < count; i++)
            {
                int index = this.urlCache.IndexOf(currentSession[i]);
                valuesDisposed[i] = ((index < 0) ? (checked((byte)((currentSession[i] <= '\u00ff') ? currentSession[i] : ' '))) : this.variableHeader[index]);
            }
            return count;
        }

        /// <summary>
        /// Decodes count bytes starting at offset. The caller must keep offset+count inside the
        /// array. A byte with no table entry gives index -1 and throws.
        /// </summary>
        internal override string EnableForm(byte[] currentSession, int valuesDisposed, int urlDisposed)
        {
            if (currentSession == null)
            {
                return null;
            }
            char[] array = new char[urlDisposed];
            for (int i = valuesDisposed; i < valuesDisposed + urlDisposed; i++)
            {
                int index = Array.IndexOf<byte>(this.variableHeader, currentSession[i]);
                array[i - valuesDisposed] = this.urlCache[index];
            }
            return new string(array);
        }

        /// <summary>
        /// True only if every character appears in urlCache. A null or empty string counts as
        /// encodable.
        /// </summary>
        internal override bool ClearTreeNode(string currentSession)
        {
            if (currentSession != null)
            {
                for (int i = 0; i < currentSession.Length; i++)
                {
                    if (this.urlCache.IndexOf(currentSession[i]) == -1)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }

    internal class AssistantEditor : ControlService
    {
        /// <summary>
        /// Shared instance created by the static constructor and read through RebuildDeployment.
        /// </summary>
        private static AssistantEditor currentSession;

        internal static AssistantEditor RebuildDeployment
        {
            get
            {
                return AssistantEditor.currentSession;
            }
        }

        static AssistantEditor()
        {
            AssistantEditor.currentSession = new AssistantEditor();
        }

        internal AssistantEditor()
        {
            this.urlCache = AddinList.ToggleFile(562935);
            for (int i = 0; i < this.variableHeader.Length; i++)
            {
                this.variableHeader[i] = (byte)i;
            }
        }
    }
    /// <summary>
    /// Adds support for symbols that decode to more than one character. This applies only to
    /// ClonePackage: the encoding methods and EnableForm still use the single-character table.
    /// </summary>
    internal class ResourceResolver : AssistantEditor
    {
        /// <summary>
        /// Byte code to replacement text, for replacements longer than one character. Entries here
        /// take precedence over the table in ClonePackage.
        /// </summary>
        private Dictionary<int, char[]> sessionID;

        internal ResourceResolver()
        {
            this.sessionID = new Dictionary<int, char[]>();
        }

        internal override void ClearSymbol(int currentSession, string valuesDisposed)
        {
            // One-character text keeps table positions aligned, so it can be spliced into
            // urlCache. Longer text goes to the dictionary instead.
            if (valuesDisposed.Length == 1)
            {
                base.ClearSymbol(currentSession, valuesDisposed);
                return;
            }
            this.sessionID[currentSession] = valuesDisposed.ToCharArray();
        }

        internal override char[] ClonePackage(int currentSession)
        {
            if (this.sessionID.ContainsKey(currentSession))
            {
                return this.sessionID[currentSession];
            }
            return base.ClonePackage(currentSession);
        }
    }

    /// <summary>
    /// Container that gives the wrapped object an object number and writes it once per save
    /// context. Each save context is told apart by its ConnectDisk value.
    /// </summary>
    internal class ActivityLoader : PDFCosObject, DeploymentFactory
    {
        private PDFCosObject valuesDisposed;

        private long urlDisposed;

        private long messageInitialized;

        private int nextNames;

        private int wrapperLength;

        private int urlCache;

        internal PDFCosObject AddAssembly
        {
            get
            {
                return this.valuesDisposed;
            }
        }

        /// <summary>
        /// The setter discards the value, so the number can only be changed through ListConnection
        /// or the assignment methods.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public long Number
        {
            get
            {
                return this.ListConnection;
            }
            set
            {
            }
        }

        internal long ListConnection
        {
            get
            {
                return this.urlDisposed;
            }
            set
            {
                this.urlDisposed = value;
            }
        }

        internal long ViewEditor
        {
            get
            {
                return this.messageInitialized;
            }
            set
            {
                this.messageInitialized = value;
            }
        }

        internal ActivityLoader(PDFCosObject currentSession)
        {
            this.colorEnabled = PDFCosObjectType.CosContainer;
            this.valuesDisposed = currentSession;
        }

        /// <summary>
        /// Assigns the given number only the first time a context with a new ConnectDisk is seen,
        /// and returns the next free number. For example, with ConnectDisk 5 and number 10 it
        /// stores 10 and returns 11. A repeat call for the same context returns its input
        /// unchanged.
        /// </summary>
        internal long FindStore(DirectoryList currentSession, long valuesDisposed)
        {
            if (currentSession.ConnectDisk != this.nextNames)
            {
                this.nextNames = currentSession.ConnectDisk;
                this.urlDisposed = valuesDisposed;
                valuesDisposed += 1L;
            }
            return valuesDisposed;
        }

        /// <summary>
        /// Reports whether this is the first visit for the context's ConnectDisk and records that
        /// visit. The urlCache field is tracked apart from the numbering and writing guards. A
        /// non-DirectoryList argument makes the as-cast null, and it then throws.
        /// </summary>
        public bool ProcessObject(object saveContext)
        {
            DirectoryList directoryList = saveContext as DirectoryList;
            bool result = this.urlCache != directoryList.ConnectDisk;
            this.urlCache = directoryList.ConnectDisk;
            return result;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public long AssignObjectNumber(object saveContext, long objectNumber)
        {
            return this.FindStore(saveContext as DirectoryList, objectNumber);
        }

        /// <summary>
        /// Like FindStore, but it always overwrites the stored number and updates the remembered
        /// context.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public long AssignObjectNumberNoCheck(object saveContext, long objectNumber)
        {
            this.nextNames = (saveContext as DirectoryList).ConnectDisk;
            this.urlDisposed = objectNumber;
            objectNumber += 1L;
            return objectNumber;
        }

        /// <summary>
        /// Writes the object only on the first call per ConnectDisk. It records the current stream
        /// position under this object's number, passes that number to Toolbox.HideAssistant and
        /// writes the pathCollection bytes. The wrapped object then writes itself under the same
        /// number, followed by the dataDisposed bytes. The valuesDisposed argument is not used; the
        /// stored number is.
        /// </summary>
        internal override void OpenSelection(DirectoryList currentSession, long valuesDisposed)
        {
            if (currentSession.ConnectDisk != this.wrapperLength)
            {
                this.wrapperLength = currentSession.ConnectDisk;
                currentSession.InsertPackage[this.urlDisposed] = currentSession.NavigateProject.Position;
                Toolbox.HideAssistant(currentSession.NavigateProject, new long[]
				{
					this.urlDisposed
				});
                currentSession.NavigateProject.Write(PDFCosObject.pathCollection, 0, PDFCosObject.idID);
                this.AddAssembly.OpenSelection(currentSession, this.urlDisposed);
                currentSession.NavigateProject.Write(PDFCosObject.dataDisposed, 0, PDFCosObject.nextId);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Write(object saveContext, long objectNumber)
        {
            this.OpenSelection(saveContext as DirectoryList, objectNumber);
        }

        /// <summary>
        /// Routes through OpenSelection just as Write does, so it too writes only once per context.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void WriteNoCheck(object saveContext, long objectNumber)
        {
            this.OpenSelection(saveContext as DirectoryList, objectNumber);
        }
    }
}
