using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.

[assembly: AssemblyTitle("GARSALIX.Components.PDF4NET")]
[assembly: AssemblyDescription("PDF Library for .Net")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("ElbeVex")]
[assembly: AssemblyProduct("PDF4Net")]
[assembly: AssemblyCopyright("Copyright © 2019")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: ComVisible(false)]

// Setting ComVisible to false makes the types in this assembly not visible 
// to COM components.  If you need to access a type in this assembly from 
// COM, set the ComVisible attribute to true on that type.

[assembly: Guid("45F920F9-FF3C-4F73-92DB-BFE48EE0744A")]

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//

[assembly: AssemblyVersion("12.0.1.1")]
[assembly: InternalsVisibleTo("PDFXplorer")]
[assembly: InternalsVisibleTo("GARSALIX.Components.PDFRender4NET")]
