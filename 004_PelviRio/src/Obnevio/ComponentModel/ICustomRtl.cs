namespace Obnevio.ComponentModel
{
    /// <summary>
    /// Marks a control that lays itself out for right-to-left, so RtlConverter leaves it alone.
    /// </summary>
    public interface ICustomRtl
    {
    }
}
