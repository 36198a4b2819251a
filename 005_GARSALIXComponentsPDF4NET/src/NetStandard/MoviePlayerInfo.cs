using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    // The rendition action of a screen annotation and the media objects it points to (written
    // from the screen annotation's uses; PDF media clip and rendition dictionaries).

    /// <summary>Rendition action (/S /Rendition) that plays a media rendition in a screen annotation.</summary>
    internal class MoviePlayerInfo
    {
        private readonly PDFCosDictionary action;
        private MediaRendition rendition;

        internal MoviePlayerInfo()
        {
            action = new PDFCosDictionary();
            action["/Type"] = new PDFCosName("/Action");
            action["/S"] = new PDFCosName("/Rendition");
            action["/OP"] = new PDFCosNumber(0);
        }

        internal MoviePlayerInfo(PDFCosDictionary action)
        {
            this.action = action;
            PDFCosDictionary r = action["/R"] as PDFCosDictionary;
            if (r != null) rendition = new MediaRendition(r);
        }

        internal PDFCosDictionary Action { get { return action; } }

        internal PDFScreenAnnotation ScreenAnnot
        {
            set { action["/AN"] = value.cosDictionary; }
        }

        internal MediaRendition Rendition
        {
            get { return rendition; }
            set { rendition = value; action["/R"] = value.Dictionary; }
        }
    }

    /// <summary>Media rendition (/S /MR): a media clip and its play parameters.</summary>
    internal class MediaRendition
    {
        private readonly PDFCosDictionary dictionary;
        private MediaClipData clip;

        internal MediaRendition() : this(new PDFCosDictionary())
        {
            dictionary["/Type"] = new PDFCosName("/Rendition");
            dictionary["/S"] = new PDFCosName("/MR");
        }

        internal MediaRendition(PDFCosDictionary dictionary)
        {
            this.dictionary = dictionary;
            PDFCosDictionary c = dictionary["/C"] as PDFCosDictionary;
            if (c != null) clip = new MediaClipData(c);
        }

        internal PDFCosDictionary Dictionary { get { return dictionary; } }

        internal MediaClipData MediaClip
        {
            get { return clip; }
            set { clip = value; dictionary["/C"] = value.Dictionary; }
        }

        internal string Name
        {
            get { return dictionary.QuoteContext("/N", ""); }
            set { dictionary["/N"] = new PDFCosString(value); }
        }

        // Play parameters are kept in the best-effort dictionary /P /BE.
        private PDFCosDictionary BestEffort
        {
            get
            {
                PDFCosDictionary p = dictionary["/P"] as PDFCosDictionary;
                if (p == null) { p = new PDFCosDictionary(); dictionary["/P"] = p; }
                PDFCosDictionary be = p["/BE"] as PDFCosDictionary;
                if (be == null) { be = new PDFCosDictionary(); p["/BE"] = be; }
                return be;
            }
        }

        internal bool ShowControls
        {
            get { PDFCosBoolean c = BestEffort["/C"] as PDFCosBoolean; return c != null && c.Value; }
            set { BestEffort["/C"] = new PDFCosBoolean(value); }
        }

        /// <summary>Play duration in seconds; -1 when the media plays to its end.</summary>
        internal double Duration
        {
            get
            {
                PDFCosDictionary d = BestEffort["/D"] as PDFCosDictionary;
                PDFCosDictionary t = d == null ? null : d["/T"] as PDFCosDictionary;
                PDFCosNumber v = t == null ? null : t["/V"] as PDFCosNumber;
                return v == null ? -1 : v.Value;
            }
            set
            {
                PDFCosDictionary t = new PDFCosDictionary();
                t["/S"] = new PDFCosName("/S");
                t["/V"] = new PDFCosNumber(value);
                PDFCosDictionary d = new PDFCosDictionary();
                d["/S"] = new PDFCosName("/T");
                d["/T"] = t;
                BestEffort["/D"] = d;
            }
        }
    }

    /// <summary>Media clip data (/S /MCD): the media file and its content type.</summary>
    internal class MediaClipData
    {
        private readonly PDFCosDictionary dictionary;
        private FileSpecificationDictionary fileSpecification;

        internal MediaClipData() : this(new PDFCosDictionary())
        {
            dictionary["/Type"] = new PDFCosName("/MediaClip");
            dictionary["/S"] = new PDFCosName("/MCD");
        }

        internal MediaClipData(PDFCosDictionary dictionary)
        {
            this.dictionary = dictionary;
            PDFCosDictionary d = dictionary["/D"] as PDFCosDictionary;
            if (d != null) fileSpecification = new FileSpecificationDictionary(d);
        }

        internal PDFCosDictionary Dictionary { get { return dictionary; } }

        internal FileSpecificationDictionary FileSpecification
        {
            get { return fileSpecification; }
            set { fileSpecification = value; dictionary["/D"] = value.AddAddin; }
        }

        internal string Name
        {
            get { return dictionary.QuoteContext("/N", ""); }
            set { dictionary["/N"] = new PDFCosString(value); }
        }

        internal string ContentType
        {
            get { return dictionary.QuoteContext("/CT", ""); }
            set { dictionary["/CT"] = new PDFCosString(value); }
        }
    }
}
