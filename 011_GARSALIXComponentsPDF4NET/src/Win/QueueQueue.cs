/*
 * Four markers valued 2 to 5; zero, the default, has no name.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    #region Enum QueueQueue

    internal enum QueueQueue
    {
        BEGIN_TEXT2 = 2,
        END_TEXT3 = 3,
        END_TEXT4 = 4,
        END_TEXT5 = 5        
    }

    #endregion
}
