using System;
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// PaneContext class.
    /// </summary>
    public class PaneContext : BitmapInvoker
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PaneContext"/> class.
        /// </summary>
        public PaneContext() : base(AspectSettings.idToken)
        {
            // The constructor fixes the stream kind for this context, so every PaneContext starts
            // with the same value whichever overload of the base created it.
            urlLength = (StoreStream)QueueHelper.SearchFile(1382110);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Equality depends only on the type. Any two PaneContext instances compare equal,
            // because the class holds no per-instance state that Equals looks at.
            if (!(obj is PaneContext))
                return false;

            return true;
        }

        /// <summary>
        /// Returns a hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash comes from the base implementation, not from the type test Equals uses.
            return base.GetHashCode();
        }

        /// <summary>
        /// These overrides return fixed values. Every PaneContext reports the same name, component
        /// count and stream kind.
        /// </summary>
        public override string BuildDevice
        {
            get
            {
                return LineManager.ExtractControl(15807);
            }
        }

        public override int FormatTextFile
        {
            get { return QueueHelper.SearchFile(1381894); }
        }

        internal override StoreStream DisableOutline
        {
            get { return (StoreStream)QueueHelper.SearchFile(1381898); }
        }

        /// <summary>
        /// Clamps three values and writes them into the buffer as bytes.
        /// </summary>
        /// <param name="keywordsID">The values.</param>
        /// <param name="windowAvailable">The values offset.</param>
        /// <param name="firstCategory">The buffer.</param>
        /// <param name="lastHandler">The buffer offset.</param>
        /// <param name="previousLock">The cache index.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void SortEmulator(double[] keywordsID, int windowAvailable, byte[] firstCategory, int lastHandler, int previousLock)
        {
            // Clamp the first value.
            if (keywordsID[windowAvailable] > QueueHelper.ToggleAssistant(1381902))
            {
                // Only the upper bound is enforced, and the clamped value is written back into the
                // caller's array. After this call the input itself holds the clamped components,
                // not just the output buffer.
                keywordsID[windowAvailable] = QueueHelper.ToggleAssistant(1381910);
            }
            // Clamp the second value.
            if (keywordsID[windowAvailable + QueueHelper.SearchFile(1381918)] > QueueHelper.ToggleAssistant(1381922))
            {
                // The second component is clamped the same way, at its offset from
                // windowAvailable.
                keywordsID[windowAvailable + QueueHelper.SearchFile(1381930)] = QueueHelper.ToggleAssistant(1381934);
            }
            // Clamp the third value.
            if (keywordsID[windowAvailable + QueueHelper.SearchFile(1381942)] > QueueHelper.ToggleAssistant(1381946))
            {
                // This is the third component. All three reads and writes assume keywordsID has
                // room for three values from windowAvailable onward.
                keywordsID[windowAvailable + QueueHelper.SearchFile(1381954)] = QueueHelper.ToggleAssistant(1381958);
            }
            // Build the first value.
            firstCategory[lastHandler] = (byte)(keywordsID[windowAvailable] * QueueHelper.ToggleAssistant(1381966) + QueueHelper.ToggleAssistant(1381974));
            // Build the second value.
            firstCategory[lastHandler + QueueHelper.SearchFile(1381982)] = (byte)(keywordsID[windowAvailable + QueueHelper.SearchFile(1381986)] * QueueHelper.ToggleAssistant(1381990) + QueueHelper.ToggleAssistant(1381998));
            // Build the third value.
            firstCategory[lastHandler + QueueHelper.SearchFile(1382006)] = (byte)(keywordsID[windowAvailable + QueueHelper.SearchFile(1382010)] * QueueHelper.ToggleAssistant(1382014) + QueueHelper.ToggleAssistant(1382022));
        }

        /// <summary>
        /// Copies three values into the buffer.
        /// </summary>
        /// <param name="keywordsID">The values.</param>
        /// <param name="windowAvailable">The values offset.</param>
        /// <param name="firstCategory">The buffer.</param>
        /// <param name="lastHandler">The buffer offset.</param>
        internal override void PublishReference(double[] keywordsID, int windowAvailable, double[] firstCategory, int lastHandler)
        {
            // Build the first value.
            firstCategory[lastHandler] = keywordsID[windowAvailable];
            // Build the second value.
            firstCategory[lastHandler + QueueHelper.SearchFile(1382030)] = keywordsID[windowAvailable + QueueHelper.SearchFile(1382034)];
            // Build the third value.
            firstCategory[lastHandler + QueueHelper.SearchFile(1382038)] = keywordsID[windowAvailable + QueueHelper.SearchFile(1382042)];
        }

        /// <summary>
        /// Translates the specified values.
        /// </summary>
        /// <param name="keywordsID">The values.</param>
        /// <returns>
        /// The resulting value.
        /// </returns>
        internal override MethodSerializer BatchBuildToolbar(double[] keywordsID)
        {
            // A missing array, or one that is not exactly the expected length, yields a default
            // ConditionContext instead of throwing. Each component is scaled and offset, then cast
            // to a byte, the same way as in SortEmulator.
            ConditionContext returnValue = keywordsID != null && keywordsID.Length == QueueHelper.SearchFile(1382046) ? new ConditionContext((byte)(QueueHelper.ToggleAssistant(1382050) * keywordsID[QueueHelper.SearchFile(1382058)] + QueueHelper.ToggleAssistant(1382062)), (byte)(QueueHelper.ToggleAssistant(1382070) * keywordsID[QueueHelper.SearchFile(1382078)] + QueueHelper.ToggleAssistant(1382082)), (byte)(QueueHelper.ToggleAssistant(1382090) * keywordsID[QueueHelper.SearchFile(1382098)] + QueueHelper.ToggleAssistant(1382102))) : new ConditionContext();

            // The component values are not clamped here, unlike SortEmulator.
            return returnValue;
        }
    }
}
