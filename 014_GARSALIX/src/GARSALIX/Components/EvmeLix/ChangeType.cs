/*
 * Kinds of collection change, from Add at 0 to Clear at 6.
 */
namespace GARSALIX.Components.EvmeLix
{
    public enum ChangeType
    {
        Add,
        Insert,
        ItemUpdate,
        Move,
        Remove,
        Replace,
        Clear
    }
}
