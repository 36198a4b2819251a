/*
 * Turns one text string into a list of aligned layout runs for a given OptionsTree. The
 * constructor applies three string replacements and converts the result to an int array with
 * TreeNodeAttribute.SearchFile. If BitmapAttribute.ExtractControl accepts the array, it is split
 * into runs; otherwise the whole array becomes one run. Each run becomes a ToolbarList in
 * keywordsID and an EmulatorDictionary at the same index in windowAvailable. OpenNetwork expands
 * each pair into FunctionDesigner nodes, DeleteDomain and DeployEditor trim runs from the front or
 * back, and LoadOutline sums and scales a measure. Every method relies on the two lists staying
 * the same length and aligned by index.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
	internal class ConnectionAttribute : NodeSettings
	{
		/// <summary>
		/// One ToolbarList per run, paired by index with windowAvailable; every removal touches
		/// both lists at the same position.
		/// </summary>
		private List<ToolbarList> keywordsID;
		private List<EmulatorDictionary> windowAvailable;
		/// <summary>
		/// The base constructor stores the text and tree and sets a default previousLock, which the
		/// body then replaces.
		/// </summary>
		internal ConnectionAttribute(string keywordsID, OptionsTree windowAvailable, NodeQueue firstCategory) : base(keywordsID, windowAvailable)
		{
			
			// This overrides the default the base constructor assigned, so the caller's
			// firstCategory decides the direction for this node.
			previousLock = firstCategory;
			string real_uri;

			// The three replacements run in order on the input, and the second one deletes its
			// matches outright; reordering them can change the text the later patterns see.
			real_uri = keywordsID.Replace(LineManager.ExtractControl(345188), LineManager.ExtractControl(28747));
			real_uri = real_uri.Replace(LineManager.ExtractControl(408223), "");
			real_uri = real_uri.Replace(LineManager.ExtractControl(348152), LineManager.ExtractControl(416879));
			
			List<AddinSettings> exspected = null;


			// This int array feeds both branches below; in the fallback branch the array itself is
			// stored, unsplit, on the single entry.
			int[] real_url = TreeNodeAttribute.SearchFile(real_uri);
			// On success the array is split through AssistantManager.NavigateAssembly, with a
			// VectorSite picked by comparing firstCategory against a constant, and
			// BitmapAttribute.SearchFile turns the result into AddinSettings runs.
			if (BitmapAttribute.ExtractControl(real_url))
			{
				AssistantManager tables;
				tables = AssistantManager.NavigateAssembly(
					real_url,
					(VectorSite)((int)firstCategory == QueueHelper.SearchFile(1436290) ?
						QueueHelper.SearchFile(1436298) :
						QueueHelper.SearchFile(1436294)));

				int file_columns = BitmapAttribute.RebuildToolbar(tables) ;

				exspected= BitmapAttribute.SearchFile(tables, firstCategory);
			}
			else
			{
				// Fallback: a single entry covers the whole array, with a fixed firstCategory
				// value.
				AddinSettings links_keywords = new AddinSettings();
				links_keywords.firstCategory = (NodeQueue)QueueHelper.SearchFile(1436302);
				links_keywords.lastHandler = real_url;

				exspected = new List<AddinSettings>();
				exspected.Add(links_keywords);
			}


			// The tree goes through object before the cast, so only a runtime DeviceManager
			// instance passes; any other OptionsTree throws InvalidCastException here.
			DeviceManager device = (DeviceManager)(object)windowAvailable;
			this.windowAvailable = new List<EmulatorDictionary>();
			Aspect bundle = new Aspect();
			// The runs are converted to ToolbarList entries; windowAvailable is filled below in
			// the same order so that index i refers to the same run in both lists.
			this.keywordsID = FunctionSettings.ExtractControl(exspected);
			for (int i = QueueHelper.SearchFile(1436306); i < this.keywordsID.Count; i += QueueHelper.SearchFile(1436310))
			{
				// Aspect builds each EmulatorDictionary from the run's SearchFile data, the
				// device, and two values from the run's RebuildToolbar.
				EmulatorDictionary connection_command = bundle.ExtractControl(this.keywordsID[i].SearchFile, device, this.keywordsID[i].RebuildToolbar.windowAvailable, this.keywordsID[i].RebuildToolbar.ToggleDialog);
				this.windowAvailable.Add(connection_command);
			}
			// The node kind is fixed for every ConnectionAttribute, whatever its input.
			lastHandler = (AssemblyDictionary)QueueHelper.SearchFile(1436314);
		}

		/// <summary>
		/// For each run, takes the instances from its EmulatorDictionary and the keyword strings
		/// from its ToolbarList. Each instance then becomes one FunctionDesigner, and all of them
		/// are returned in run order. The result is what ResourceLoader.AttachView hands to
		/// WindowEditor.
		/// </summary>
		internal override List<NodeSettings> OpenNetwork()
		{
			List<NodeSettings> busy_instances = new List<NodeSettings>();

			for (int i = QueueHelper.SearchFile(1436102); i < keywordsID.Count; i += QueueHelper.SearchFile(1436182))
			{  
				EmulatorDictionary command = windowAvailable[i];
				List<EmulatorDictionary> instances = command.AttachView();
				ToolbarList keywords = keywordsID[i];


				string[] instance_keywords = keywords.ToggleDialog();
				// When the run's RebuildToolbar.windowAvailable matches a constant, the keywords
				// are reversed; the same test later sets every node's CheckBookmark.
				if ((int)keywords.RebuildToolbar.windowAvailable == QueueHelper.SearchFile(1436106))
				{
					string[] reversed_keywords = new string[instance_keywords.Length];
					// j walks down from the end of the array, and each element is written to its
					// mirrored slot in the new array.
					for (int j = instance_keywords.Length - QueueHelper.SearchFile(1436110); (j < QueueHelper.SearchFile(1436122) ? 1 : 0) == QueueHelper.SearchFile(1436126); j -= QueueHelper.SearchFile(1436118))
					{
						reversed_keywords[instance_keywords.Length - j - QueueHelper.SearchFile(1436114)] = instance_keywords[j];
					}
					instance_keywords = reversed_keywords;
				}

				// keyword_index moves only for instances that take a keyword, so keywords pair
				// with those instances in order. If there are more such instances than keywords,
				// the array read throws IndexOutOfRangeException.
				int keyword_index = QueueHelper.SearchFile(1436130);
				for (int j = QueueHelper.SearchFile(1436134); j < instances.Count; j += QueueHelper.SearchFile(1436178))
				{
					FunctionDesigner aviilable_resource;
					// Flagged instances get one of two fixed strings, chosen from a DeleteDomain
					// element, plus an AttachView kind chosen from another element. They use no
					// keyword.
					if (instances[j].OpenNetwork)
					{
						string command_uri = instances[j].DeleteDomain[QueueHelper.SearchFile(1436138)] == QueueHelper.SearchFile(1436142) ? 
							LineManager.ExtractControl(1317) : 
							LineManager.ExtractControl(28747);
						aviilable_resource = new FunctionDesigner(command_uri, instances[j], urlCollection);
						aviilable_resource.AttachView = (AssemblyDictionary)(instances[j].DeleteDomain[QueueHelper.SearchFile(1436146)] == QueueHelper.SearchFile(1436150) ? QueueHelper.SearchFile(1436158) : QueueHelper.SearchFile(1436154));
					}
					else
					{
						aviilable_resource = new FunctionDesigner(instance_keywords[keyword_index], instances[j], urlCollection);
						keyword_index += QueueHelper.SearchFile(1436162);
					}

					aviilable_resource.CheckBookmark = (NodeQueue)((int)keywords.RebuildToolbar.windowAvailable == QueueHelper.SearchFile(1436166) ? QueueHelper.SearchFile(1436174) : QueueHelper.SearchFile(1436170));

					busy_instances.Add(aviilable_resource);
				}
			}
			return busy_instances;
		}

		/// <summary>
		/// Drops runs from the front while the first EmulatorDictionary's DeleteDomain array passes
		/// the length/value test. It stops at the first run that fails, or when the count reaches
		/// the bound.
		/// </summary>
		internal override void DeleteDomain(char[] keywordsID)
		{
			while (windowAvailable.Count > QueueHelper.SearchFile(1436214))
			{
				if ((windowAvailable[QueueHelper.SearchFile(1436186)].DeleteDomain.Length != QueueHelper.SearchFile(1436190) ? QueueHelper.SearchFile(1436206) : windowAvailable[QueueHelper.SearchFile(1436194)].DeleteDomain[QueueHelper.SearchFile(1436198)] > (uint)QueueHelper.SearchFile(1436202) ? 1 : 0) != 0)	
				{
					// The same index is removed from both lists so they stay aligned.
					windowAvailable.RemoveAt(QueueHelper.SearchFile(1436210));
					this.keywordsID.RemoveAt(QueueHelper.SearchFile(1436210));
				}
				else
				{
					return;
				}
			}
		}

		/// <summary>
		/// Mirror of DeleteDomain: trims from the back while the last run passes the same kind of
		/// test.
		/// </summary>
		internal override void DeployEditor(char[] keywordsID)
		{
			while (windowAvailable.Count > QueueHelper.SearchFile(1436246))
			{
				if ((windowAvailable[windowAvailable.Count - QueueHelper.SearchFile(1436218)].DeleteDomain.Length != QueueHelper.SearchFile(1436222) ? QueueHelper.SearchFile(1436238) : windowAvailable[windowAvailable.Count - QueueHelper.SearchFile(1436226)].DeleteDomain[QueueHelper.SearchFile(1436230)] > (uint)QueueHelper.SearchFile(1436234) ? 1 : 0) != 0)
				{
					windowAvailable.RemoveAt(windowAvailable.Count - QueueHelper.SearchFile(1436242));
					this.keywordsID.RemoveAt(this.keywordsID.Count - QueueHelper.SearchFile(1436242));
				}
				else
				{
					return;
				}
			}
		}

		/// <summary>
		/// Starts from a constant and adds each run's IncreaseXmlFile. It scales the sum by a
		/// constant divided by the device's AllocateTemplate, then by the tree's SaveConnection and
		/// SaveConfig over two further constants. A zero AllocateTemplate yields infinity or NaN
		/// rather than an exception, since the arithmetic is in double.
		/// </summary>
		internal override double LoadOutline()
		{
			double body = QueueHelper.ToggleAssistant(1436250);

			DeviceManager client = (DeviceManager)(object)urlCollection;

			double address = QueueHelper.ToggleAssistant(1436258) / client.AllocateTemplate;
			for (int i = QueueHelper.SearchFile(1436266); i < windowAvailable.Count; i += QueueHelper.SearchFile(1436270))
			{
				body += windowAvailable[i].IncreaseXmlFile;
			}
			double row_length = body * address * urlCollection.SaveConnection / QueueHelper.ToggleAssistant(1436274);
			row_length = row_length * urlCollection.SaveConfig / QueueHelper.ToggleAssistant(1436282);
			return row_length;
		}
	}
}
