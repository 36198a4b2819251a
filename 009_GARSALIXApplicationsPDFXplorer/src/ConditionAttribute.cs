/*
 * Carries three ushort values and a BitmapQueue. GenerateLine reports the sum of the first two
 * values. AddPage orders two instances by their first value.
 */
namespace GARSALIX.Applications.PDFXplorer {
	class ConditionAttribute {
		ushort wrapperSet;
		ushort colorInitialized;
		BitmapQueue childCaption;
		ushort idInstance;
		internal ConditionAttribute() { }
		internal ConditionAttribute(ushort wrapperSet, ushort colorInitialized, BitmapQueue childCaption, ushort idInstance) {
			this.wrapperSet = wrapperSet;
			this.colorInitialized = colorInitialized;
			this.childCaption = childCaption;
			this.idInstance = idInstance;
		}
		internal ushort AllocateStub {
			get {
				return wrapperSet;
			}
			set {
				wrapperSet = value;
			}
		}
		internal ushort AllocateMenu {
			get {
				return colorInitialized;
			}
			set {
				colorInitialized = value;
			}
		}
		internal ushort GenerateLine {
			get {
				// The ushort operands are added as int, and the cast keeps only the low 16 bits,
				// so 65000 + 1000 gives 464 rather than 66000.
				return (ushort)(wrapperSet + colorInitialized);
			}
		}
		internal BitmapQueue ReplaceFunction {
			get {
				return childCaption;
			}
			set {
				childCaption = value;
			}
		}
		internal ushort ResolveControl {
			get {
				return idInstance;
			}
			set {
				idInstance = value;
			}
		}
		internal static int AddPage(ConditionAttribute wrapperSet, ConditionAttribute colorInitialized) {
			// Negative when the first argument's AllocateStub is smaller and zero when the two are
			// equal; for example, 3 and 10 give -7. The values widen to int, so the difference
			// cannot overflow. A null argument throws NullReferenceException.
			return wrapperSet.AllocateStub - colorInitialized.AllocateStub;
		}
	}
}
