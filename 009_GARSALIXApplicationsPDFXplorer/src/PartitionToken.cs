/*
 * Wraps a PdfDictionary whose array entry holds a colour. The getter rebuilds a ConditionContext
 * from three scaled numbers, and the setter stores the three colour channels as scaled PdfNumbers.
 * The public constructor seeds several shared AspectSettings values, a boolean, and an array built
 * from a filled double buffer with AspectSettings.idToken placed into it.
 */
using GARSALIX.Applications.PDFXplorer.Properties;

namespace GARSALIX.Applications.PDFXplorer {
	public class PartitionToken {

		private PdfDictionary keywordsID;

		/// <summary>
		/// Initializes a new instance of the <see cref="PartitionToken"/> class.
		/// </summary>
		public PartitionToken() {
			this.keywordsID = new ReferenceManager();
			// These entries reuse shared AspectSettings instances instead of creating new objects.
			this.keywordsID[AspectSettings.logDisposed] = AspectSettings.outputCount;
			this.keywordsID[AspectSettings.dataCount] = AspectSettings.timerPosition;
			this.keywordsID[AspectSettings.propStoreDisposed] = AspectSettings.idToken;
			this.keywordsID[AspectSettings.syncObjectEnabled] = new PdfBoolean(QueueHelper.SearchFile(2642829) != 0);

			double[] strokes = new double[QueueHelper.SearchFile(2642833)];
			// Fills the buffer just allocated, using the length taken from the previous line.
			QueueHelper.BuildFile(strokes, 2642837);

			PdfArray strokesList = new PdfArray(strokes);
			// Places AspectSettings.idToken into the array at a fixed index, next to the numbers.
			strokesList.TestCondition(QueueHelper.SearchFile(2642862), AspectSettings.idToken);

			this.keywordsID[AspectSettings.namesCache] = strokesList;
		}

		internal PartitionToken(PdfDictionary keywordsID) {
			this.keywordsID = keywordsID;
		}

		/// <summary>
		/// Gets/sets the underlying <see cref="PdfDictionary"/>.
		/// </summary>
		internal PdfDictionary ExtractControl {
			get { return this.keywordsID; }
			set { this.keywordsID = value; }
		}

		public ConditionContext SearchFile {
			get {
				ConditionContext result = null;
				PdfArray strokesList = this.keywordsID[AspectSettings.namesCache] as PdfArray;
				// A colour is built only when the array exists and has exactly the expected
				// element count; otherwise the result is null.
				if ((strokesList != null) && (strokesList.JoinTextFile == QueueHelper.SearchFile(2642733))) {
					// Each channel is element times a scale plus an offset. The cast to byte drops
					// any fractional part.
					byte r = (byte)(strokesList.OrderTreeNode(QueueHelper.SearchFile(2642741)) * QueueHelper.ToggleAssistant(2642745) + QueueHelper.ToggleAssistant(2642753));
					byte g = (byte)(strokesList.OrderTreeNode(QueueHelper.SearchFile(2642761)) * QueueHelper.ToggleAssistant(2642765) + QueueHelper.ToggleAssistant(2642773));
					byte b = (byte)(strokesList.OrderTreeNode(QueueHelper.SearchFile(2642781)) * QueueHelper.ToggleAssistant(2642785) + QueueHelper.ToggleAssistant(2642793));
					result = new ConditionContext(r, g, b);
				}
				return result;
			}
			set {
				if (value != null) {
					PdfArray strokesList = new PdfArray();
					// The setter divides each channel by a constant and appends the three results
					// in order.
					strokesList.CheckDeployment(new PdfNumber((double)value.CleanToolbar / QueueHelper.ToggleAssistant(2642801)));
					strokesList.CheckDeployment(new PdfNumber((double)value.EnableWindow / QueueHelper.ToggleAssistant(2642809)));
					strokesList.CheckDeployment(new PdfNumber((double)value.DisconnectBitmap / QueueHelper.ToggleAssistant(2642817)));
					this.keywordsID[AspectSettings.namesCache] = strokesList;
				}
				else {
					// Null clears the entry, so the getter then returns null.
					this.keywordsID[AspectSettings.namesCache] = null;
				}
			}
		}
		
		public bool RebuildToolbar {
			// The fallback bool comes from comparing an integer constant with zero.
			get { return this.keywordsID.SelectFile(LineManager.ExtractControl(500976), QueueHelper.SearchFile(2642825) != 0); }
			set { this.keywordsID[AspectSettings.syncObjectEnabled] = new PdfBoolean(value); }
		}

	}

}
