/*
 * Builds an annotation appearance dictionary with /N, /R and /D entries. Each entry comes either
 * from a list of named streams, written as a nested dictionary of name-reference pairs, or from a
 * single stream, written as one indirect reference. The listed and single streams are separate
 * objects. @abstract, @break and @byte visit them in the order N list, N stream, R list, R stream,
 * D list, D stream, and then call the base class. byvalue counts the same streams after its base
 * call.
 */
using System;
using System.Collections;
using GARSALIX.Components.PDF4NET.PDFFile;

namespace @catch
{
    internal class AppearanceDictionary : PDFImportedObject
    {
        /// <summary>
        /// Each list entry must be a boolean.j, or the casts in every override throw
        /// InvalidCastException. A null entry casts without error but fails at the first member
        /// access.
        /// </summary>
        private ArrayList nStreams = null;
        /// <summary>
        /// A single stream for /N, written as one direct reference instead of a nested dictionary.
        /// </summary>
        private global::boolean.j nAppearanceStream = null;
        private ArrayList rStreams = null;
        private global::boolean.j rAppearanceStream = null;
        private ArrayList dStreams = null;
        private global::boolean.j dAppearanceStream = null;

        public AppearanceDictionary()
        {
        }

        public ArrayList NStreamsList
        {
            get { return nStreams; }
            set { nStreams = value; }
        }

        public global::boolean.j NAppearanceStream
        {
            get { return nAppearanceStream; }
            set { nAppearanceStream = value; }
        }

        public ArrayList RStreamsList
        {
            get { return rStreams; }
            set { rStreams = value; }
        }

        public global::boolean.j RAppearanceStream
        {
            get { return rAppearanceStream; }
            set { rAppearanceStream = value; }
        }

        public ArrayList DStreamsList
        {
            get { return dStreams; }
            set { dStreams = value; }
        }

        public global::boolean.j DAppearanceStream
        {
            get { return dAppearanceStream; }
            set { dAppearanceStream = value; }
        }

        /// <summary>
        /// Passes nextObjectId by reference through every stream in the fixed N, R, D order and
        /// then through the base class. Each later stream sees any change made by earlier ones.
        /// </summary>
        internal override void @abstract(ref int nextObjectId)
        {
            if (nStreams != null)
            {
                for (int i = 0; i < nStreams.Count; i++)
                {
                    global::boolean.j nstream = (global::boolean.j)nStreams[i];
                    nstream.@abstract(ref nextObjectId);
                }
            }

            if (nAppearanceStream != null) nAppearanceStream.@abstract(ref nextObjectId);

            if (rStreams != null)
            {
                for (int i = 0; i < rStreams.Count; i++)
                {
                    global::boolean.j rstream = (global::boolean.j)rStreams[i];
                    rstream.@abstract(ref nextObjectId);
                }
            }

            if (rAppearanceStream != null) rAppearanceStream.@abstract(ref nextObjectId);

            if (dStreams != null)
            {
                for (int i = 0; i < dStreams.Count; i++)
                {
                    global::boolean.j dstream = (global::boolean.j)dStreams[i];
                    dstream.@abstract(ref nextObjectId);
                }
            }

            if (dAppearanceStream != null) dAppearanceStream.@abstract(ref nextObjectId);

            base.@abstract(ref nextObjectId);
        }

