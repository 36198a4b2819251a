/*
 * Walks a PDF content stream in one of two modes chosen by IncreaseSelection, which must be set
 * before parsing starts. When it is false, each qualifying marked-content property list adds a
 * string to BatchBuildPlugin, qualifying XObjects are parsed by a child instance whose strings are
 * merged in, and inline image data is skipped. When it is true, the raw bytes of each operator are
 * copied into SplitSolution, except for qualifying marked-content sections, which are left out
 * together with their closing operator.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
	using GARSALIX.Components.PDF4NET.Content;
	using GARSALIX.Components.PDF4NET.Core;
	using GARSALIX.Components.PDF4NET.Core.Cos;
	using GARSALIX.Components.PDF4NET.Graphics.Operators;
	using System;
	using System.Collections.Generic;

	internal class PathFactory : PDFContentParser
	{
		private bool nextTimer;
		/// <summary>
		/// Reusable 16384-byte buffer for copying operator bytes into nameHeader.
		/// </summary>
		private byte[] firstColor;
		private PDFBlockStream nameHeader;
		/// <summary>
		/// Marked-content nesting depth inside a dropped section; zero means the current operator
		/// is outside one.
		/// </summary>
		private int wrapperCache;
		/// <summary>
		/// Stream offset where the open dropped section began, or -1 when none is open.
		/// </summary>
		private long timerInitialized;
		private List<string> childAddress;

		internal PathFactory()
		{
			this.childAddress = new List<string>();
			this.nameHeader = new PDFBlockStream();
			this.firstColor = new byte[0x4000];
			this.wrapperCache = 0;
			this.timerInitialized = -1L;
		}

		internal bool IncreaseSelection
		{
			get
			{
				return this.nextTimer;
			}
			set
			{
				this.nextTimer = value;
			}
		}

		internal PDFBlockStream SplitSolution
		{
			get
			{
				return this.nameHeader;
			}
			set
			{
				this.nameHeader = value;
			}
		}

		internal List<string> BatchBuildPlugin
		{
			get
			{
				return this.childAddress;
			}
		}

		public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
		{
			if (this.nextTimer)
			{
				this.FindFunction(op, doubleOperands, objectOperands);
			}
			else
			{
				this.SortDockingPane(op, doubleOperands, objectOperands);
			}
		}

		internal void SortDockingPane(PDFContentStreamOperatorType pathDisposed, double[] dataHeader, List<PDFCosObject> uriHeader)
		{
			if (pathDisposed == PDFContentStreamOperatorType.DisplayXObject)
			{
				PDFCosName name = uriHeader[0] as PDFCosName;
				// The first operand is taken as the XObject's resource name.
				PDFCosStream stream = base.FindXObjectInResources(base.context as PDFCosDictionary, name);
				if (stream != null)
				{
					if (stream.TestFile(NetworkStream.PrintReference(494), "") == NetworkStream.PrintReference(13740))
					{
						PathFactory factory = new PathFactory();
						// The form stream is linked to the current context only while the child
						// parses it and is unlinked afterwards.
						stream[PDFNames.Parent] = base.context as PDFCosDictionary;
						factory.Context = stream;
						factory.IncreaseSelection = this.nextTimer;
						factory.ParseContent(stream.DecodedStream, false, true);
						stream[PDFNames.Parent] = null;
						for (int i = 0; i < factory.BatchBuildPlugin.Count; i++)
						{
							this.childAddress.Add(factory.BatchBuildPlugin[i]);
						}
					}
				}
			}
			else if (pathDisposed == PDFContentStreamOperatorType.BeginImage)
			{
				PDFCosDictionary dictionary = base.sessionHeader.QuoteDirectory(base.workBuffer, 0L, 0);
				// A CR (13) immediately followed by LF (10) is consumed as a single line break
				// before the image data.
				int num = base.sessionHeader.CloneFile.ReadByte();
				if (num == 13)
				{
					if (base.sessionHeader.CloneFile.Peek() == 10)
					{
						num = base.sessionHeader.CloneFile.ReadByte();
					}
				}
				int num2 = 0;
				// Scans byte by byte, keeping the previous byte in num2. It stops after a 0x45
				// byte followed by 0x49 when the byte after that passes DetachIcon and the byte
				// before passes DetachIcon or is 0x3e or 0x7e. Otherwise it runs to the end of the
				// stream (-1).
				while (num != -1)
				{
					if (num == 0x45)
					{
						num = base.sessionHeader.CloneFile.ReadByte();
						if ((num == 0x49) && AssistantEditor.DetachIcon(base.sessionHeader.CloneFile.Peek()) && (AssistantEditor.DetachIcon(num2) || (num2 == 0x3e) || (num2 == 0x7e)))
						{
							return;
						}
					}
					num2 = num;
					num = base.sessionHeader.CloneFile.ReadByte();
				}
			}
			else if ((pathDisposed == PDFContentStreamOperatorType.BeginMarkedContentPropertyList) && (uriHeader.Count > 1))
			{
				PDFCosDictionary properties = uriHeader[1] as PDFCosDictionary;
				if ((properties != null) && (properties.TestFile(NetworkStream.PrintReference(494), "") == NetworkStream.PrintReference(100433)))
				{
					string str = properties.TestFile(NetworkStream.PrintReference(98263), "");
					if (str != "")
					{
						this.childAddress.Add(str);
					}
				}
			}
		}

		internal void FindFunction(PDFContentStreamOperatorType pathDisposed, double[] dataHeader, List<PDFCosObject> uriHeader)
		{
			PDFCosDictionary dictionary;
			// Length of the current operator's raw bytes, computed before any state changes.
			long num = base.operatorEndIndex - base.operatorStartIndex;
			if (pathDisposed == PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
			{
				// Inside a dropped section, any nested begin only deepens the count, so a matching
				// inner dictionary does not restart the section.
				if (this.wrapperCache > 0)
				{
					this.wrapperCache++;
				}
				else if (uriHeader.Count > 1)
				{
					dictionary = uriHeader[1] as PDFCosDictionary;
					if (dictionary != null)
					{
						if (dictionary.TestFile(NetworkStream.PrintReference(494), "") == NetworkStream.PrintReference(100433))
						{
							this.wrapperCache++;
							this.timerInitialized = base.operatorStartIndex;
						}
					}
				}
			}
			else if (pathDisposed == PDFContentStreamOperatorType.BeginMarkedContent)
			{
				if (this.wrapperCache > 0)
				{
					this.wrapperCache++;
				}
			}
			else if ((pathDisposed == PDFContentStreamOperatorType.EndMarkedContent) && (this.wrapperCache > 0))
			{
				this.wrapperCache--;
			}
			if (this.wrapperCache == 0)
			{
				// Example: matching BDC, q, EMC. The BDC sets the depth to 1, so it is not copied.
				// q is not copied either. The EMC drops the depth to 0, but timerInitialized is
				// still set, so it is skipped and the offset is then reset to -1. An unmatched EMC
				// at depth 0 is copied as usual.
				if ((pathDisposed != PDFContentStreamOperatorType.EndMarkedContent) || ((pathDisposed == PDFContentStreamOperatorType.EndMarkedContent) && (this.timerInitialized < 0L)))
				{
					base.HandleOperator(pathDisposed, dataHeader, uriHeader);
					// Seeks back to the operator's start so its exact source bytes are copied in
					// chunks no larger than firstColor.
					base.sessionHeader.CloneFile.Position = base.operatorStartIndex;
					while (num > 0L)
					{
						int count = (int) Math.Min(num, (long) this.firstColor.Length);
						count = base.sessionHeader.CloneFile.Read(this.firstColor, 0, count);
						this.nameHeader.Write(this.firstColor, 0, count);
						num -= count;
					}
				}
				if ((pathDisposed == PDFContentStreamOperatorType.EndMarkedContent) && (this.timerInitialized >= 0L))
				{
					this.timerInitialized = -1L;
				}
			}
		}
	}
}
