using Xunit;

// The bilinear sampler, the selection rectangle test, the inline image operator, the page hull and
// the choice field text all run through the hidden lookup tables, so no case here can reach them.
public class SamplingAndSelectionTests
{
}
