namespace GARSALIX.Applications.PDFXplorer;

public abstract class TextFileSettings : SelectionStack
{
	public TextFileSettings()
	{
	}

	public TextFileSettings(string keywordsID)
		: base(keywordsID)
	{
	}

	protected override void ToggleXmlFile()
	{
		// No base setup is called here; only captionDisposed is set.
		captionDisposed = QueueHelper.SearchFile(1327896) != 0;
	}

	protected internal override void SplitBookmark()
	{
		string text = OpenVector();
		double ratio = ConnectMethod();
		// A ratio equal to the looked-up value ends drawing before anything is emitted.
		if (ratio == QueueHelper.ToggleAssistant(1327900))
		{
			return;
		}
		double captionScale = QueueHelper.ToggleAssistant(1327908);
		double captionHeight = QueueHelper.ToggleAssistant(1327916);
		double height = UnregisterEditor;
		// The bar height loses both the CheckAction and ExitPackage offsets, each scaled by
		// lastCategory, while barTop starts below the CheckAction offset.
		double barHeight = height - (CheckAction + ExitPackage) * lastCategory;
		double width = HideStub;
		double barTop = propStoreCache + CheckAction * lastCategory;
		string caption = AllocateCondition();
		// Caption space is taken from the bar height only above this categoryID threshold, and the
		// fontCount measurement replaces the default captionScale.
		if ((int)categoryID > QueueHelper.SearchFile(1327924))
		{
			captionScale = fontCount.DisconnectBitmap(caption);
			captionHeight = fontCount.SaveConnection;
			barHeight = barHeight - captionHeight - QueueHelper.ToggleAssistant(1327928);
			// For the selected categoryID values, barTop moves below the caption plus a gap, so
			// the caption sits above the bars.
			if ((int)categoryID == QueueHelper.SearchFile(1327936) ? QueueHelper.SearchFile(1327944) != 0 : (int)categoryID == QueueHelper.SearchFile(1327940))
			{
				barTop = propStoreCache + captionHeight + QueueHelper.ToggleAssistant(1327948);
			}
		}
		if (userDataCount != null)
		{
			currentValues.RebuildToolbar(pathDisposed, propStoreCache, width, height, userDataCount);
		}
		// Each character's returned advance plus the parentNames gap, scaled by lastCategory,
		// moves position to the next character's start.
		double position = SortBitmap * lastCategory;
		for (int i = QueueHelper.SearchFile(1327956); i < text.Length; i += QueueHelper.SearchFile(1327960))
		{
			double advance = LoadGroup(text[i], position, barTop, barHeight, lastCategory);
			position = position + advance + parentNames * lastCategory;
		}
		if ((int)categoryID > QueueHelper.SearchFile(1327964))
		{
			// The caption is drawn against the unreduced bar area, and panelID picks one of two
			// TemplateContext values by categoryID.
			TemplateContext panelID = (TemplateContext)(((int)categoryID == QueueHelper.SearchFile(1327968) || (int)categoryID == QueueHelper.SearchFile(1327972)) ? QueueHelper.SearchFile(1327980) : QueueHelper.SearchFile(1327976));
			currentValues.ToggleDialog(caption, fontCount, pathDisposed, propStoreCache + CheckAction * lastCategory, HideStub, height - (CheckAction + ExitPackage) * lastCategory, captionScale, panelID, messageHandle, userDataCount);
		}
	}

	internal override double LoadGroup(char keywordsID, double windowAvailable, double firstCategory, double lastHandler, double previousLock)
	{
		StreamQueue streamQueue = (StreamQueue)(object)variableMap[keywordsID];
		double start = windowAvailable;
		// Positions are made absolute by adding pathDisposed and are made relative again on
		// return.
		windowAvailable = pathDisposed + windowAvailable;
		if (streamQueue == null)
		{
			// A null entry draws nothing and returns 0, because pathDisposed and start cancel out.
			return windowAvailable - pathDisposed - start;
		}
		for (int i = QueueHelper.SearchFile(1327984); i < streamQueue.BuildFile.Length; i += QueueHelper.SearchFile(1328112))
		{
			// Each pattern element is tested against five looked-up codes, and each code draws a
			// rectangle with its own vertical offset and height relative to lastHandler. An
			// element that matches none draws nothing but still advances.
			if (streamQueue.BuildFile[i] == QueueHelper.SearchFile(1327988))
			{
				currentValues.RebuildToolbar(windowAvailable + lastWindow / QueueHelper.ToggleAssistant(1327992), firstCategory + lastHandler / QueueHelper.ToggleAssistant(1328000), previousLock - lastWindow, lastHandler / QueueHelper.ToggleAssistant(1328008), lockAvailable);
			}
			if (streamQueue.BuildFile[i] == QueueHelper.SearchFile(1328016))
			{
				currentValues.RebuildToolbar(windowAvailable + lastWindow / QueueHelper.ToggleAssistant(1328020), firstCategory, previousLock - lastWindow, lastHandler, lockAvailable);
			}
			if (streamQueue.BuildFile[i] == QueueHelper.SearchFile(1328028))
			{
				currentValues.RebuildToolbar(windowAvailable + lastWindow / QueueHelper.ToggleAssistant(1328032), firstCategory, previousLock - lastWindow, QueueHelper.ToggleAssistant(1328040) * lastHandler, lockAvailable);
			}
			if (streamQueue.BuildFile[i] == QueueHelper.SearchFile(1328048))
			{
				currentValues.RebuildToolbar(windowAvailable + lastWindow / QueueHelper.ToggleAssistant(1328052), firstCategory + QueueHelper.ToggleAssistant(1328060) * lastHandler, previousLock - lastWindow, QueueHelper.ToggleAssistant(1328068) * lastHandler, lockAvailable);
			}
			if (streamQueue.BuildFile[i] == QueueHelper.SearchFile(1328076))
			{
				currentValues.RebuildToolbar(windowAvailable + lastWindow / QueueHelper.ToggleAssistant(1328080), firstCategory + QueueHelper.ToggleAssistant(1328088) * lastHandler, previousLock - lastWindow, QueueHelper.ToggleAssistant(1328096) * lastHandler, lockAvailable);
			}
			windowAvailable += previousLock;
			// Depending on the looked-up value, either only the last element or every element
			// except the last gets an extra previousLock advance.
			if ((i == streamQueue.BuildFile.Length - QueueHelper.SearchFile(1328104) ? 1 : 0) == QueueHelper.SearchFile(1328108))
			{
				windowAvailable += previousLock;
			}
		}
		// Subtracting pathDisposed and start returns only the width added by this call, not the
		// absolute end position.
		return windowAvailable - pathDisposed - start;
	}
}