        internal override void @break(System.IO.Stream stream, ref int offset)
        {
            // Returns before writing any stream when this dictionary is already flagged as saved
            // to this same stream.
            if (isObjectSaved && lastSaveObjectStream == stream) return;

            if (nStreams != null)
            {
                for (int i = 0; i < nStreams.Count; i++)
                {
                    global::boolean.j nstream = (global::boolean.j)nStreams[i];
                    // Each stream gets this object's document and is written with the shared
                    // offset before the dictionary that refers to it.
                    nstream.Document = document;
                    nstream.@break(stream, ref offset);
                }
            }

            if (nAppearanceStream != null)
            {
                nAppearanceStream.Document = document;
                nAppearanceStream.@break(stream, ref offset);
            }

            if (rStreams != null)
            {
                for (int i = 0; i < rStreams.Count; i++)
                {
                    global::boolean.j rstream = (global::boolean.j)rStreams[i];
                    rstream.Document = document;
                    rstream.@break(stream, ref offset);
                }
            }

            if (rAppearanceStream != null)
            {
                rAppearanceStream.Document = document;
                rAppearanceStream.@break(stream, ref offset);
            }

            if (dStreams != null)
            {
                for (int i = 0; i < dStreams.Count; i++)
                {
                    global::boolean.j dstream = (global::boolean.j)dStreams[i];
                    dstream.Document = document;
                    dstream.@break(stream, ref offset);
                }
            }

            if (dAppearanceStream != null)
            {
                dAppearanceStream.Document = document;
                dAppearanceStream.@break(stream, ref offset);
            }

            // The base write follows all the streams, just before the dictionary text is built.
            base.@break(stream, ref offset);

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendFormat("{0} 0 obj\n<<\n", objectID);
            if (nStreams != null)
            {
                // An empty list still produces an empty nested dictionary: "/N <<" followed
                // directly by ">>".
                sb.Append("/N <<\n");
                for (int i = 0; i < nStreams.Count; i++)
                {
                    global::boolean.j nstream = (global::boolean.j)nStreams[i];
                    // Each line pairs the stream's Name, copied unchanged, with its reference. For
                    // example, Name "/On" with ObjectID 12 gives "/On 12 0 R".
                    sb.AppendFormat("{0} {1} 0 R\n", nstream.Name, nstream.ObjectID);
                }
                sb.Append(">>\n");
            }
            if (nAppearanceStream != null)
            {
                // A single stream becomes one reference. For example, ObjectID 30 gives "/N 30 0
                // R".
                sb.AppendFormat("/N {0} 0 R\n", nAppearanceStream.ObjectID);
            }
            if (rStreams != null)
            {
                sb.Append("/R <<\n");
                for (int i = 0; i < rStreams.Count; i++)
                {
                    global::boolean.j rstream = (global::boolean.j)rStreams[i];
                    sb.AppendFormat("{0} {1} 0 R\n", rstream.Name, rstream.ObjectID);
                }
                sb.Append(">>\n");
            }
            if (rAppearanceStream != null)
            {
                sb.AppendFormat("/R {0} 0 R\n", rAppearanceStream.ObjectID);
            }
            if (dStreams != null)
            {
                sb.Append("/D <<\n");
                for (int i = 0; i < dStreams.Count; i++)
                {
                    global::boolean.j dstream = (global::boolean.j)dStreams[i];
                    sb.AppendFormat("{0} {1} 0 R\n", dstream.Name, dstream.ObjectID);
                }
                sb.Append(">>\n");
            }
            if (dAppearanceStream != null)
            {
                sb.AppendFormat("/D {0} 0 R\n", dAppearanceStream.ObjectID);
            }

            sb.Append(">>\nendobj\n");

            writeStringToStream(stream, sb.ToString());
        }

        internal override void @byte(System.IO.Stream stream)
        {
            // write used objects
            if (nStreams != null)
            {
                for (int i = 0; i < nStreams.Count; i++)
                {
                    global::boolean.j nstream = (global::boolean.j)nStreams[i];
                    nstream.@byte(stream);
                }
            }

            if (nAppearanceStream != null) nAppearanceStream.@byte(stream);

            if (rStreams != null)
            {
                for (int i = 0; i < rStreams.Count; i++)
                {
                    global::boolean.j rstream = (global::boolean.j)rStreams[i];
                    rstream.@byte(stream);
                }
            }

            if (rAppearanceStream != null) rAppearanceStream.@byte(stream);

            if (dStreams != null)
            {
                for (int i = 0; i < dStreams.Count; i++)
                {
                    global::boolean.j dstream = (global::boolean.j)dStreams[i];
                    dstream.@byte(stream);
                }
            }

            if (dAppearanceStream != null) dAppearanceStream.@byte(stream);

            base.@byte(stream);
        }

        /// <summary>
        /// The result counts streams only. Every stream, listed or single, for which bcy(countId)
        /// is false adds 1 plus its own byvalue result, and the base call's return value is not
        /// added. For example, two unchecked /N list streams returning 0 plus one checked /D stream
        /// give 2.
        /// </summary>
        internal override int byvalue(Guid countId)
        {
            base.byvalue(countId);
            int t = 0;
            if (nStreams != null)
            {
                for (int i = 0; i < nStreams.Count; i++)
                {
                    global::boolean.j nstream = (global::boolean.j)nStreams[i];
                    if (!nstream.bcy(countId)) { t++; t += nstream.byvalue(countId); }
                }
            }
            if (nAppearanceStream != null && !nAppearanceStream.bcy(countId)) { t++; t += nAppearanceStream.byvalue(countId); }
            if (rStreams != null)
            {
                for (int i = 0; i < rStreams.Count; i++)
                {
                    global::boolean.j rstream = (global::boolean.j)rStreams[i];
                    if (!rstream.bcy(countId)) { t++; t += rstream.byvalue(countId); }
                }
            }
            if (rAppearanceStream != null && !rAppearanceStream.bcy(countId)) { t++; t += rAppearanceStream.byvalue(countId); }
            if (dStreams != null)
            {
                for (int i = 0; i < dStreams.Count; i++)
                {
                    global::boolean.j dstream = (global::boolean.j)dStreams[i];
                    if (!dstream.bcy(countId)) { t++; t += dstream.byvalue(countId); }
                }
            }
            if (dAppearanceStream != null && !dAppearanceStream.bcy(countId)) { t++; t += dAppearanceStream.byvalue(countId); }

            // The flag is set only after all three groups have been visited.
            isObjectCounted = true;
            return t;
        }
    }
}
