/*
 * Five named viewer actions, from NextPage at 0 to Print at 4.
 */
namespace GARSALIX.Components.EvmeLix.Actions
{
    public enum NamedAction
    {
        NextPage,
        PrevPage,
        FirstPage,
        LastPage,
        Print
    }
}
