using System.Reflection;

[assembly: AssemblyTitle("PDFXplorer")]
[assembly: AssemblyProduct("PDFXplorer")]
[assembly: AssemblyVersion("5.0.0.0")]
