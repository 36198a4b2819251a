/*
 * Page scaling choices: None is 0, then fit, reduce and multiple-pages modes, each followed by its
 * proportional variant.
 */
namespace GARSALIX.Components.EvmeLix.Printing
{
    public enum PageScaling
    {
        None,
        FitToPrinterMargins,
        FitToPrinterMarginsProportional,
        ReduceToPrinterMargins,
        ReduceToPrinterMarginsProportional,
        MultiplePagesPerSheet,
        MultiplePagesPerSheetProportional
    }
}
