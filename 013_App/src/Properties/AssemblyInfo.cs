using System.Runtime.CompilerServices;

// The shared PDF engine (PDFEngine.PDFObjects, parser) is internal; EvmeLix builds on it.
[assembly: InternalsVisibleTo("GARSALIX.Components.EvmeLix")]
