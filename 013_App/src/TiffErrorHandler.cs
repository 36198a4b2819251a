/*
 * Routes LibTiff diagnostics to a log one level lower: errors become warnings and warnings become
 * info messages.
 */
using System.Globalization;

    internal class TiffErrorHandler : TiffErrorHandlerBase
{
    private static readonly DiagnosticLog log = new DiagnosticLog("LibTiffErrorHandler");

    public override void OnError(TiffHandle tiff, string method, string format, params object[] args)
    {
        // Errors are formatted here with the current culture and logged with no arguments, unlike
        // warnings.
        string messageTemplate = string.Format(CultureInfo.CurrentCulture, format, args);
        log.LogWarning(messageTemplate, new object[0]);
    }

    public override void OnWarning(TiffHandle tiff, string method, string format, params object[] args)
    {
        log.LogInfo(format, args);
    }
}
