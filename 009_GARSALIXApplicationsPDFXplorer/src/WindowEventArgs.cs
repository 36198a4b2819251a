/*
 * WindowEventArgs builds an AssemblyEditor from a file path, a stream, a Font or another instance,
 * passing its arguments on to the matching base constructor. Overloads without an int argument
 * fetch that value from AspectSettings.DisposeTreeNode. Every overload except the copy ones also
 * passes a flag that is true when a DisposeTreeNode result is nonzero, and each overload uses its
 * own key. UncheckQueue exposes the inherited parentValues field.
 */
using System.IO;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
	public class WindowEventArgs:AssemblyEditor
	{
		internal WindowEventArgs(AddinStack rootEnvironment,bool strguid):
			base(rootEnvironment,strguid)
		{
		}
		/// <summary>
		/// The cast on null gives that argument the type ComponentInfo, so the base overload is
		/// chosen as if a ComponentInfo had been passed.
		/// </summary>
		public WindowEventArgs(string filePath,double value,bool editable):
			base(filePath,AspectSettings.DisposeTreeNode(1376735),value,editable,AspectSettings.DisposeTreeNode(1376739)!=0,(ComponentInfo)null)
		{
		}
		public WindowEventArgs(string filePath,double value,bool editable,ComponentInfo settingLocked):
			base(filePath,AspectSettings.DisposeTreeNode(1376743),value,editable,AspectSettings.DisposeTreeNode(1376747)!=0,settingLocked)
		{
		}
		/// <summary>
		/// Here number and addressPosition go straight to the base, and only the trailing flag is
		/// fetched.
		/// </summary>
		public WindowEventArgs(string filePath,int number,double addressPosition,bool settingLocked):
			base(filePath,number,addressPosition,settingLocked,AspectSettings.DisposeTreeNode(1376751)!=0,(ComponentInfo)null)
		{
		}
		public WindowEventArgs(string filePath,int number,double addressPosition,bool settingLocked,
			ComponentInfo propertyMapping):
			base(filePath,number,addressPosition,settingLocked,AspectSettings.DisposeTreeNode(1376755)!=0,propertyMapping)
		{
		}
		public WindowEventArgs(Stream stream,double value,bool editable):
			base(stream,AspectSettings.DisposeTreeNode(1376759),value,editable,AspectSettings.DisposeTreeNode(1376763)!=0,(ComponentInfo)null)
		{
		}
		public WindowEventArgs(Stream stream,double value,bool editable,ComponentInfo settingLocked):
			base(stream,AspectSettings.DisposeTreeNode(1376767),value,editable,AspectSettings.DisposeTreeNode(1376771)!=0,settingLocked)
		{
		}
		public WindowEventArgs(Stream stream,int number,double addressPosition,bool settingLocked):
			base(stream,number,addressPosition,settingLocked,AspectSettings.DisposeTreeNode(1376775)!=0,(ComponentInfo)null)
		{
		}
		public WindowEventArgs(Stream stream,int number,double addressPosition,bool settingLocked,
			ComponentInfo propertyMapping):base(stream,number,addressPosition,settingLocked,
			AspectSettings.DisposeTreeNode(1376779)!=0,propertyMapping)
		{
		}
		/// <summary>
		/// Casting to AssemblyEditor routes the copy to the base constructor that takes an
		/// AssemblyEditor.
		/// </summary>
		public WindowEventArgs(WindowEventArgs source):
			base((AssemblyEditor)source)
		{
		}
		/// <summary>
		/// this(source) runs first, so DisposePage is set to strMask after the copy has been made.
		/// </summary>
		public WindowEventArgs(WindowEventArgs source,double strMask):
			this(source)
		{
			DisposePage=strMask;
		}
		public WindowEventArgs(System.Drawing.Font column,bool strguid):
			base(column,strguid,AspectSettings.DisposeTreeNode(1376783)!=0,(ComponentInfo)null)
		{
		}
		public WindowEventArgs(System.Drawing.Font column,bool strguid,ComponentInfo tabStop):
			base(column,strguid,AspectSettings.DisposeTreeNode(1376787)!=0,tabStop)
		{
		}
		/// <summary>
		/// Reads and writes parentValues directly, with no checks.
		/// </summary>
		public bool UncheckQueue
		{
			get {
				return parentValues;
			}
			set {
				parentValues=value;
			}
		}
	}
}
