/*
 * Parses a GIF stream into a list of undecoded frames. Decode checks the signature, reads the
 * logical screen descriptor and any global color table, then walks the blocks. Each image
 * descriptor goes to a new BitmapLoader with the global table and the transparent index left by a
 * preceding graphic control extension, and loaded frames collect in Frames. A trailer, end of
 * stream or a frame that fails to load ends the walk.
 */
using System.Collections.Generic;
using System.IO;

using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Imaging.Gif
{
	public class GifDecodeException : PDFImageDecodeException
	{
        public GifDecodeException(string message)
            : base(message)
		{
		}
	}

    /// <summary>
    /// Decodes an Gif image and provides access to the raw pixel data.
    /// </summary>
    public class GifDecoder
    {
        private byte[] _Buffer;
        private Connection _Reader;
        private int _ScreenWidth;
        private int _ScreenHeight;
        private byte[] _GlobalColorTable;
        private byte _ColorResolution;
        private List<BitmapLoader> _Frames;

        public GifDecoder()
        {
            _Buffer = new byte[0x400];
            _Frames = new List<BitmapLoader>();
        }

        internal List<BitmapLoader> Frames
        {
            get { return _Frames; }
        }

        /// <summary>
        /// Input must start at the signature: IsGif consumes six bytes and later reads continue
        /// from there. Frames from earlier calls stay in the list.
        /// </summary>
        public void Decode(Stream input)
        {
            _Reader = new Connection(input);
            //头应该是 GIF87a  or GIF89a
            if (!IsGif(input))
            {
                throw new GifDecodeException(TreeNodeStack.SortEmulator(26947));
            }

            this.ReadScreenDescriptor(_Reader);

            if (this._GlobalColorTable != null)
            {
                if (input.Read(this._GlobalColorTable, 0, _GlobalColorTable.Length) != _GlobalColorTable.Length)
                {
                    throw new GifDecodeException(TreeNodeStack.SortEmulator(26990));
                }
            }

            // Pending transparent index, -1 for none. It is reset after each image and after a
            // plain text extension, so it reaches only the next image.
            int gxe = -1;

            bool done = false;
            while (!done)
            {
                int code = input.ReadByte();
                switch (code)
                {
                    //图像标识 
                    case 0x2C:
                        BitmapLoader igi = new BitmapLoader(_ColorResolution, gxe, this._GlobalColorTable);
                        // A failed load stops decoding but keeps the frames already added.
                        if (igi.Load(input))
                        {
                            _Frames.Add(igi);
                        }
                        else
                        {
                            done = true;
                        }

                        gxe = -1;

                        break;
                    //扩展块标识
                    case 0x21:
                        code = input.ReadByte();

                        switch (code)
                        {
                            //图形控制
                            case 0xF9:
                                // Reads block size, packed flags, two delay bytes, transparent
                                // index and terminator; packed bit 0 says whether the index
                                // applies.
                                input.ReadByte();
                                int packed = input.ReadByte();
                                int Delay = input.ReadByte();
                                input.ReadByte();
                                gxe = input.ReadByte();

                                if ((packed & 0x01) != 0x01)
                                {
                                    gxe = -1;
                                }

                                int terminator = input.ReadByte();
                                break;
                            //注释
                            case 0xFE:
                                SkipBlocks(input);
                                break;
                            //文本
                            case 0x01:
                                SkipBlocks(input);
                                gxe = -1;
                                break;
                            //应用
                            case 0xFF:
                                SkipBlocks(input);
                                break;
                        }
                        break;
                    //结尾标识
                    case 0x3B:
                        done = true;
                        break;
                    // ReadByte gives -1 at end of stream, which ends the loop like a trailer;
                    // bytes matching no case are passed over one at a time.
                    case -1:
                        done = true;
                        break;
                }
            }
        }


        /// <summary>
        /// Accepts GIF87 followed by any byte, or GIF89a; if fewer than six bytes arrive, the
        /// unfilled zero bytes fail the test.
        /// </summary>
        internal static bool IsGif(Stream input)
        {
            byte[] buf = new byte[6];
            int read = input.Read(buf, 0, 6);

            if ((buf[0] == 'G') && (buf[1] == 'I') && (buf[2] == 'F') && (buf[3] == '8'))
            {
                return (buf[4] == '7' || (buf[4] == '9' && buf[5] == 'a'));
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Skips length-prefixed sub-blocks up to the zero-length terminator, stopping early at end
        /// of stream.
        /// </summary>
        private void SkipBlocks(Stream input)
        {
            int size;
            while ((size = input.ReadByte()) > 0)
            {
                for (int i = 0; i < size; i++)
                {
                    if (input.ReadByte() < 0)
                    {
                        return;
                    }
                }
            }
        }

        private void ReadScreenDescriptor(Connection reader)
        {
            //逻辑屏幕宽实际大小
            this._ScreenWidth = reader.ToggleFunction();
            //逻辑屏幕高实际大小
            this._ScreenHeight = reader.ToggleFunction();

            byte packed = (byte)reader.CleanMemory();

            bool globalColorTableFlag = ((packed & 0x80) == 0x80);
            // For packed 0x97, bit 7 is set and the low bits 7 give 1 << 8 = 256 entries (768
            // bytes). Bits 4 to 6 give a color resolution of 1 + 1 = 2.
            int palSize = 1 << ((packed & 0x07) + 1);

            if (globalColorTableFlag)
            {
                this._GlobalColorTable = new byte[3 * palSize];
            }

            this._ColorResolution = (byte)(((packed >> 4) & 0x07) + 1);

            int backgroundIndex = reader.CleanMemory();//0-255
            int pixelAspectRatio = reader.CleanMemory();//0-255
        }
    }
}
