/*
 * Turns an existing PdfDictionary into a standalone ViewEditor-backed object. The constructor
 * gives it a fresh GUID-based name and then calls OpenVector. OpenVector merges the data of the
 * ViewEditors found under timerToken, copies the bounding array and related entries, and maps an
 * integer read from the source to one of four quarters. Each quarter sets a width, a height and a
 * six-number array under lineList. ToggleMenu and LoadConnection override the base size
 * calculation and read those stored width and height entries instead. lineID is a plain holder
 * exposed through AllocateCondition.
 */
using System;
using System.Xml.Serialization;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <exclude/>
	public class FormAttribute : RegistryType
	{
		/// <summary>
		/// Only assigned internally through AllocateCondition; no dictionary entry mirrors it.
		/// </summary>
		private DatabaseTable lineID;

		/// <exclude/>
		internal FormAttribute(PdfDictionary keywordsID) : base(new ViewEditor())
		{
			// The GUID is formatted with a looked-up format string, uppercased and appended to a
			// looked-up prefix, so each instance gets a distinct userDataSet name.
			Guid g = Guid.NewGuid();
			string guid = g.ToString(LineManager.ExtractControl(351498)).ToUpper();

			GenerateView[AspectSettings.logDisposed] = AspectSettings.rootNames;
			GenerateView[AspectSettings.userDataSet] = new GroupEditor(LineManager.ExtractControl(411983) +  guid);

			this.OpenVector(keywordsID);
		}
		
		/// <exclude/>
		private void OpenVector(PdfDictionary keywordsID)
		{
			// timerToken may hold a single ViewEditor, an array, or neither. All three cases end
			// with referenceType3 as a PdfArray. In the missing case it holds one new ViewEditor
			// with an empty buffer, so the indexing below finds an element.
			PdfArray referenceType3 = null;
			ViewEditor c1 = keywordsID[AspectSettings.timerToken] as ViewEditor;
			if (c1 == null)
			{
				referenceType3 = keywordsID[AspectSettings.timerToken] as PdfArray;
				if (referenceType3 == null)
				{
					c1 = new ViewEditor();
					c1.UnregisterActivator = new BitmapEventArgs();
					referenceType3 = new PdfArray();
					referenceType3.CheckDeployment(c1);
				}
			}
			else
			{
				referenceType3 = new PdfArray();
				referenceType3.CheckDeployment(c1);
			}

			// reasonMap is preferred and reasonHandle is the fallback; the chosen array supplies
			// the four coordinates read below.
			PdfArray referenceType2 = keywordsID[AspectSettings.reasonHandle] as PdfArray;
			PdfArray referenceType = keywordsID[AspectSettings.reasonMap] as PdfArray;
			if (referenceType == null)
				referenceType = referenceType2;
			
			// GenerateView is the ViewEditor handed to the base constructor, so this cast returns
			// that new object.
			ViewEditor c = this.GenerateView as ViewEditor;
			c[AspectSettings.dataCount] = AspectSettings.lineInstance;
			c[AspectSettings.logDisposed] = AspectSettings.rootNames;
			c[AspectSettings.sessionHandle] = referenceType;
			// The nextSyncObject value is copied by reference from the source.
			c[AspectSettings.nextSyncObject] = keywordsID[AspectSettings.nextSyncObject];
		
			int count = referenceType3.JoinTextFile;

			// Above the looked-up threshold, each ViewEditor element's data is appended to a fresh
			// buffer, followed by a separator byte. Non-ViewEditor elements are skipped. The
			// joined buffer is then passed through TemplateResolver.ToggleBitmap, and
			// outputInitialized is set to fontMap.
			if (count > QueueHelper.SearchFile(1429626))
			{
				c.UnregisterActivator = new BitmapEventArgs();
				for (int l = QueueHelper.SearchFile(1429630); l < count; l += QueueHelper.SearchFile(1429638))
				{
					ViewEditor g = referenceType3[l] as ViewEditor;
					if (g != null)
					{
						g.Enable.WriteTo(c.UnregisterActivator);
						c.UnregisterActivator.WriteByte((byte)QueueHelper.SearchFile(1429634));
					}
				}
				c.UnregisterActivator = TemplateResolver.ToggleBitmap(c.UnregisterActivator);
				c[AspectSettings.outputInitialized] = AspectSettings.fontMap;
			}
			else
			{
				// Otherwise the data and outputInitialized of one element of the array are reused
				// directly.
				c.UnregisterActivator = (referenceType3[QueueHelper.SearchFile(1429642)] as ViewEditor).UnregisterActivator;
				c[AspectSettings.outputInitialized] = (referenceType3[QueueHelper.SearchFile(1429646)] as ViewEditor)[AspectSettings.outputInitialized];
			}
			
			PdfDictionary subDocument = keywordsID[AspectSettings.captionHeader] as PdfDictionary;
			// captionHeader is copied only when it is a dictionary.
			if (subDocument != null)
			{
				c[AspectSettings.captionHeader] = subDocument;
			}
			
			// The four coordinates are kept in numberArray in the same order and written back
			// under sessionHandle at the end.
			double x1 = referenceType.OrderTreeNode(QueueHelper.SearchFile(1429650));
            double y1 = referenceType.OrderTreeNode(QueueHelper.SearchFile(1429654));
            double x2 = referenceType.OrderTreeNode(QueueHelper.SearchFile(1429658));
            double y2 = referenceType.OrderTreeNode(QueueHelper.SearchFile(1429662));
            
            double[] numberArray = new double[QueueHelper.SearchFile(1429666)];
            
            double[] numberArray2 = null;
            numberArray[QueueHelper.SearchFile(1429670)] = x1;
            numberArray[QueueHelper.SearchFile(1429674)] = y1;
            numberArray[QueueHelper.SearchFile(1429678)] = x2;
            numberArray[QueueHelper.SearchFile(1429682)] = y2;
            // ToggleMemory returns the looked-up default when the key is missing.
            int anInt = keywordsID.ToggleMemory(LineManager.ExtractControl(411884), QueueHelper.SearchFile(1429686));
            // Rotation is reduced by the modulus; negative remainders are shifted into the
            // non-negative range, so the branches below map them onto quarters.
            anInt = anInt % QueueHelper.SearchFile(1429690);
            if (anInt < 0)
                anInt += QueueHelper.SearchFile(1429690);

            // quarter stays -1 when the reduced value matches none of the looked-up values. The
            // switch then runs no case, and numberArray2 is still null when it reaches PdfArray.
            int quarter = -1;
            // Values at or below the looked-up bound map to quarter 3 or 0, and three further
            // values map to quarters 1, 2 and 3. Two different values therefore reach quarter 3.
            if (anInt <= QueueHelper.SearchFile(1429694))
            {
                if (anInt == QueueHelper.SearchFile(1429698))
                    quarter = 3;
                else if (anInt == 0)
                    quarter = 0;
            }
            else if (anInt == QueueHelper.SearchFile(1429702))
                quarter = 1;
            else if (anInt == QueueHelper.SearchFile(1429706))
                quarter = 2;
            else if (anInt == QueueHelper.SearchFile(1429710))
                quarter = 3;

            // Odd quarters swap the extents, and each case fills two entries with translations.
            // For example, x1 10, y1 20, x2 110, y2 220 gives width 100 and height 200 with
            // translations -10, -20 in quarter 0. Quarter 1 gives width 200, height 100 and
            // translations -20, 110. Quarter 2 gives 110, 220, and quarter 3 gives 220, -10.
            switch (quarter)
            {
                case 0:
                    c[LineManager.ExtractControl(411899)]= new PdfNumber(Math.Abs(x2 - x1));
                    c[LineManager.ExtractControl(411940)] = new PdfNumber(Math.Abs(y2 - y1));
                    numberArray2 = new double[QueueHelper.SearchFile(1429714)];
                    numberArray2[QueueHelper.SearchFile(1429718)] = QueueHelper.ToggleAssistant(1429722);
                    numberArray2[QueueHelper.SearchFile(1429730)] = QueueHelper.ToggleAssistant(1429734);
                    numberArray2[QueueHelper.SearchFile(1429742)] = -x1;
                    numberArray2[QueueHelper.SearchFile(1429746)] = -y1;
                    break;
                case 1:
                	c[LineManager.ExtractControl(411899)]= new PdfNumber(Math.Abs(y2 - y1));
                    c[LineManager.ExtractControl(411940)] = new PdfNumber(Math.Abs(x2 - x1));
                    numberArray2 = new double[QueueHelper.SearchFile(1429750)];
                    numberArray2[QueueHelper.SearchFile(1429754)] = QueueHelper.ToggleAssistant(1429758);
                    numberArray2[QueueHelper.SearchFile(1429766)] = QueueHelper.ToggleAssistant(1429770);
                    numberArray2[QueueHelper.SearchFile(1429778)] = -y1;
                    numberArray2[QueueHelper.SearchFile(1429782)] = x2;
                    break;
                case 2:
                	c[LineManager.ExtractControl(411899)]= new PdfNumber(Math.Abs(x2 - x1));
                    c[LineManager.ExtractControl(411940)] = new PdfNumber(Math.Abs(y2 - y1));
                    numberArray2 = new double[QueueHelper.SearchFile(1429786)];
                    numberArray2[QueueHelper.SearchFile(1429790)] = QueueHelper.ToggleAssistant(1429794);
                    numberArray2[QueueHelper.SearchFile(1429802)] = QueueHelper.ToggleAssistant(1429806);
                    numberArray2[QueueHelper.SearchFile(1429814)] = x2;
                    numberArray2[QueueHelper.SearchFile(1429818)] = y2;
                    break;
                case 3:
                    c[LineManager.ExtractControl(411899)]= new PdfNumber(Math.Abs(y2 - y1));
                    c[LineManager.ExtractControl(411940)] = new PdfNumber(Math.Abs(x2 - x1));
                    numberArray2 = new double[QueueHelper.SearchFile(1429822)];
                    numberArray2[QueueHelper.SearchFile(1429826)] = QueueHelper.ToggleAssistant(1429830);
                    numberArray2[QueueHelper.SearchFile(1429838)] = QueueHelper.ToggleAssistant(1429842);
                    numberArray2[QueueHelper.SearchFile(1429850)] = y2;
                    numberArray2[QueueHelper.SearchFile(1429854)] = -x1;
                    break;
            }
            c[AspectSettings.sessionHandle] = new PdfArray(numberArray);
            c[AspectSettings.lineList] = new PdfArray(numberArray2);
		}
		public override double ToggleMenu
		{
			get
			{
				// Reads the width entry written by OpenVector, falling back to a looked-up default
				// when it is absent.
				return firstCategory.EnableSelection(LineManager.ExtractControl(411899), QueueHelper.ToggleAssistant(1429858));
			}
		}

		public override double LoadConnection
		{
			get
			{
				// Reads the height entry written by OpenVector, falling back to a looked-up
				// default when it is absent.
				return firstCategory.EnableSelection(LineManager.ExtractControl(411940), QueueHelper.ToggleAssistant(1429866));
			}
		}
		
		public DatabaseTable AllocateCondition
		{
			get
			{
				return this.lineID;
			}
			internal set
			{
				this.lineID = value;
			}
		}
	}
}
