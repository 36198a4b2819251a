/*
 * Base color-space class that wraps a PDF object and holds two descriptive strings, a StoreStream
 * value, an identifier string and a scratch byte buffer. The constructor fills these from
 * QueueHelper and LineManager calls, and DeviceNColorSpace assigns new values to three of them in
 * its own constructor after this one runs. SortEmulator(double[]) is the single-color path. It
 * passes through the four- and five-argument overloads into the virtual converter, which writes
 * into firstCategory, and then reads three bytes back from that buffer into a ConditionContext.
 * Every converter in this class has an empty body, so only a subclass that overrides the
 * five-argument SortEmulator produces real bytes.
 */
#pragma warning disable CS1591
using System;
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
	public partial class BitmapInvoker
	{
		/// <summary>
		/// Scratch output for SortEmulator(double[]). The same array is reused on every call, so
		/// overlapping calls on one instance overwrite each other's bytes.
		/// </summary>
		protected byte[] firstCategory;

		protected string lastHandler;

		protected string previousLock;

		private PdfObject loader;

		protected string urlCollection;

		protected StoreStream urlLength;

		internal BitmapInvoker(PdfObject loader)
		{
			this.loader = loader;
			urlLength = (StoreStream)QueueHelper.SearchFile(1335961);
			// The identifier is a prefix followed by a new GUID, formatted and upper-cased. Each
			// instance therefore gets a distinct value unless BuildDevice replaces it.
			urlCollection = LineManager.ExtractControl(371758) + System.Guid.NewGuid().ToString(LineManager.ExtractControl(351498)).ToUpper();
			lastHandler = LineManager.ExtractControl(371767);
			previousLock = LineManager.ExtractControl(29468);
			firstCategory = new byte[QueueHelper.SearchFile(1335965)];
		}

		internal string SelectResource
		{
			get
			{
				return lastHandler;
			}
		}

		internal string GenerateRegistry
		{
			get
			{
				return previousLock;
			}
		}

		/// <summary>
		/// Settable view of the same field that CheckDialog exposes read-only. DeviceNColorSpace
		/// reaches its array through this property.
		/// </summary>
		internal PdfObject DisconnectBitmap
		{
			get
			{
				return loader;
			}
			set
			{
				loader = value;
			}
		}

		public PdfObject CheckDialog
		{
			get
			{
				return loader;
			}
		}

		public virtual string BuildDevice
		{
			get
			{
				return urlCollection;
			}
			set
			{
				urlCollection = value;
			}
		}

		public StoreStream ExitDevice
		{
			get
			{
				return urlLength;
			}
		}

		public virtual int FormatTextFile
		{
			get
			{
				return QueueHelper.SearchFile(1335841);
			}
		}

		internal virtual StoreStream DisableOutline
		{
			get
			{
				return (StoreStream)QueueHelper.SearchFile(1335845);
			}
		}

		internal virtual ConditionContext SortEmulator(double[] components)
		{
			// Conversion writes into firstCategory at a looked-up offset, and the next line reads
			// three bytes back from that same buffer. The result depends on the override having
			// written those positions.
			SortEmulator(components, QueueHelper.SearchFile(1335849), firstCategory, QueueHelper.SearchFile(1335853));
			ConditionContext color = new ConditionContext(firstCategory[QueueHelper.SearchFile(1335857)], firstCategory[QueueHelper.SearchFile(1335861)], firstCategory[QueueHelper.SearchFile(1335865)]);
			return color;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SortEmulator(double[] components, int componentsOffset, byte[] output, int outputOffset)
		{
			SortEmulator(components, componentsOffset, output, outputOffset, QueueHelper.SearchFile(1335869));
		}

		/// <summary>
		/// Empty in this class, so output is left as it was. Subclasses supply the real conversion.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void SortEmulator(double[] components, int componentsOffset, byte[] output, int outputOffset, int cacheIndex)
		{
		}

		internal virtual void PublishReference(double[] components, int componentsOffset, double[] output, int outputOffset)
		{
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void IncreaseForm()
		{
		}

		/// <summary>
		/// Returns null here. DeviceNColorSpace overrides this to build a DeploymentStream.
		/// </summary>
		internal virtual MethodSerializer BatchBuildToolbar(double[] components)
		{
			return null;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static BitmapInvoker DeleteEditor(PdfObject loader)
		{
			// Delegates to the two-argument DeleteEditor overload with a looked-up second
			// argument.
			return DeleteEditor(loader, QueueHelper.SearchFile(1335873));
		}
	}
}
