/*
 * Wraps an image object whose dictionary carries the PDF image entries. The object is either built
 * empty with /Subtype /Image, or produced by a shared converter from a Bitmap that is read from a
 * file, read from a stream, or supplied directly, using a chosen frame and compression. Each
 * converting constructor then adds a unique /Name and a /Src key built from its source and frame.
 * The properties read and write that dictionary directly, so replacing ImageObject changes what
 * every property returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using GARSALIX.Components.EvmeLix;

namespace evmelix_symbol031
{
    internal class evmelix_symbol041
    {
        private global::evmelix_symbol02.ai imageObject;

        /// <summary>
        /// Only /Subtype is set here; this path adds no /Name and no /Src entry.
        /// </summary>
        internal evmelix_symbol041 ()
        {
            imageObject = new global::evmelix_symbol02.ai ();
            imageObject.Dictionary.cyr ("/Subtype", "/Image");
        }

        public evmelix_symbol041 (string fileName) : this (fileName, 0)
        {
        }

        public evmelix_symbol041 (string fileName, int activeFrame) : this (fileName, activeFrame, evmelix_symbol06.evmelix_symbol02.Default)
        {
        }

        public evmelix_symbol041 (string fileName, int activeFrame, evmelix_symbol06.evmelix_symbol02 imageCompression)
        {
            // The Bitmap exists only to feed the converter and is disposed right after the
            // conversion returns.
            Bitmap bitmap = new Bitmap (fileName);
            imageObject = global::evmelix_symbol05.evmelix_symbol071.evmelix_symbol00 (bitmap, activeFrame, imageCompression);
            bitmap.Dispose ();
            // The "N" format writes the Guid as 32 hex digits without hyphens, so every instance
            // gets /Image_ followed by 32 upper-case characters.
            imageObject.Dictionary.cyr ("/Name", "/Image_" + Guid.NewGuid ().ToString ("N").ToUpper ());
            // Example: file a.tif with frame 2 gives the key F:a.tif_2.
            CacheKey = String.Concat ("F:", fileName, "_", activeFrame);
        }

        public evmelix_symbol041 (Stream stream) : this (stream, 0)
        {
        }

        public evmelix_symbol041 (Stream stream, int activeFrame) : this (stream, activeFrame, evmelix_symbol06.evmelix_symbol02.Default)
        {
        }

        public evmelix_symbol041 (Stream stream, int activeFrame, evmelix_symbol06.evmelix_symbol02 imageCompression)
        {
            Bitmap bitmap = new Bitmap (stream);
            imageObject = global::evmelix_symbol05.evmelix_symbol071.evmelix_symbol00 (bitmap, activeFrame, imageCompression);
            bitmap.Dispose ();
            imageObject.Dictionary.cyr ("/Name", "/Image_" + Guid.NewGuid ().ToString ("N").ToUpper ());
            // The key joins the stream's hash code, its length and the frame, as in S:123_4096_0;
            // reading Length needs a stream that supports seeking.
            CacheKey = String.Concat ("S:", stream.GetHashCode (), "_", stream.Length, "_", activeFrame);
        }

        public evmelix_symbol041 (Bitmap image) : this (image, 0)
        {
        }

        public evmelix_symbol041 (Bitmap image, int activeFrame) : this (image, activeFrame, evmelix_symbol06.evmelix_symbol02.Default)
        {
        }

        public evmelix_symbol041 (Bitmap image, int activeFrame, evmelix_symbol06.evmelix_symbol02 imageCompression)
        {
            // The caller's Bitmap is converted but not disposed, so it remains owned by the
            // caller.
            imageObject = global::evmelix_symbol05.evmelix_symbol071.evmelix_symbol00 (image, activeFrame, imageCompression);
            imageObject.Dictionary.cyr ("/Name", "/Image_" + Guid.NewGuid ().ToString ("N").ToUpper ());
            // The key includes the Bitmap instance's hash code, so it depends on the object as
            // well as on its size and frame, as in B:46104728_640_480_0.
            CacheKey = String.Concat ("B:", image.GetHashCode (), "_", image.Width, "_", image.Height, "_", activeFrame);
        }

        /// <summary>
        /// Setting this swaps the whole wrapped object, so Name, CacheKey, Width, Height and
        /// Interpolate then read from the new dictionary.
        /// </summary>
        internal global::evmelix_symbol02.ai ImageObject {
            get {
                return imageObject;
            }
            set {
                imageObject = value;
            }
        }

        internal string CacheKey {
            get {
                return imageObject.Dictionary.evmelix_symbol01 ("/Src", "");
            }
            set {
                imageObject.Dictionary.evmelix_symbol07 ("/Src", value);
            }
        }

        internal string Name {
            get {
                return imageObject.Dictionary.evmelix_symbol01 ("/Name", "");
            }
        }

        /// <summary>
        /// Reads /Width from the dictionary; the setter is empty, so assigning a value changes
        /// nothing, and the same holds for Height.
        /// </summary>
        public virtual int Width {
            get {
                return imageObject.Dictionary.evmelix_symbol01 ("/Width", 0);
            }
            set {
            }
        }

        public virtual int Height {
            get {
                return imageObject.Dictionary.evmelix_symbol01 ("/Height", 0);
            }
            set {
            }
        }

        /// <summary>
        /// Stored as a boolean /Interpolate entry directly on the image dictionary.
        /// </summary>
        public bool Interpolate {
            get {
                return imageObject.Dictionary.evmelix_symbol01 ("/Interpolate", false);
            }
            set {
                imageObject.Dictionary.cyt ("/Interpolate", value);
            }
        }
    }
}
