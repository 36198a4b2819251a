/*
 * Public contract with a single method that returns a LineResolver; each implementer supplies the
 * resolver.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public interface ConnectionSettings
    {
        LineResolver ExtractControl();
    }
}
