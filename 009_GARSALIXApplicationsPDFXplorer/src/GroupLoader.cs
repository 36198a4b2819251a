/*
 * Wraps text as a DirectoryInvoker value, built either from a string or from UTF-8 bytes. Both
 * constructors set idInstance and the text, then call ResolveControl, which encodes the text into
 * currentCategory. ToString and FindStore return the stored text itself.
 */
using System;
using System.Text;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer {
    public class GroupLoader : DirectoryInvoker {
        private string wrapperSet;
        internal GroupLoader(string wrapperSet) {
            // A null string is rejected here, before ResolveControl can try to encode it.
            if (wrapperSet == null) throw new ArgumentNullException(DeploymentProvider.FindCondition(33284));
            this.idInstance = (StoreCollection)FileStream.ProcessOutline(48093);
            this.wrapperSet = wrapperSet;
            ResolveControl();
        }

        internal GroupLoader(byte[] wrapperSet) {
            this.idInstance = (StoreCollection)FileStream.ProcessOutline(48097);
            // Whether null or a given length maps to empty text depends on ProcessOutline results;
            // other arrays are decoded as UTF-8.
            if (wrapperSet == null ? FileStream.ProcessOutline(48105) != 0 : wrapperSet.Length == FileStream.ProcessOutline(48101)) this.wrapperSet = "";
            else this.wrapperSet = Encoding.UTF8.GetString(wrapperSet);
            ResolveControl();
        }

        public string FindStore {
            get {
                return wrapperSet;
            }
        }

        /// <summary>
        /// Must run only after wrapperSet is assigned, because it reads that field; both
        /// constructors follow this order.
        /// </summary>
        protected override void ResolveControl() {
            // The text is re-encoded so that the length passed to LoadDrive counts UTF-8 bytes
            // rather than characters.
            byte[] contentLength = Encoding.UTF8.GetBytes(wrapperSet);
            // The buffer size is a base count plus the text bytes plus the LoadDrive length bytes.
            int liveContent = FileStream.ProcessOutline(48065) + contentLength.Length;
            byte[] AddIn = LoadDrive(contentLength.Length);
            liveContent += AddIn.Length;
            currentCategory = new byte[liveContent];
            currentCategory[FileStream.ProcessOutline(48069)] = (byte)(int)this.idInstance;
            Array.Copy(AddIn, FileStream.ProcessOutline(48073), currentCategory, FileStream.ProcessOutline(48077), AddIn.Length);
            // The text bytes go after the length bytes, because their offset adds AddIn.Length.
            Array.Copy(contentLength, FileStream.ProcessOutline(48081), currentCategory, FileStream.ProcessOutline(48085) + AddIn.Length, contentLength.Length);
            this.childCaption = FileStream.ProcessOutline(48089) != 0;
        }

        /// <summary>
        /// Reports the encoded size, including the tag and length bytes.
        /// </summary>
        internal override int ReplaceFunction() {
            return currentCategory.Length;
        }

        override public string ToString() {
            return wrapperSet;
        }
    }
}
