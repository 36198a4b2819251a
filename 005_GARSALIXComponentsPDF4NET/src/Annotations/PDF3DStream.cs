using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Filters;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// Specifies a stream object that represents a 3D document.
    /// </summary>
    public class PDF3DStream
    {
        PDFCosDictionary _dic;
        PDFJavaScriptBlock _onInstantiateAction;
        PDF3DViewCollection _defaultViews;
        PDF3DView _defView;
        PDF3DAnimation _animInRes;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDF3DStream"/> class.
        /// </summary>
        public PDF3DStream()
        {
            // The 3D data needs a stream object; Content casts _dic to PDFCosStream, so this must
            // stay a stream.
            _dic = new PDFCosStream();
			_dic[PDFNames.Type] = (PDFNames._3D);
			_dic[PDFNames.Subtype] = PDFNames.U3D;
			PDFCosArray vArr = new PDFCosArray();
			_dic[PDFNames.VA] = vArr;
			// The collection wraps the same /VA array, so adding views changes the document
			// directly.
			_defaultViews = new PDF3DViewCollection(vArr);
        }

        internal PDF3DStream(PDFCosDictionary dic)
        {
            _dic = dic;
            // A loaded stream without /VA gets an empty array, so Views is never null.
            PDFCosArray a = _dic[PDFNames.VA] as PDFCosArray;
            if (a == null)
            {
                a = new PDFCosArray();
                _dic[PDFNames.VA] = a;
            }
            _defaultViews = new PDF3DViewCollection(a);

            PDFCosDictionary aDic = _dic[PDFNames.AN] as PDFCosDictionary;
            if (aDic != null)
            {
                // Animation stays null when /AN is missing or not a dictionary.
                _animInRes = new PDF3DAnimation(aDic);
            }
        }

        internal PDFCosDictionary ResolveDisk
        {
            get { return _dic; }
            set { _dic = value; }
        }
		
		/// <summary>
        /// Gets or sets the name of the format for the document.
        /// </summary>
        /// <value>The name of the format.</value>
        /// <remarks> Currently supported formats are U3D and PRC.
        /// </remarks>
        public PDF3DStreamFormat Format
		{
			get
			{
				PDF3DStreamFormat fmt = PDF3DStreamFormat.Unknown;
                // Any subtype other than /U3D or /PRC reads as Unknown, and Unknown cannot be
                // assigned back.
                string st = _dic.GetKeyValueAsString(PDFNames.Subtype, "");
                switch (st)
                {
                    case "/U3D":
                        fmt = PDF3DStreamFormat.U3D;
                        break;
                    case "/PRC":
                        fmt = PDF3DStreamFormat.PRC;
                        break;
                }
                return fmt;
			}
			set
			{
				switch(value)
				{
					case PDF3DStreamFormat.U3D:
						_dic[PDFNames.Subtype] = new PDFCosName("/U3D");
						break;
					case PDF3DStreamFormat.PRC:
						_dic[PDFNames.Subtype] = new PDFCosName("/PRC");
						break;
					default :
						throw new ArgumentException("Type must be U3D or PRC.");
				}
			}
		}
		
		/// <summary>
        /// Gets or sets the content of the stream.
        /// </summary>
        /// <value>The content.</value>
        /// <exception cref="System.ArgumentNullException"></exception>
        public byte[] Content
		{
			get
			{
				// Read from a dictionary that is not a stream, this throws a
				// NullReferenceException.
				return ((_dic as PDFCosStream).DecodedStream as PDFBlockStream).ToArray();
			}
			set
			{
				if (value == null)
				{
                    throw new ArgumentNullException("Content", "Content canot be null.");
				}
				(_dic as PDFCosStream).InternalStream = Filter.ConnectQueue((new MemoryStream(value)));
				_dic[PDFNames.Filter] = PDFNames.FlateDecode;
			}
		}
		
		/// <summary>
        /// Gets or sets the on instantiate action.
        /// </summary>
        /// <value>The on instantiate script.</value>
		public PDFJavaScriptBlock OnInstantiate
		{
			get
			{
				return _onInstantiateAction;
			}
			set
			{
				_onInstantiateAction = value;
				if (_onInstantiateAction != null)
				{
                    PDFCosDictionary jsDic = _onInstantiateAction.AddAddin[PDFNames.JS] as PDFCosDictionary;
					// Only the /JS entry of the script block is stored. The block object itself is
					// kept only in this wrapper, so a stream loaded from a file starts with
					// OnInstantiate as null.
					_dic[PDFNames.OnInstantiate] = jsDic;
				}
				else
				{
					_dic[PDFNames.OnInstantiate] = null;
				}
			}
		}
		
		/// <summary>
        /// Gets the view collection.
        /// </summary>
        /// <value>The view collection.</value>
        public PDF3DViewCollection Views
		{
			get
			{
				return _defaultViews;
			}
		}
		
		/// <summary>
        /// Gets or sets the default view.
        /// </summary>
        /// <value>The default view.</value>
        public PDF3DView DefaultView
		{
			get
			{
				return _defView;
			}
			set
			{
				// DefaultView, DefaultViewIndex and DefaultViewName all write the single /DV
				// entry, so the last setter called wins. DefaultView is cached in memory and does
				// not reflect later writes through the other two.
				_defView = value;
				if (_defView != null)
				{
					_dic[PDFNames.DV] = _defView.UncheckForm;
				}
				else
				{
					_dic[PDFNames.DV] = null;
				}
			}
		}
		
		/// <summary>
        /// Gets or sets the index of the default view.
        /// </summary>
        /// <value>The index of the default view.</value>
        public int DefaultViewIndex
		{
			get
			{
                // Returns -1 when /DV is absent.
                return _dic.RegisterWindow("/DV", -1);
			}
			set
			{
                _dic[PDFNames.DV] = new PDFCosNumber(value);
			}
		}
		
		/// <summary>
        /// Gets or sets the name of the default view.
        /// </summary>
        /// <value>The name of the default view.</value>
        public string DefaultViewName
		{
			get
			{
				return _dic.ReadString("/DV", null);
			}
			set
			{
                if (value != null)
				{
					_dic[PDFNames.DV] = new PDFCosString(value);
				}
				else
				{
					_dic[PDFNames.DV] = null;
				}
			}
		}
		
		/// <summary>
        /// Gets or sets the animation.
        /// </summary>
        /// <value>The animation.</value>
		public PDF3DAnimation Animation
		{
			get
			{
				return _animInRes;
			}
			set
			{
				_animInRes = value;
				if (_animInRes != null)
				{
					_dic[PDFNames.AN] = _animInRes.CloneServer;
				}
				else
				{
					_dic[PDFNames.AN] = null;
				}
			}
		}
    }
}
