using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
    public partial class Assistant
    {
        /// <summary>
        /// The object that a reference points at, loaded through its cross-reference entry on first
        /// use (strings and streams read through the given filter); null when the entry is missing.
        /// The flag and the text that the callers hand in change nothing here.
        /// </summary>
        internal PdfObject OrderTreeNode(ObjectReference reference, CipherBase filter, bool delayLoading, string context)
        {
            if (reference == null || nextUrl == null || reference.BatchBuildEditor < 0 || reference.BatchBuildEditor >= nextUrl.Length)
            {
                return null;
            }

            int index = (int)reference.BatchBuildEditor;
            if (nextUrl[index] != null && nextUrl[index].DeleteDomain == null)
            {
                long position = keywordsID.Position;
                if (filter != null)
                {
                    windowAvailable.ToggleAssistant = filter;
                }
                NavigateAssembly(index);
                keywordsID.Position = position;
            }
            return nextUrl[index] == null ? null : nextUrl[index].DeleteDomain;
        }

        /// <summary>
        /// Replaces the references held directly in a dictionary or an array by the objects they
        /// point at; references that lead nowhere stay. Nested containers are left as they are.
        /// </summary>
        internal void EditPage(PdfObject container, bool nested, bool delayLoading)
        {
            PdfDictionary dictionary = container as PdfDictionary;
            if (dictionary != null)
            {
                foreach (GroupEditor key in new List<GroupEditor>(dictionary.QuoteCondition.Keys))
                {
                    PdfObject value = OrderTreeNode(dictionary[key] as ObjectReference, firstCategory, delayLoading, "");
                    if (value != null)
                    {
                        dictionary[key] = value;
                    }
                }
            }

            PdfArray array = container as PdfArray;
            if (array != null)
            {
                for (int index = 0; index < array.JoinTextFile; index++)
                {
                    PdfObject value = OrderTreeNode(array[index] as ObjectReference, firstCategory, delayLoading, "");
                    if (value != null)
                    {
                        array[index] = value;
                    }
                }
            }
        }
        /// <summary>
        /// The offset of the last cross-reference section: the number after the last startxref
        /// keyword in the file's last kilobyte; 0 when there is none.
        /// </summary>
        private long ChangeResource()
        {
            int count = (int)System.Math.Min(1024L, keywordsID.Length);
            byte[] tail = new byte[count];
            keywordsID.Seek(-count, SeekOrigin.End);
            count = keywordsID.Read(tail, 0, count);

            string text = Encoding.ASCII.GetString(tail, 0, count);
            int index = text.LastIndexOf("startxref", System.StringComparison.Ordinal);
            if (index < 0)
            {
                return 0L;
            }
            long offset = 0L;
            for (index += 9; index < text.Length && char.IsWhiteSpace(text[index]); index++)
            {
            }
            for (; index < text.Length && char.IsDigit(text[index]); index++)
            {
                offset = offset * 10 + (text[index] - '0');
            }
            return offset;
        }
    }
}
