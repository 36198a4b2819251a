// Stand-in for the enumerations of the repository client SDK: only the members the helper names.
using System;

namespace Obnevio.RepositoryAccess
{
    /// <summary>Listing columns; None (0) is the column type of a field column.</summary>
    public enum SystemColumn
    {
        None, CanCopy, CanDelete, CanMove, CanRename, CanSetAcl, ClassificationLevel, CloseDate, Comment, CreateDate, CreationTime, CreationType, CreatorNameCol, CreatorSid, CutoffCriterionCol, CutoffCycleRuleCol, CutoffDate, CutoffDateCol, CutoffEligibleDateCol, DeletedTime, DeleterUserName, Displayname, DispositionApproved, DispositionDate, DispositionEventDate, DispositionExecutedDate, DispositionLevel, DispositionNearingDate, DispytActionCol, DispytTypeCol, DocLink, DocSigCount, Edoc, EdocSize, ElecSize, EntryEditDisposition, EntryId, EntryName, EntryRights, EntryType, EventDateCol, Extension, FileSize, FilingCol, FilterExprCol, FinalDispytCol, Flags, FullPath, HasChildFolders, HasSignatures, HasText, HighestPage, HitCount, Id, InheritFilterCol, IsCheckedOut, IsCheckedOut2, IsClosed, IsClosedCol, IsCutoff, IsCutoffCol, IsFrozen, IsFrozenCol, IsIndexed, IsLatest, IsLatestRevision, IsLocked, IsNotIndexable, IsVersioned, IsVital, IsVitalCol, LastDate, LastReviewDateCol, LinkTo, LinkType, LocationCol, LocationNameCol, LockOwnerNameCol, LockOwnerSidCol, LockTypeCol, MimeType, ModifierName, Name, NextReviewDateCol, NumPages, OCREdPages, OcrState, PLockCommentCol, PLockOwnerNameCol, PLockOwnerSidCol, PageCount, PageImage, PageNumber, ParentId, ParentPath, Path, Permissions, PropogateInsertVer, Rank, RecordDisposition, RecordFolderId, RecordOwnerCol, RecordRetentionType, RecordSidCol, RetentionScheduleCol, ReviewDispytCycleRuleCol, SeriesCodeCol, ShortInfoFlags, ShortName, Tags, TargetId, TemplateId, TemplateName, TotalDocSizeRowSetCol, UUID, Version, VersionCount, VolumeId, VolumeName
    }

    [Flags]
    public enum EntryRights
    {
        Browse = 1, ReadContent = 2, WriteContent = 4, AddDocument = 8, DeleteEntry = 16, RenameEntry = 32, RemovePages = 64,
        ViewAnnotations = 128, EditAnnotations = 256, SeeThroughRedactions = 512, WriteMetadata = 1024, CreateDocument = 2048,
        CreateFolder = 4096, ChangeSecurity = 8192, ChangePermissions = 16384, TakeOwnership = 32768, SetReviewDate = 65536,
        Freeze = 131072, SetEventDate = 262144, Close = 524288
    }

    public enum EntryType { Folder, Document, Shortcut, RecordSeries, Template }
    public enum TrusteeType { LFUser, LFGroup, LFDSAccount, WindowsAccount, LdapAccount }
    public enum FieldType { String, Number, Date, DateTime, Time }
    public enum FieldFormat { None, Custom, ShortDate, LongDate, ShortTime, LongTime, ShortDateTime, LongDateTime }
    public enum LocaleFormat { ShortDate, LongDate, ShortTime, LongTime, ShortDateTime, LongDateTime }
    public enum SortDirection { Ascending, Descending }
    public enum OcrState { WithoutOcr, SomePagesOcred, OcrTrue }
    public enum EntryDepth { IncludeChildrenOnly, ChildrenSubtree }
    public enum RecycleBinColumn { DeletedTime }
    public enum RecycleBinObjectType { Entry, Page, Edoc }
}

namespace Obnevio.RepositoryAccess.Records
{
    public enum RetentionType { Unknown, Time, Event, TimeAndEvent, Interval, IntervalAndEvent, Superseded, LinkedDisposition }
    public enum DispositionType { None, Destroy, Accession }
}
