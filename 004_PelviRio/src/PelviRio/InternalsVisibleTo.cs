using System.Runtime.CompilerServices;

// The tests drive the dialogs and proxies, which are internal.
[assembly: InternalsVisibleTo("PelviRio.Tests")]
