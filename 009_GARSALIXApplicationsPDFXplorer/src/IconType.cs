namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Two members with implicit values 0 and 1.
    /// </summary>
    public enum IconType
    {
        keywordsID,
        windowAvailable,
        // The names ViewEditor.HideWindow uses, in the same order.
        IncreaseStart = keywordsID,
        Web = windowAvailable,
        // Names that callers use (QueueService); no file shows which kind each one is, so each matches no other member.
        TaskbarIconEnabled = 2,
    }
}
