using System;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// One shaping call (written from DeviceDesigner.RebuildToolbar): the plan, the font, the
	/// buffer, and the direction the buffer had when the call began (DeleteDomain), which the
	/// buffer gets back at the end.
	/// </summary>
	internal class ShapingCall
	{
		internal ShapingCall(IconProvider keywordsID, ReferenceContext windowAvailable, GlyphBuffer firstCategory)
		{
			Plan = keywordsID;
			Font = windowAvailable;
			BuildFile = firstCategory;
		}

		internal IconProvider Plan { get; private set; }
		internal ReferenceContext Font { get; private set; }
		internal GlyphBuffer BuildFile { get; private set; }
		internal XmlFileHelper DeleteDomain { get; set; }
	}

	/// <summary>
	/// The steps of a shaping call, in the order DeviceDesigner.RebuildToolbar runs them (written
	/// from that caller): set-up, character properties, the dotted circle before a leading mark,
	/// clusters, native direction, substitution, positioning, hiding default-ignorables and
	/// spreading the break flags over clusters. The lookups themselves are the map's
	/// (OptionsAttribute) and NetworkAttribute's.
	/// </summary>
	internal static class ShapingSteps
	{
		private const int BeginningOfText = 1, NoDottedCircle = 0x10, DottedCircle = 0x25CC, Space = 0x20;

		internal static void ExtractControl(ShapingCall keywordsID)
		{
			keywordsID.DeleteDomain = keywordsID.BuildFile.DisconnectBitmap.windowAvailable;
			keywordsID.BuildFile.pathCollection = 0;
		}

		internal static void SearchFile(GlyphBuffer keywordsID)
		{
			for (int i = 0; i < keywordsID.UncheckTextFile; i++)
				keywordsID.NavigateAssembly[i].SearchLine(keywordsID);
		}

		/// <summary>A text that starts with a mark gets a dotted circle for it to sit on.</summary>
		internal static void RebuildToolbar(GlyphBuffer keywordsID, ReferenceContext windowAvailable)
		{
			if ((keywordsID.versionMap & NoDottedCircle) != 0 || (keywordsID.versionMap & BeginningOfText) == 0 || keywordsID.UncheckTextFile == 0
				|| !keywordsID.NavigateAssembly[0].ExitDevice() || !windowAvailable.QuoteRegistry(DottedCircle))
				return;
			keywordsID.AttachToolbox();
			keywordsID.SelectResource = 0;
			keywordsID.FindDialog(DottedCircle);
			PcitureHelper circle = keywordsID.ExitTemplate();
			circle.ExitProject = DottedCircle;
			circle.SearchLine(keywordsID);
			keywordsID.DisposeDockingPane();
		}

		/// <summary>A mark or other continuation joins the cluster of the character before it.</summary>
		internal static void ToggleDialog(GlyphBuffer keywordsID)
		{
			PcitureHelper[] info = keywordsID.NavigateAssembly;
			int start = 0;
			for (int i = 1; i <= keywordsID.UncheckTextFile; i++)
			{
				if (i < keywordsID.UncheckTextFile && info[i].OpenStream())
					continue;
				if (keywordsID.CopyProcess == 0)
					keywordsID.TestNetwork(start, i);
				else
					keywordsID.SaveConnection(start, i);
				start = i;
			}
		}

		/// <summary>A horizontal run against its script's direction is turned round.</summary>
		internal static void ToggleAssistant(GlyphBuffer keywordsID)
		{
			SymbolToken props = keywordsID.DisconnectBitmap;
			XmlFileHelper native = RegistryConverter.AttachView(props.ToggleDialog);
			if (RegistryConverter.IncreaseXmlFile(props.windowAvailable) && RegistryConverter.IncreaseXmlFile(native) && props.windowAvailable != native)
			{
				NetworkAttribute.AttachView(keywordsID);
				props.windowAvailable = RegistryConverter.ListActivity(props.windowAvailable);
			}
		}

		/// <summary>Marks in canonical order, glyphs for the characters, the masks, then the substitutions.</summary>
		internal static void ListActivity(ShapingCall keywordsID)
		{
			GlyphBuffer buffer = keywordsID.BuildFile;
			PcitureHelper[] info = buffer.NavigateAssembly;
			int count = buffer.UncheckTextFile;
			for (int i = 0; i < count; i++)
			{
				if (info[i].DisconnectBitmap() == 0)
					continue;
				int end = i + 1;
				while (end < count && info[end].DisconnectBitmap() != 0)
					end++;
				PcitureHelper[] before = new PcitureHelper[end - i];
				Array.Copy(info, i, before, 0, before.Length);
				RegistryConverter.RebuildToolbar(info, i, end - i, new PcitureHelper.AddinEditor());
				for (int j = 0; j < before.Length; j++)
					if (before[j] != info[i + j])
					{
						buffer.TestNetwork(i, end);
						break;
					}
				i = end;
			}
			int[] codes = new int[count];
			for (int i = 0; i < count; i++)
				codes[i] = info[i].ExitProject;
			int[] glyphs = keywordsID.Font.EditPage(codes, null);
			int mask = keywordsID.Plan.SaveComponent.ToggleBitmap;
			for (int i = 0; i < count; i++)
			{
				info[i].AttachView = glyphs[i];
				info[i].CheckBookmark = mask;
			}
			keywordsID.Plan.UncheckTextFile.OrderTreeNode(keywordsID.Plan, buffer, keywordsID.Font);
			NetworkAttribute.CheckBookmark(keywordsID.Font, buffer);
			keywordsID.Plan.ExitTemplate(keywordsID.Font, buffer);
		}

		/// <summary>Advances from the font, then the positioning lookups (or the kerning table).</summary>
		internal static void AttachView(ShapingCall keywordsID)
		{
			GlyphBuffer buffer = keywordsID.BuildFile;
			ReferenceContext font = keywordsID.Font;
			buffer.QuoteRegistry();
			XmlFileHelper direction = buffer.DisconnectBitmap.windowAvailable;
			if (RegistryConverter.IncreaseXmlFile(direction))
				for (int i = 0; i < buffer.UncheckTextFile; i++)
					buffer.SearchLine[i].DeployEditor = buffer.SearchLine[i].DeleteDomain = font.JoinEmulator(buffer.NavigateAssembly[i].AttachView);
			NetworkAttribute.ResolvePane(font, buffer);
			if (keywordsID.Plan.AllocateTemplate)
				keywordsID.Plan.SaveComponent.PublishReference(keywordsID.Plan, font, buffer);
			else if (keywordsID.Plan.AttachProcess)
				NetworkAttribute.DisableOutline(keywordsID.Plan, font, buffer);
			NetworkAttribute.OpenOutline(font, buffer);
			NetworkAttribute.JoinStub(font, buffer);
			if (RegistryConverter.OpenNetwork(direction))
			{
				Array.Reverse(buffer.NavigateAssembly, 0, buffer.UncheckTextFile);
				Array.Reverse(buffer.SearchLine, 0, buffer.UncheckTextFile);
			}
		}

		/// <summary>Default-ignorable characters become a space glyph that takes no room.</summary>
		internal static void ExitProject(ShapingCall keywordsID)
		{
			GlyphBuffer buffer = keywordsID.BuildFile;
			int space = -1;
			for (int i = 0; i < buffer.UncheckTextFile; i++)
			{
				if (!buffer.NavigateAssembly[i].EditMenu())
					continue;
				if (space < 0)
					space = keywordsID.Font.EditPage(new int[] { Space }, null)[0];
				buffer.NavigateAssembly[i].AttachView = space;
				PluginType pos = buffer.SearchLine[i];
				pos.DeployEditor = pos.LoadOutline = pos.ToggleBitmap = pos.IncreaseXmlFile = 0;
			}
		}

		/// <summary>A break flag on one glyph of a cluster goes to all its glyphs.</summary>
		internal static void CheckBookmark(GlyphBuffer keywordsID)
		{
			PcitureHelper[] info = keywordsID.NavigateAssembly;
			const int defined = GlyphBuffer.UnsafeToBreak | GlyphBuffer.UnsafeToConcat;
			for (int start = 0, end; start < keywordsID.UncheckTextFile; start = end)
			{
				int flags = 0;
				for (end = start; end < keywordsID.UncheckTextFile && info[end].ResolvePane == info[start].ResolvePane; end++)
					flags |= info[end].CheckBookmark & defined;
				if (flags != 0)
					for (int i = start; i < end; i++)
						info[i].CheckBookmark |= flags;
			}
		}
	}
}
