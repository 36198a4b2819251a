/*
 * Loads an XML document from a stream and keeps three results produced by running OptionsSettings
 * over it. AddPage opens a file and delegates to DisableVector, which builds the object, parses
 * the stream, and disposes the stream when a path was supplied. A parse failure propagates to the
 * caller, and no object is returned.
 */
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Xml;

namespace GARSALIX.Applications.PDFXplorer
{
	partial class WindowToken
	{
		// fields
		private bool wrapperSet;
		private string colorInitialized;
		private string childCaption;
		private PathToken idInstance;
		private List<XmlNode> currentCategory;

		// constructors
		internal WindowToken()
		{
			wrapperSet = FileStream.ProcessOutline(24673) != 0;
			colorInitialized = "";
		}

		internal WindowToken(Stream stream)
		{
			this.wrapperSet = FileStream.ProcessOutline(24677) != 0;
			colorInitialized = "";
			// Parsing in the constructor means a malformed stream makes construction itself throw.
			AttachControl(stream);
		}

		// properties
		internal string AllocateMenu
		{
			get { return colorInitialized; }
			set { colorInitialized = value; }
		}

		internal string GenerateLine
		{
			get { return childCaption; }
		}

		internal PathToken ReplaceFunction
		{
			get { return idInstance; }
		}

		internal List<XmlNode> ResolveControl
		{
			get { return currentCategory; }
		}

		// static public methods
		internal static WindowToken AddPage(string path)
		{
			// The mode, access and share values are taken from constants and cast to the
			// FileStream enums.
			System.IO.FileStream top = new System.IO.FileStream(path, (FileMode)FileStream.ProcessOutline(24649), (FileAccess)FileStream.ProcessOutline(24653), (FileShare)FileStream.ProcessOutline(24657));

			return DisableVector(path, top);
		}

		internal static WindowToken DisableVector(Stream stream)
		{
			return DisableVector(null, stream);
		}

		internal static WindowToken DisableVector(string path, Stream stream)
		{
			WindowToken ext = new WindowToken();

			try
			{
				ext.AttachControl(stream);
			}

			finally
			{
				// Any non-null path makes this method dispose the caller's stream, even when
				// AttachControl throws; the single-argument overload passes null.
				if (path != null)
				{
					stream.Dispose();
				}
			}

			return ext;
		}

		// public methods
		public void FindStore()
		{
			DetachEmulator(FileStream.ProcessOutline(24661) != 0);
		}

		// protected methods
		protected void AttachControl(Stream stream)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(stream);

			OptionsSettings rt = new OptionsSettings(doc);

			// ReplaceFunction runs before the three results are read, because they are taken from
			// rt afterward. Reading them first would capture whatever rt held before processing.
			rt.ReplaceFunction();
			idInstance = rt.AllocateStub;
			currentCategory = rt.AllocateMenu;
			childCaption = rt.GenerateLine;
		}
	}
}
