/*
 * Turns two MethodSerializer values into one PdfArray that interleaves their numeric components.
 * RebuildToolbar reads each value's UncheckTextFile array. When a value's
 * NavigateAssembly.ExitDevice matches a looked-up code, it first swaps that array for a
 * three-entry rescaled copy. It then alternates one entry from the first array with one from the
 * second. The two serializers can be set through the constructor or the ToggleDialog and
 * ToggleAssistant properties at any time before RebuildToolbar runs.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace GARSALIX.Applications.PDFXplorer {
	public class ActivatorHelper : BuilderScope {
		/// <summary>
		/// First operand of RebuildToolbar; its entries land at the even positions of the output
		/// pairs, and ToggleDialog exposes it.
		/// </summary>
		private MethodSerializer keywordsID;
		private MethodSerializer windowAvailable;

		/// <summary>
		/// Builds each default serializer from three bytes taken from QueueHelper.
		/// </summary>
		public ActivatorHelper( ) {
			keywordsID = new ConditionContext( (byte)QueueHelper.SearchFile(1428194), (byte)QueueHelper.SearchFile(1428198), (byte)QueueHelper.SearchFile(1428202) );
			windowAvailable = new ConditionContext( (byte)QueueHelper.SearchFile(1428206), (byte)QueueHelper.SearchFile(1428210), (byte)QueueHelper.SearchFile(1428214) );
		}

		public ActivatorHelper( MethodSerializer keywordsID, MethodSerializer windowAvailable ) {
			this.keywordsID = keywordsID;
			this.windowAvailable = windowAvailable;
		}

		public MethodSerializer ToggleDialog {
			get { return keywordsID; }
			set { keywordsID = value; }
		}

		public MethodSerializer ToggleAssistant {
			get { return windowAvailable; }
			set { windowAvailable = value; }
		}

		/// <summary>
		/// Returns null when the guard below fails, otherwise a new PdfArray holding pairs (first
		/// value's entry, second value's entry).
		/// </summary>
		internal override PdfObject RebuildToolbar( ) {
            PdfArray blendField = null;

			// With keywordsID present, the guard passes only when windowAvailable is also
			// non-null. With keywordsID null, the outcome is whatever
			// QueueHelper.SearchFile(1428022) returns.
			if ( ( keywordsID == null ? QueueHelper.SearchFile(1428022) : ( windowAvailable != null ? 1 : 0 ) ) != 0 ) {
                double[] points1 = keywordsID.UncheckTextFile;

				// Replaces the array only for the matching code. The copy holds exactly three
				// entries, each computed as entry times factor plus offset.
				if ( (int)keywordsID.NavigateAssembly.ExitDevice == QueueHelper.SearchFile(1428026) ) {
                    double[] points1p = new double[QueueHelper.SearchFile(1428030)];
                    // The int cast truncates the scaled value toward zero before it is stored back
                    // as a double, so each rescaled entry is a whole number.
                    points1p[QueueHelper.SearchFile(1428034)] = (int)(points1[QueueHelper.SearchFile(1428038)] * QueueHelper.ToggleAssistant(1428042) + QueueHelper.ToggleAssistant(1428050));
					points1p[QueueHelper.SearchFile(1428058)] = (int)(points1[QueueHelper.SearchFile(1428062)] * QueueHelper.ToggleAssistant(1428066) + QueueHelper.ToggleAssistant(1428074));
					points1p[QueueHelper.SearchFile(1428082)] = (int)(points1[QueueHelper.SearchFile(1428086)] * QueueHelper.ToggleAssistant(1428090) + QueueHelper.ToggleAssistant(1428098));
					points1 = points1p;
				}

				double[] points2 = windowAvailable.UncheckTextFile;

				if ( (int)windowAvailable.NavigateAssembly.ExitDevice == QueueHelper.SearchFile(1428106) ) {
                    double[] points2p = new double[QueueHelper.SearchFile(1428110)];
                    points2p[QueueHelper.SearchFile(1428114)] = (int)(points2[QueueHelper.SearchFile(1428118)] * QueueHelper.ToggleAssistant(1428122) + QueueHelper.ToggleAssistant(1428130));
					points2p[QueueHelper.SearchFile(1428138)] = (int)(points2[QueueHelper.SearchFile(1428142)] * QueueHelper.ToggleAssistant(1428146) + QueueHelper.ToggleAssistant(1428154));
					points2p[QueueHelper.SearchFile(1428162)] = (int)(points2[QueueHelper.SearchFile(1428166)] * QueueHelper.ToggleAssistant(1428170) + QueueHelper.ToggleAssistant(1428178));
					points2 = points2p;
				}

				blendField = new PdfArray( );
				// Pairs stop at the shorter array's length, so surplus entries of the longer array
				// are dropped rather than paired with nothing.
				int min = System.Math.Min( points1.Length, points2.Length );

				for ( int i = QueueHelper.SearchFile(1428186); i < min; i += QueueHelper.SearchFile(1428190) ) {
					blendField.CheckDeployment( new PdfNumber( points1[i] ) );
					blendField.CheckDeployment( new PdfNumber( points2[i] ) );
				}
			}

			return blendField;
		}
	}
}
