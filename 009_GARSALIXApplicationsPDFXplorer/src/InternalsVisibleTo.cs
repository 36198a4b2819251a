using System.Runtime.CompilerServices;

// The tests drive the stream filters, which are internal.
[assembly: InternalsVisibleTo("PDFXplorer.Tests")]
