/*
 * Rotation codes: 0° is 1, and each further 90° step lowers the value by one, down to -3 for 360°.
 * Auto is -4.
 */
using System.Windows.Forms;


namespace GARSALIX.Applications.PDFXplorer {
	internal class GroupType
	{
		internal const int cRotate0 = 1;
		internal const int cRotate90 = 0;
		internal const int cRotate180 = -1;
		internal const int cRotate270 = -2;
		internal const int cRotate360 = -3;
		internal const int cRotateAuto = -4;
	}
}
