/*
 * Pads a block by filling its tail with the pad length, and reads that length back while rejecting
 * tails whose bytes disagree.
 */
namespace EvmeLix.Util {
    internal class PdfPadding {
        /// <summary>
        /// For example, offset 13 in a 16-byte buffer writes 3 into the last three bytes and
        /// returns 3.
        /// </summary>
        public int AddPadding(byte[] buf,int offset){
            byte toAdd=(byte)(buf.Length-offset);
            for(;offset<buf.Length;offset++){
                buf[offset]=toAdd;
            }
            return toAdd;
        }
        public int GetPaddingCount(byte[] buf){
            int count=buf[buf.Length-1]&0xff;
            if(count>buf.Length){
                throw new System.ArgumentException("pad block corrupted");
            }
            for(int i=1;i<=count;i++){
                if(buf[buf.Length-i]!=count){
                    throw new System.ArgumentException("pad block corrupted");
                }
            }
            return count;
        }
    }
}
