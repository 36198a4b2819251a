/*
 * Works with a list of byte ranges and an embedded binary structure held in the inherited
 * PluginInfo dictionary. ClearPage turns the integer offsets stored under
 * ActivitySite.versionInstance into longs. SaveClient copies the ranges from a source to a target
 * stream, and EnableCommand hands them to a DomainToken to collect the covered bytes.
 * NavigateOptions decodes the bytes from GenerateDialog into a node list. AllocateStub and
 * AllocateMenu both walk that list through QuoteServer. Their results are cached in the
 * colorInitialized and childCaption fields inherited from VectorStack.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace GARSALIX.Applications.PDFXplorer
{
	public partial class DirectoryStack : VectorStack
	{
		internal DirectoryStack(MethodStack dictionary)
		{
			// Same construction as ContextInfo but with a different EditProcess setting.
			ResolveControl = new PluginInfo(dictionary);
			ResolveControl.EditProcess = FileStream.ProcessOutline(25157) != 0;
		}

		/// <summary>
		/// Exposes the same PluginInfo object that ResolveControl holds, typed as MethodStack.
		/// </summary>
		public MethodStack UpdateAction
		{
			get { return ResolveControl; }
		}

		public override X509Certificate2 AllocateStub
		{
			get
			{
				// A null lookup result leaves the cache null, so each later read decodes and
				// searches again until a certificate is found or one is assigned through the base
				// setter.
				if (colorInitialized == null)
				{
					DirectoryInvoker[] addins = NavigateOptions();

					colorInitialized = CheckMenuItem(addins);
				}

				return colorInitialized;
			}
		}

		public override MenuItemLoader AllocateMenu
		{
			get
			{
				// The field is recomputed on every read while it still holds this marker value, so
				// a lookup that returns the marker again is repeated on the next read.
				if (childCaption == (MenuItemLoader) FileStream.ProcessOutline(24805))
				{
					DirectoryInvoker[] addins = NavigateOptions();

					childCaption = AttachWindow(addins);
				}

				return childCaption;
			}
		}

		/// <summary>
		/// Returns null when the entry is missing or is not a SymbolTable.
		/// </summary>
		public string FormatConfig()
		{
			string client = null;

			SymbolTable obj = ResolveControl[ActivitySite.optionsEnabled] as SymbolTable;

			if (obj != null)
			{
				client = obj.CopyComponent;
			}

			return client;
		}

		public void SaveClient(Stream source, Stream target)
		{
			// ClearPage throws before anything is written if the range list is absent or
			// malformed.
			long[] offsets = ClearPage();
			byte[] updated = new byte[FileStream.ProcessOutline(24849)];

			// With exactly this many offsets, the FormatConfig string is written between the two
			// copied ranges. Otherwise the ranges are copied back to back.
			if (offsets.Length == FileStream.ProcessOutline(24853))
			{
				SortToolbar(source, offsets[FileStream.ProcessOutline(24857)], offsets[FileStream.ProcessOutline(24861)], target, updated);
				string client = FormatConfig();

				if (client != null)
				{
					BitmapHelper.FindCondition(target, client);
				}

				SortToolbar(source, offsets[FileStream.ProcessOutline(24865)], offsets[FileStream.ProcessOutline(24869)], target, updated);
			}
			else
			{
				// Entries are read as (offset, length) pairs, because SortToolbar uses its first
				// value as a position and its second as a byte count.
				for (int xselected = FileStream.ProcessOutline(24873); xselected < offsets.Length; xselected += FileStream.ProcessOutline(24881))
				{
					SortToolbar(source, offsets[xselected], offsets[xselected + FileStream.ProcessOutline(24877)], target, updated);
				}
			}
		}

		public byte[] EnableCommand(Stream source)
		{
			long[] offsets = ClearPage();
			DomainToken stream = new DomainToken(source, offsets);

			// The ranges go to DomainToken, which produces the byte array.
			return stream.AllocateStub();
		}

		public DirectoryInvoker[] NavigateOptions()
		{
			DirectoryInvoker[] target = null;

			// A null block yields a null array, which CheckMenuItem and AttachWindow treat like an
			// empty one.
			byte[] dataBlock = GenerateDialog();

			if (dataBlock != null)
			{
				List<OptionsLoader> elements = TemplateInfo.DisconnectBookmark(dataBlock, FileStream.ProcessOutline(24885));
				List<DirectoryInvoker> addins = new List<DirectoryInvoker>();

				TemplateInfo.DetachSolution(elements, addins);

				target = addins.ToArray();
			}

			return target;
		}

		/// <summary>
		/// Feeds the stream through the hash in buffer-sized blocks and keeps a running byte total.
		/// The block that brings the total to stream.Length goes to TransformFinalBlock instead of
		/// TransformBlock. HashAlgorithm.Hash is only available after that final call.
		/// </summary>
		private byte[] EditDockingPane(DomainToken stream, HashAlgorithm hashAlgorithm)
		{
			byte[] hash = null;
			byte[] buffer = new byte[FileStream.ProcessOutline(24889)];

			int count;
			int size = FileStream.ProcessOutline(24893);
			while ((count = stream.Read(buffer, FileStream.ProcessOutline(24909), buffer.Length)) > FileStream.ProcessOutline(24913))
			{
				size += count;

				if (size == stream.Length)
				{
					hashAlgorithm.TransformFinalBlock(buffer, FileStream.ProcessOutline(24897), count);
					continue;
				}

				hashAlgorithm.TransformBlock(buffer, FileStream.ProcessOutline(24901), count, buffer, FileStream.ProcessOutline(24905));
			}

			hash = hashAlgorithm.Hash;

			return hash;
		}

		private long[] ClearPage()
		{
			// Both a missing entry and one of another type end in the first exception.
			AspectFactory dlg = ResolveControl[ActivitySite.versionInstance] as AspectFactory;

			if (dlg == null)
			{
				throw new InvalidOperationException(DeploymentProvider.FindCondition(32664));
			}

			int[] rawOffsets = dlg.DeployFile();

			// The offset list is rejected if its length equals this value, or if the length has
			// the checked remainder under the modulus below.
			if (rawOffsets.Length == FileStream.ProcessOutline(24917))
			{
				throw new InvalidOperationException(DeploymentProvider.FindCondition(32777));
			}

			if (rawOffsets.Length % FileStream.ProcessOutline(24921) == FileStream.ProcessOutline(24925))
			{
				throw new InvalidOperationException(DeploymentProvider.FindCondition(32826));
			}

			long[] offsets = new long[rawOffsets.Length];

			// Widens the integers to long so they can be used directly as stream positions.
			for (int xselected = FileStream.ProcessOutline(24929); xselected < offsets.Length; xselected += FileStream.ProcessOutline(24933))
			{
				offsets[xselected] = rawOffsets[xselected];
			}

			return offsets;
		}

		private void SortToolbar(Stream source, long offset, long length, Stream target, byte[] buffer)
		{
			source.Position = offset;

			// Each request is capped at the remaining length, so at most length bytes are copied
			// from offset. For example, with a 4096-byte buffer and length 10000, the requests are
			// 4096, 4096 and 1808, then 0.
			for (int count = source.Read(buffer, FileStream.ProcessOutline(24937), Math.Min((int)length, buffer.Length));
				    count > FileStream.ProcessOutline(24949); 
				    count = source.Read(buffer, FileStream.ProcessOutline(24945), Math.Min((int)length, buffer.Length)))
			{
				target.Write(buffer, FileStream.ProcessOutline(24941), count);
				length = length - count;
			}
		}

		private X509Certificate2 CheckMenuItem(DirectoryInvoker[] objects)
		{
			// Only the element at one fixed index is examined. A null or empty array gives no
			// certificate.
			if (objects == null || objects.Length == FileStream.ProcessOutline(24953))
			{
				return null;
			}

			X509Certificate2 certificate = ListDatabase(objects[FileStream.ProcessOutline(24961)] as DialogLoader);

			return certificate;
		}

		/// <summary>
		/// Checks the node tree step by step and returns null at the first node that is missing or
		/// has the wrong type, tag or count. signedData is assigned before the later checks, so it
		/// can be non-null even when the return value is null. Callers use it only after a non-null
		/// return.
		/// </summary>
		private DialogLoader QuoteServer(DialogLoader contentInfo, out DialogLoader signedData)
		{
			signedData = null;

			if (contentInfo == null || contentInfo.Count == FileStream.ProcessOutline(24965))
			{
				return null;
			}

			WindowLoader pc = contentInfo[FileStream.ProcessOutline(24973)] as WindowLoader;

			if (pc == null)
			{
				return null;
			}

			// The type-identifier string must match exactly, or nothing further is decoded.
			if (pc.FindStore != DeploymentProvider.FindCondition(32925))
			{
				return null;
			}

			XmlFileInvoker targetCertificates = contentInfo[FileStream.ProcessOutline(24977)] as XmlFileInvoker;

			// A context-tagged wrapper whose masked tag (DetachEmulator) is above the bound is
			// rejected.
			if (targetCertificates == null || targetCertificates.DetachEmulator > FileStream.ProcessOutline(24981))
			{
				return null;
			}

			signedData = targetCertificates[FileStream.ProcessOutline(24989)] as DialogLoader;

			if (signedData == null || signedData.Count < FileStream.ProcessOutline(24993))
			{
				return null;
			}

			// This element is counted from the end of signedData, not from the start.
			AddinHelper certificates = signedData[signedData.Count - FileStream.ProcessOutline(25001)] as AddinHelper;

			// The Count test is compared with a boolean constant, so the branch depends on both.
			if (certificates == null || (certificates.Count == FileStream.ProcessOutline(25005)) == (FileStream.ProcessOutline(25009) != 0))
			{
				return null;
			}

			DialogLoader sequenceOfCertificates = certificates[FileStream.ProcessOutline(25017)] as DialogLoader;

			// The element count must fall inside the inclusive range given by the two bounds.
			if (sequenceOfCertificates == null || sequenceOfCertificates.Count < FileStream.ProcessOutline(25021) || sequenceOfCertificates.Count > FileStream.ProcessOutline(25025))
			{
				return null;
			}

			return sequenceOfCertificates;
		}

		private X509Certificate2 ListDatabase(DialogLoader contentInfo)
		{
			X509Certificate2 creator = null;
			DialogLoader targetCertificates;
			DialogLoader certificateChain = QuoteServer(contentInfo, out targetCertificates);

			if (certificateChain == null)
			{
				return null;
			}

			XmlFileInvoker targetSignerInfo = certificateChain[FileStream.ProcessOutline(25033)] as XmlFileInvoker;

			if (targetSignerInfo != null)
			{
				if (targetSignerInfo.DetachEmulator > FileStream.ProcessOutline(25037))
				{
					return null;
				}
			}
			else
			{
				// When the element at this index is not an XmlFileInvoker, a serial-number node is
				// taken from it and searched for among the entries of the signedData node that
				// QuoteServer returned.
				DialogLoader issuerAndSerialNumber = certificateChain[FileStream.ProcessOutline(25041)] as DialogLoader;

				if (issuerAndSerialNumber == null || (issuerAndSerialNumber.Count == FileStream.ProcessOutline(25045)) == (FileStream.ProcessOutline(25049) != 0))
				{
					return null;
				}

				NodeCollection serialNumber = issuerAndSerialNumber[FileStream.ProcessOutline(25057)] as NodeCollection;

				if (serialNumber == null) 
				{
					return null;
				}

				XmlFileInvoker signerInfos = targetCertificates[FileStream.ProcessOutline(25061)] as XmlFileInvoker;

				if (signerInfos == null || signerInfos.DetachEmulator > FileStream.ProcessOutline(25065))
				{
					return null;
				}

				// Entries that are too short, or that lack the identifier or number node, are
				// skipped. The search stops at the first entry whose number equals serialNumber.
				for (int xselected = FileStream.ProcessOutline(25073); xselected < signerInfos.Count; xselected += FileStream.ProcessOutline(25093))
				{
					DialogLoader signerInfo = signerInfos[xselected] as DialogLoader;

					if (signerInfo == null || signerInfo.Count <= FileStream.ProcessOutline(25077))
					{
						continue;
					}

					DialogLoader signerInfoId = signerInfo[FileStream.ProcessOutline(25085)] as DialogLoader;

					if (signerInfoId == null)
					{
						continue;
					}

					NodeCollection number = signerInfoId[FileStream.ProcessOutline(25089)] as NodeCollection;

					if (number == null)
					{
						continue;
					}

					if (serialNumber.Equals(number))
					{
						byte[] hidden = signerInfo.BuildLine();

						// The certificate is built from the bytes BuildLine returns. If those
						// bytes are not a valid certificate, the X509Certificate2 constructor
						// throws, and the exception passes out through AllocateStub.
						creator = new X509Certificate2(hidden);

						break;
					}
				}
			}

			return creator;
		}

		private MenuItemLoader AttachWindow(DirectoryInvoker[] objects)
		{
			// A null or empty array returns the default value without touching the node tree.
			if (objects == null || objects.Length == FileStream.ProcessOutline(25097))
			{
				return (MenuItemLoader) FileStream.ProcessOutline(25105);
			}

			MenuItemLoader localTimeZone = ReplaceWindow(objects[FileStream.ProcessOutline(25109)] as DialogLoader);

			return localTimeZone;
		}

		private MenuItemLoader ReplaceWindow(DialogLoader contentInfo)
		{
			MenuItemLoader timeZone = (MenuItemLoader) FileStream.ProcessOutline(25117);
			DialogLoader targetCertificates;
			DialogLoader certificateChain = QuoteServer(contentInfo, out targetCertificates);

			if (certificateChain == null)
			{
				return timeZone;
			}

			DialogLoader encapContentInfo = certificateChain[FileStream.ProcessOutline(25121)] as DialogLoader;

			if (encapContentInfo == null || (encapContentInfo.Count == FileStream.ProcessOutline(25125)) == (FileStream.ProcessOutline(25129) != 0))
			{
				return timeZone;
			}

			WindowLoader count = encapContentInfo[FileStream.ProcessOutline(25137)] as WindowLoader;

			if (count == null)
			{
				return timeZone;
			}

			string algorithm = count.FindStore;

			// Maps one of four identifier strings to a MenuItemLoader value. Any other string
			// keeps the default set at the top of the method.
			if (algorithm == DeploymentProvider.FindCondition(32966))
			{
				timeZone = (MenuItemLoader) FileStream.ProcessOutline(25141);
			}
			else if (algorithm == DeploymentProvider.FindCondition(32993))
			{
				timeZone = (MenuItemLoader) FileStream.ProcessOutline(25145);
			}
			else if (algorithm == DeploymentProvider.FindCondition(33038))
			{
				timeZone = (MenuItemLoader) FileStream.ProcessOutline(25149);
			}
			else if (algorithm == DeploymentProvider.FindCondition(33083))
			{
				timeZone = (MenuItemLoader) FileStream.ProcessOutline(25153);
			}

			return timeZone;
		}
	}
}
