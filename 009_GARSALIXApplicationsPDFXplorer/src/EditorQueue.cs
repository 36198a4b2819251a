namespace GARSALIX.Applications.PDFXplorer
{
	public class EditorQueue : DialogType
	{
		public EditorQueue() {
			this.valuesCache = IconConverter.Polyline;

			ConnectionList appConfig = new ConnectionList();
			// The new mark starts at level 1 and builds its appearance at once, so it is never
			// shown without one.
			appConfig[ActivitySite.previousOutput] = AspectSettings.cancelHandle;
			appConfig[AspectSettings.handlerLength] = new ImageLoader(1);

			this.CloseAddin[ActivitySite.uriSet] = appConfig;
			this.CloseAddin[AspectSettings.variableInstance] = new GroupEditor(DeploymentProvider.FindCondition(547972));

			this.DeployFile(true);
		}

		internal EditorQueue(ConnectionList colors) : base(colors) {
			this.valuesCache = IconConverter.Polyline;
		}

		public int DisposeReference {
			get {
				int result = 1;
				ConnectionList appConfig = this.CloseAddin[ActivitySite.uriSet] as ConnectionList;
				if (appConfig != null) {
					// When there is no entry, the level reads as 1.
					result = appConfig.ToggleMemory(AspectSettings.handlerLength, 1);
				}
				return result;
			}
			set {
				// The level is clamped to the range 1..2. For example, 0 becomes 1 and 5 becomes
				// 2.
				if (value < 1) value = 1;
				if (value > 2) value = 2;

				ConnectionList appConfig = this.CloseAddin[ActivitySite.uriSet] as ConnectionList;
				// If the entry is missing or of another type, it is recreated with the fixed type
				// value before the level is stored.
				if (appConfig == null) {
					appConfig = new ConnectionList();
					appConfig[ActivitySite.previousOutput] = AspectSettings.cancelHandle;
					this.CloseAddin[ActivitySite.uriSet] = appConfig;
				}
				appConfig[AspectSettings.handlerLength] = new ImageLoader(value);

				// The appearance is rebuilt on every level change, so the drawn stroke width stays
				// in step with the stored level.
				this.DeployFile(true);
			}
		}

		internal override void DeployFile(bool sharedSource) {
			// While this flag is set, the appearance is not rebuilt and the previous stream and
			// descriptor stay in place.
			if (this.activeUserData) return;

			ViewEditor descriptor = new ViewEditor();
			descriptor[AspectSettings.lastNode] = AspectSettings.sessionMap;
			descriptor[AspectSettings.activeWindow] = AspectSettings.messageInstance;
			descriptor[ActivitySite.variableLength] = new ImageLoader(0);

			AspectFactory descriptorValue = new AspectFactory();
			descriptorValue.CheckDeployment(AspectSettings.versionHandle);

			ConnectionList methodCollection = new ConnectionList();
			methodCollection[AspectSettings.colorDisposed] = descriptorValue;

			descriptor[AspectSettings.parentFont] = methodCollection;

			string metadataText = "";
			// The transparency entry and its graphics-state name are added only when AddControl
			// falls in this half-open range. Otherwise the stream starts with an empty prefix.
			if (this.AddControl < FileStream.AllocateMenu(2411454) && this.AddControl >= FileStream.AllocateMenu(2411462)) {
				ReferenceManager methodProperty = new ReferenceManager();
				methodProperty[AspectSettings.lastNode] = AspectSettings.previousTimer;
				methodProperty[AspectSettings.childLog] = new ImageLoader(this.AddControl);
				methodProperty[AspectSettings.nodeDisposed] = new ImageLoader(this.AddControl);

				ConnectionList methodFunction = new ConnectionList();
				methodFunction[DeploymentProvider.FindCondition(547843)] = methodProperty;

				methodCollection[AspectSettings.previousTimer] = methodFunction;
				metadataText = DeploymentProvider.FindCondition(547860);
			}
			descriptor.UnregisterActivator = new DiskContext();
			PaneSerializer.SearchFile(descriptor.UnregisterActivator, metadataText);

			DomainDesigner queue = this.RegisterReference;

			double queueBaseX = queue.DeployEditor;
			double queueBaseY = queue.LoadOutline;

			double[] resizeBuffer;

			int scaleToHeightWidthRatio = this.CopyComponent;
			// For these four values of CopyComponent, the base width and height are swapped and a
			// scale is written to the stream before drawing.
			if (scaleToHeightWidthRatio == FileStream.ProcessOutline(2411478) || scaleToHeightWidthRatio == FileStream.ProcessOutline(2411482) || scaleToHeightWidthRatio == FileStream.ProcessOutline(2411486) || scaleToHeightWidthRatio == FileStream.ProcessOutline(2411490))
			{
				queueBaseX = queue.LoadOutline;
				queueBaseY = queue.DeployEditor;

				double widthScale = (double)queue.DeployEditor / queueBaseX;
				double heightScale = (double)queue.LoadOutline / queueBaseY;

				BitmapResolver tempStream = descriptor.UnregisterActivator;
				PaneSerializer.RebuildToolbar(tempStream, new[] { heightScale, widthScale });

				PaneSerializer.SearchFile(descriptor.UnregisterActivator, DeploymentProvider.FindCondition(547887));
			}

			// The box uses the possibly swapped size, so a rotated mark keeps its drawn extent.
			resizeBuffer = new[] { queueBaseX, queueBaseY };
			descriptor[ActivitySite.logAvailable] = new AspectFactory(resizeBuffer);

			// The matrix comes from the same box and rotation value. Both must be computed from
			// resizeBuffer after any swap.
			double[] docBuffer = FunctionEventArgs.ProcessOutline(resizeBuffer, scaleToHeightWidthRatio);

			descriptor[ActivitySite.lastFont] = new AspectFactory(docBuffer);

			ToolbarResolver schemaResolver = new ToolbarResolver(descriptor);
			schemaResolver.RebuildMethod();

			double logLevel = 0;
			XmlFileCollection logType = XmlFileCollection.Off;
			double[] logBufferSize = null;
			if (this.rootFont != null)
			{
				logLevel = this.rootFont.ReplaceFunction;
				logType = this.rootFont.AllocateMenu;
				logBufferSize = this.rootFont.GenerateLine;
			}

			PartitionService resultLog = null;
			BookmarkSerializer schemaBuffer = this.NavigatePage();

			// A border is made only when a border source exists and its width is positive. A zero
			// width means no border even if a style is set.
			if (schemaBuffer != null && logLevel > 0)
			{
				resultLog = new PartitionService(schemaBuffer, logLevel);

				if (logType == XmlFileCollection.Default)
				{
					// A dash pattern is attached only for the Default style. When none is given,
					// {1, 1} is used.
					if (logBufferSize == null) logBufferSize = new double[] { 1, 1 };
					resultLog.AttachControl = logBufferSize;
				}
			}

			ReferenceStream schemaCheck = null;
			if (this.SplitComponent != null) {
				schemaCheck = new ReferenceStream(this.SplitComponent);
			}

			AspectFactory tempArray = this.CloseAddin[AspectSettings.nextAddress] as AspectFactory;
			// With no stored points, no path is drawn, but the appearance stream is still built
			// and stored.
			if (tempArray != null && tempArray.GeneratePlugin > 0) {
				double[] baseX = tempArray.CloseCondition();

				int scaleToHeightWidthRatio2 = this.DisposeReference;

				// Levels 1 and 2 both use 6 here, so the level only changes width through the
				// setter's clamp.
				double strokeSize = (scaleToHeightWidthRatio2 == 1 || scaleToHeightWidthRatio2 == 2) ? 6 : 3;
				// The stroke width is capped at 1% of the shorter base side, so tiny marks don't
				// fill with ink. For example, a 400 x 300 base at level 2 gives min(4, 3, 6) = 3.
				strokeSize = System.Math.Min(System.Math.Min(queueBaseX / 100, queueBaseY / 100), strokeSize);

				// The flat array holds x,y pairs. An odd trailing value is dropped by the integer
				// division.
				PartitionCollection[] pt = new PartitionCollection[baseX.Length / 2];
				for (int counter = 0; counter < pt.Length; counter++) {
					// Points are shifted by the origin and the y axis is flipped against the base
					// height. For example, with origin (10, 20), base height 300 and point (50,
					// 70), the stored point is (40, 250).
					pt[counter] = new PartitionCollection(baseX[2 * counter] - queue.SearchFile, queueBaseY - (baseX[2 * counter + 1] - queue.RebuildToolbar));
				}

				schemaResolver.ResolveIcon.SaveClient(resultLog, schemaCheck, pt, strokeSize, 0.0002, false);
			}

			// The stream is replaced only after all drawing into it is done. Moving this above the
			// path call would lose the stroke.
			descriptor.UnregisterActivator = PathEditor.AddPage((System.IO.Stream)descriptor.UnregisterActivator);

			descriptor[AspectSettings.lineID] = AspectSettings.activeUri;

			ConnectionList methodStack = new ConnectionList();
			methodStack[AspectSettings.currentId] = descriptor;

			this.CloseAddin[AspectSettings.fontEnabled] = methodStack;
			// This is built from the final descriptor, so it must stay after the stream
			// replacement and the store into CloseAddin.
			this.logList = new DirectoryConverter(descriptor);
		}

		protected override void SelectToolbar(System.Xml.XmlWriter buffer) {
			base.SelectToolbar(buffer);
			// This attribute name is the one ListClient reads back.
			buffer.WriteAttributeString(DeploymentProvider.FindCondition(547902), this.DisposeReference.ToString());
			buffer.WriteAttributeString(DeploymentProvider.FindCondition(429161), DeploymentProvider.FindCondition(547921));
			buffer.WriteAttributeString(DeploymentProvider.FindCondition(547934), DeploymentProvider.FindCondition(547947));
		}

		internal override void ListClient(GARSALIX.Components.PDF4NET.Core.Xml.XmlNode tempPath, GARSALIX.Components.PDF4NET.Core.Xml.XmlNameCache propFixSetting) {
			// The base attributes are restored first. Setting the level then rebuilds the
			// appearance using them.
			base.ListClient(tempPath, propFixSetting);
			string value;
			if (tempPath.Attributes.TryGetValue(propFixSetting.GetName(DeploymentProvider.FindCondition(547902)), out value)) {
				int level;
				// If parsing fails, the level is 0 and the setter raises it to 1.
				bool result = int.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out level);
				this.DisposeReference = level;
			}
		}
	}
}
