/*
 * Lays out and writes one EmulatorDictionary instance as a node. ConnectionAttribute.OpenNetwork
 * creates these nodes, and ConfigService.LoadOutline calls their measure and write methods.
 * LoadOutline sums element advances and scales them by the tree's metrics. IncreaseXmlFile emits
 * element codes into the caller's byte buffer, flushes the buffer to the stream through
 * ClientHelper.TestCondition, and moves the position with DisposeDockingPane. index counts the
 * pending bytes, and the buffer is flushed before any individually placed element and again at the
 * end.
 */
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	internal class FunctionDesigner : NodeSettings
	{
		/// <summary>
		/// The instance whose parallel arrays are read by element index: LoadOutline (codes),
		/// DeployEditor (kinds) and ToggleBitmap (metrics). ToggleBitmap and DeployEditor must be
		/// at least as long as LoadOutline, or indexing throws.
		/// </summary>
		private EmulatorDictionary firstCategory;
		internal FunctionDesigner(string keywordsID, EmulatorDictionary windowAvailable, OptionsTree firstCategory) : base(keywordsID, firstCategory)
		{
			this.firstCategory = windowAvailable;
			// The direction is picked from the instance's BuildFile, and the node kind is fixed.
			previousLock = (NodeQueue)((int)windowAvailable.BuildFile == QueueHelper.SearchFile(1436574) ? QueueHelper.SearchFile(1436582) : QueueHelper.SearchFile(1436578));
			lastHandler = (AssemblyDictionary)QueueHelper.SearchFile(1436586);
		}
		
		internal EmulatorDictionary ListActivity
		{
			get 
			{
				return firstCategory;
			}
		}

		internal override double LoadOutline()
		{
			double body = QueueHelper.ToggleAssistant(1436318);
			DeviceManager device = (DeviceManager)(object)urlCollection;
			// address is a constant over the device's AllocateTemplate, turning summed advances
			// into tree units before SaveConnection scales them.
			double address = QueueHelper.ToggleAssistant(1436326) / device.AllocateTemplate;

			for (int i = QueueHelper.SearchFile(1436334); i < firstCategory.LoadOutline.Length; i += QueueHelper.SearchFile(1436338))
			{
				body += firstCategory.ToggleBitmap[i].DeployEditor;
			}

			return body * address * urlCollection.SaveConnection / QueueHelper.ToggleAssistant(1436342);
		}

		/// <summary>
		/// Parameters: keywordsID is the output stream and windowAvailable the scratch byte buffer.
		/// firstCategory is passed through to TreeNodeAttribute.DeployEditor when numbers are
		/// written.
		/// </summary>
		internal override bool IncreaseXmlFile(Stream keywordsID, byte[] windowAvailable, byte[] firstCategory, double lastHandler)
		{

			DeviceManager device = (DeviceManager)(object)urlCollection;
			
			double previous_byte_length = QueueHelper.ToggleAssistant(1436358);
			double previous_row_length = QueueHelper.ToggleAssistant(1436366);

			// Every position offset given to DisposeDockingPane is multiplied by this factor.
			double address2 = urlCollection.SaveConnection / device.AllocateTemplate;

			int index = QueueHelper.SearchFile(1436374);
			// With the ListActivity flag set, a PdfDictionary holding uriSet under
			// AspectSettings.logID is emitted first. ClientHelper.AttachToolbox is then called in
			// both end branches, so the two calls always pair.
			if (this.firstCategory.ListActivity)
			{
				PdfDictionary mime = new PdfDictionary();
				mime[AspectSettings.logID] = (PdfObject)new SolutionService(uriSet);
				ClientHelper.SplitActivator(keywordsID, LineManager.ExtractControl(416888), mime);
			}

			for (int i = QueueHelper.SearchFile(1436378); i < this.firstCategory.LoadOutline.Length; i += QueueHelper.SearchFile(1436554))
			{
				// Only elements whose DeployEditor code passes this test are emitted. Skipped
				// elements add nothing to previous_byte_length either.
				if ((this.firstCategory.DeployEditor[i] == QueueHelper.SearchFile(1436382) ? QueueHelper.SearchFile(1436394) : (this.firstCategory.DeployEditor[i] == QueueHelper.SearchFile(1436386) ? 1 : 0) == QueueHelper.SearchFile(1436390) ? 1 : 0) != 0)
				{
					device.QuoteAssembly(this.firstCategory.LoadOutline[i], this.firstCategory.DeployEditor[i]);

					// Elements with a large IncreaseXmlFile metric are placed on their own. The
					// pending run is flushed, the position is moved by the element's offsets, the
					// element is written, and the move is then undone.
					if ((uint)this.firstCategory.ToggleBitmap[i].IncreaseXmlFile > (uint)QueueHelper.SearchFile(1436406))
					{
						if (index > QueueHelper.SearchFile(1436410))
						{
							// Closes the pending run with a fixed byte, flushes it, and moves by
							// the advance accumulated so far. Then index and the accumulated
							// advance are reset for the next run.
							windowAvailable[index] = (byte)QueueHelper.SearchFile(1436418);
							index += QueueHelper.SearchFile(1436414);
							ClientHelper.TestCondition(keywordsID, windowAvailable, index);
							ClientHelper.DisposeDockingPane(keywordsID, previous_byte_length * address2, previous_row_length * address2);
							index = QueueHelper.SearchFile(1436422);
							previous_byte_length = QueueHelper.ToggleAssistant(1436426);
						}

						ClientHelper.DisposeDockingPane(keywordsID, this.firstCategory.ToggleBitmap[i].ToggleBitmap *
							address2, this.firstCategory.ToggleBitmap[i].IncreaseXmlFile * address2);
						windowAvailable[QueueHelper.SearchFile(1436434)] = (byte)QueueHelper.SearchFile(1436438);
						windowAvailable[QueueHelper.SearchFile(1436442)] = (byte)QueueHelper.SearchFile(1436446);
						TreeNodeAttribute.ExtractControl(this.firstCategory.LoadOutline[i], windowAvailable, QueueHelper.SearchFile(1436450));
						ClientHelper.TestCondition(keywordsID, windowAvailable, QueueHelper.SearchFile(1436454));
						// Negated offsets undo the move made just above, so later elements
						// continue from the same origin.
						ClientHelper.DisposeDockingPane(keywordsID, -this.firstCategory.ToggleBitmap[i].ToggleBitmap * address2, -this.firstCategory.ToggleBitmap[i].IncreaseXmlFile * address2);
						if (this.firstCategory.ToggleBitmap[i].DeployEditor > QueueHelper.SearchFile(1436458))
						{
							ClientHelper.DisposeDockingPane(keywordsID, this.firstCategory.ToggleBitmap[i].DeployEditor * address2, this.firstCategory.ToggleBitmap[i].LoadOutline * address2);
						}
					}
					else
					{
						// In a fresh run an opening byte is written before anything else.
						if (index == QueueHelper.SearchFile(1436462))
						{
							windowAvailable[index] = (byte)QueueHelper.SearchFile(1436470);
							index += QueueHelper.SearchFile(1436466);
						}
						// The element's ToggleBitmap metric is converted to an integer adjustment:
						// times a constant, over AllocateTemplate, plus a constant, then
						// truncated.
						int count = (int)(this.firstCategory.ToggleBitmap[i].ToggleBitmap * QueueHelper.ToggleAssistant(1436474) / device.AllocateTemplate + QueueHelper.ToggleAssistant(1436482));
						if ((uint)this.firstCategory.ToggleBitmap[i].ToggleBitmap > (uint)QueueHelper.SearchFile(1436490))
						{

							windowAvailable[index] = (byte)QueueHelper.SearchFile(1436498);
							index += QueueHelper.SearchFile(1436494);
							// TreeNodeAttribute.DeployEditor writes the adjustment into the buffer
							// and returns the new index, which the following bracket byte uses.
							index = TreeNodeAttribute.DeployEditor(-count, windowAvailable, index, firstCategory);
							windowAvailable[index] = (byte)QueueHelper.SearchFile(1436506);
							index += QueueHelper.SearchFile(1436502);
						}

						TreeNodeAttribute.ExtractControl(this.firstCategory.LoadOutline[i], windowAvailable, index);
						index += QueueHelper.SearchFile(1436510);

						// A second adjustment is written from the difference between the element's
						// DeployEditor and DeleteDomain metrics. Adding count back cancels the
						// earlier adjustment.
						if ((count != 0 ? QueueHelper.SearchFile(1436518) : (this.firstCategory.ToggleBitmap[i].DeployEditor == this.firstCategory.ToggleBitmap[i].DeleteDomain ? 1 : 0) == QueueHelper.SearchFile(1436514) ? 1 : 0) != 0)
						{
							int dif = (int)((this.firstCategory.ToggleBitmap[i].DeployEditor - this.firstCategory.ToggleBitmap[i].DeleteDomain) * QueueHelper.ToggleAssistant(1436522) / device.AllocateTemplate + QueueHelper.ToggleAssistant(1436530));
							windowAvailable[index] = (byte)QueueHelper.SearchFile(1436542);
							index += QueueHelper.SearchFile(1436538);
							index = TreeNodeAttribute.DeployEditor(-dif + count, windowAvailable, index, firstCategory);
							windowAvailable[index] = (byte)QueueHelper.SearchFile(1436550);
							index += QueueHelper.SearchFile(1436546);
						}
						// The advance is accumulated so the next flush can move the position past
						// this run.
						previous_byte_length += this.firstCategory.ToggleBitmap[i].DeployEditor;
					}
				}
			}

			// Flushes whatever run is still pending and moves past it. AttachToolbox is called
			// here, or in the else branch, whenever the flag is set.
			if (index > QueueHelper.SearchFile(1436558))
			{
				windowAvailable[index] = (byte)QueueHelper.SearchFile(1436566);
				index += QueueHelper.SearchFile(1436562);
				ClientHelper.TestCondition(keywordsID, windowAvailable, index);
				if (this.firstCategory.ListActivity)
				{
					ClientHelper.AttachToolbox(keywordsID);
				}
				ClientHelper.DisposeDockingPane(keywordsID, previous_byte_length * address2, previous_row_length * address2);
			}
			else if (this.firstCategory.ListActivity)
			{
				ClientHelper.AttachToolbox(keywordsID);
			}
			return QueueHelper.SearchFile(1436570) != 0;
		}
	}
}
