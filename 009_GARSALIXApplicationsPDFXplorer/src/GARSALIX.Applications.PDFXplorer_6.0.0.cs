/*
 * AssemblyInfoAttribute is an attribute that accepts one string and keeps nothing.
 */
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System;
using System.Windows.Forms;
namespace GARSALIX.Applications.PDFXplorer
{
	internal class AssemblyInfoAttribute : System.Attribute
	{
		public AssemblyInfoAttribute( string str )
		{
		}


	}
}
