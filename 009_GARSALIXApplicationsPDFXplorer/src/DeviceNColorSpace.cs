/*
 * A DeviceN color space wrapping a PDF array that holds colorant names, an alternate color space,
 * a transform and optional attributes. Converting to device bytes sends the components through the
 * transform and hands the result to the alternate space. The resulting bytes are cached so that
 * repeated inputs skip that work. colorCaches is indexed by a caller-chosen cacheIndex and keyed
 * on one component. byteColorCache is keyed on packed input bytes and must be created by
 * OpenStream before GenerateView runs. The transform, alternate and attributes setters write the
 * new object back into the wrapped array so the array and fields stay in step.
 */
using System;
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
	public class DeviceNColorSpace : BitmapInvoker
	{
		private VectorDictionary transform;

		private PackageStack colorants;

		private BitmapInvoker alternate;

		private BookmarkInfo attributes;

		/// <summary>
		/// One dictionary per cache slot. The parsing constructor fills cacheCount slots, while the
		/// parameterless one fills only one, so cacheIndex must name a filled slot.
		/// </summary>
		private System.Collections.Generic.Dictionary<double, byte[]>[] colorCaches;

		/// <summary>
		/// Null until OpenStream runs, and GenerateView reads it without a check.
		/// </summary>
		private System.Collections.Generic.Dictionary<long, byte[]> byteColorCache;

		/// <summary>
		/// Transform input for GenerateView. Only the first count entries are rewritten per call,
		/// so later entries keep values from earlier calls.
		/// </summary>
		private double[] normalizedComponents;

		/// <summary>
		/// Reads the names, alternate, transform and, when the array is long enough, attributes
		/// from looked-up positions of the wrapped array.
		/// </summary>
		internal DeviceNColorSpace(PdfArray array, int cacheCount) : base(array)
		{
			PdfArray namesArray = CopyProcess[QueueHelper.SearchFile(1337009)] as PdfArray;
			colorants = new PackageStack(namesArray);
			PdfObject alternateObject = CopyProcess.QuoteAssembly(QueueHelper.SearchFile(1337013));
			alternate = BitmapInvoker.DeleteEditor(alternateObject);
			PdfDictionary transformObject = CopyProcess[QueueHelper.SearchFile(1337017)] as PdfDictionary;
			// A missing or non-dictionary transform entry leaves transform null, so every
			// conversion method throws NullReferenceException until DisableAddin is set.
			if (transformObject != null)
			{
				transform = VectorDictionary.ExitProject(transformObject);
			}
			if (CopyProcess.JoinTextFile > QueueHelper.SearchFile(1337021))
			{
				PdfDictionary attributesObject = CopyProcess[QueueHelper.SearchFile(1337025)] as PdfDictionary;
				if (attributesObject != null)
				{
					attributes = new BookmarkInfo(attributesObject);
				}
			}
			// Assigns new values to three fields that the BitmapInvoker constructor set.
			urlLength = (StoreStream)QueueHelper.SearchFile(1337029);
			lastHandler = LineManager.ExtractControl(372348);
			previousLock = LineManager.ExtractControl(372355);
			colorCaches = new System.Collections.Generic.Dictionary<double, byte[]>[cacheCount];
			for (int i = QueueHelper.SearchFile(1337033); i < cacheCount; i += QueueHelper.SearchFile(1337037))
			{
				colorCaches[i] = new System.Collections.Generic.Dictionary<double, byte[]>();
			}
		}

		/// <summary>
		/// Builds a default space from scratch. It creates a fresh names array, a BookmarkFactory
		/// alternate and a PackageOptions transform with looked-up domain, range and data, and
		/// registers each on the wrapped array through CheckDeployment.
		/// </summary>
		public DeviceNColorSpace() : base(new PdfArray())
		{
			CopyProcess.CheckDeployment(new GroupEditor(LineManager.ExtractControl(22718)));
			PdfArray namesArray = new PdfArray();
			CopyProcess.CheckDeployment(namesArray);
			colorants = new PackageStack(namesArray);
			alternate = new BookmarkFactory();
			CopyProcess.CheckDeployment(alternate.DisconnectBitmap);
			transform = new PackageOptions();
			double[] domain = new double[QueueHelper.SearchFile(1337041)];
			domain[QueueHelper.SearchFile(1337045)] = QueueHelper.ToggleAssistant(1337049);
			transform.ListActivity = domain;
			double[] range = new double[QueueHelper.SearchFile(1337057)];
			QueueHelper.BuildFile(range, 1337061);
			transform.AttachView = range;
			PackageOptions options = transform as PackageOptions;
			byte[] data = new byte[QueueHelper.SearchFile(1337126)];
			QueueHelper.BuildFile(data, 1337130);
			options.CheckBookmark = data;
			CopyProcess.CheckDeployment(transform.IncreaseXmlFile);
			urlLength = (StoreStream)QueueHelper.SearchFile(1337144);
			lastHandler = LineManager.ExtractControl(372348);
			previousLock = LineManager.ExtractControl(372355);
			colorCaches = new System.Collections.Generic.Dictionary<double, byte[]>[QueueHelper.SearchFile(1337148)];
			colorCaches[QueueHelper.SearchFile(1337152)] = new System.Collections.Generic.Dictionary<double, byte[]>();
		}

		internal PdfArray CopyProcess
		{
			get
			{
				return DisconnectBitmap as PdfArray;
			}
		}

		public VectorDictionary DisableAddin
		{
			get
			{
				return transform;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException(LineManager.ExtractControl(372073), LineManager.ExtractControl(372100));
				}
				transform = value;
				// Keeps the wrapped array in step with the field.
				CopyProcess[QueueHelper.SearchFile(1336849)] = transform.IncreaseXmlFile;
			}
		}
		public PackageStack UncheckDevice
		{
			get
			{
				return colorants;
			}
		}
		public BitmapInvoker ToggleMenu
		{
			get
			{
				return alternate;
			}
			set
			{
				if (value == null)
				{
					throw new System.ArgumentNullException(LineManager.ExtractControl(372157), LineManager.ExtractControl(372196));
				}
				alternate = value;
				CopyProcess[QueueHelper.SearchFile(1336853)] = alternate.DisconnectBitmap;
			}
		}
		public BookmarkInfo LoadConnection
		{
			get
			{
				return attributes;
			}
			set
			{
				// The existing entry is removed either when value is non-null and a looked-up flag
				// is set, or when value is null and the array length equals a looked-up count. A
				// non-null value is then stored at a looked-up index.
				if ((value != null ? QueueHelper.SearchFile(1336861) : (CopyProcess.JoinTextFile == QueueHelper.SearchFile(1336857) ? 1 : 0)) != 0)
				{
					CopyProcess.DisposeDockingPane(QueueHelper.SearchFile(1336865));
				}
				attributes = value;
				if (attributes != null)
				{
					CopyProcess[QueueHelper.SearchFile(1336869)] = attributes.ExtractControl;
				}
			}
		}
		public override int FormatTextFile
		{
			get
			{
				// The component count is the number of colorant names.
				return colorants.Count;
			}
		}
		internal override StoreStream DisableOutline
		{
			get
			{
				return alternate.DisableOutline;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SortEmulator(double[] components, int componentsOffset, byte[] output, int outputOffset, int cacheIndex)
		{
			// Inputs longer than a looked-up length skip the cache. The whole components array
			// goes to the transform regardless of componentsOffset.
			if (components.Length > QueueHelper.SearchFile(1336873))
			{
				double[] converted = transform.BuildFile(components);
				alternate.SortEmulator(converted, QueueHelper.SearchFile(1336877), output, outputOffset);
			}
			else
			{
				// The key is a single component, so inputs that differ only in other components
				// share one entry. A hit copies the cached bytes out. A miss converts, then stores
				// a copy of the output bytes under that key.
				if (colorCaches[cacheIndex].ContainsKey(components[QueueHelper.SearchFile(1336881)]))
				{
					byte[] cached = colorCaches[cacheIndex][components[QueueHelper.SearchFile(1336885)]];
					for (int i = QueueHelper.SearchFile(1336889); i < QueueHelper.SearchFile(1336897); i += QueueHelper.SearchFile(1336893))
					{
						output[outputOffset + i] = cached[i];
					}
				}
				else
				{
					double[] converted = transform.BuildFile(components);
					alternate.SortEmulator(converted, QueueHelper.SearchFile(1336901), output, outputOffset);
					byte[] cached = new byte[QueueHelper.SearchFile(1336905)];
					for (int i = QueueHelper.SearchFile(1336909); i < QueueHelper.SearchFile(1336917); i += QueueHelper.SearchFile(1336913))
					{
						cached[i] = output[outputOffset + i];
					}
					colorCaches[cacheIndex][components[QueueHelper.SearchFile(1336921)]] = cached;
				}
			}
		}

		internal override void PublishReference(double[] components, int componentsOffset, double[] output, int outputOffset)
		{
			double[] converted = transform.BuildFile(components);
			alternate.PublishReference(converted, QueueHelper.SearchFile(1336925), output, outputOffset);
		}
		internal override MethodSerializer BatchBuildToolbar(double[] components)
		{
			// Copies exactly FormatTextFile values, so components needs at least that many
			// entries, and any extras are ignored.
			DeploymentStream color = new DeploymentStream(this);
			color.UncheckTextFile = new double[FormatTextFile];
			System.Array.Copy(components, color.UncheckTextFile, color.UncheckTextFile.Length);
			return color;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void OpenStream()
		{
			byteColorCache = new System.Collections.Generic.Dictionary<long, byte[]>();
			normalizedComponents = new double[QueueHelper.SearchFile(1336929)];
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void GenerateView(byte[] input, int inputOffset, int count, byte[] output, int outputOffset)
		{
			// count above a looked-up maximum throws. count is not checked against the length of
			// normalizedComponents.
			if (count > QueueHelper.SearchFile(1336933))
			{
				throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(372265));
			}
			long key = QueueHelper.SearchFile(1336937);
			// Each byte is ORed into the key and the key is then shifted, which packs the bytes in
			// order. Once more bits are packed than a long holds, the earliest bytes fall off the
			// top and different inputs can share a key.
			for (int i = QueueHelper.SearchFile(1336941); i < count; i += QueueHelper.SearchFile(1336957))
			{
				normalizedComponents[i] = input[i + inputOffset] / QueueHelper.ToggleAssistant(1336945);
				key |= input[i + inputOffset];
				key = key << QueueHelper.SearchFile(1336953);
			}
			// A hit copies three cached bytes. A miss converts through the transform and the
			// alternate space, then caches those three output bytes under the key.
			if (byteColorCache.ContainsKey(key))
			{
				byte[] cached = byteColorCache[key];
				output[outputOffset] = cached[QueueHelper.SearchFile(1336961)];
				output[outputOffset + QueueHelper.SearchFile(1336965)] = cached[QueueHelper.SearchFile(1336969)];
				output[outputOffset + QueueHelper.SearchFile(1336973)] = cached[QueueHelper.SearchFile(1336977)];
			}
			else
			{
				double[] converted = transform.BuildFile(normalizedComponents);
				alternate.SortEmulator(converted, QueueHelper.SearchFile(1336981), output, outputOffset);
				byte[] cached = new byte[QueueHelper.SearchFile(1336985)];
				cached[QueueHelper.SearchFile(1336989)] = output[outputOffset];
				cached[QueueHelper.SearchFile(1336993)] = output[outputOffset + QueueHelper.SearchFile(1336997)];
				cached[QueueHelper.SearchFile(1337001)] = output[outputOffset + QueueHelper.SearchFile(1337005)];
				byteColorCache[key] = cached;
			}
		}
	}
}
