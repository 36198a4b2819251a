/*
 * Static helpers that convert between the repository's SystemColumn enum and the local
 * LFSOColumnType enum, build unique worksheet names of at most 31 characters, format byte counts
 * and percentages, replace characters that are invalid in file names, and format field values
 * through a session locale. The column switch in RAtoLFSOColumn is the only mapping table:
 * LFSOtoRAColumn finds its answer by running every SystemColumn value back through it, so a
 * mapping added to the switch works in both directions. No method keeps state between calls, so
 * they can be called in any order and from any thread. The file also declares two string-returning
 * delegate types.
 */
using Obnevio.RepositoryAccess;
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.DirectoryServices.AccountManagement;
using System.Web.Script.Serialization;
using System.DirectoryServices;
using System.Web;
using ClosedXML.Excel;
using Obnevio.DocumentServices;
using Obnevio.PdfServices;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;


namespace Obnevio.Client.ClientHelper
{
    /// <summary>
    /// Has no fields or instance members; every method is static, so nothing needs to be
    /// constructed or initialized before use.
    /// </summary>
    public class Util
    {
        //---Conversion Functions----

        public static LFSOColumnType RAtoLFSOColumn(SystemColumn raColumn)
        {
            // The mapping is one-way by construction. LFSOColumnType members with no case here,
            // such as COLUMN_TYPE_PERMISSIONS_RAW or COLUMN_TYPE_ETAG, are never returned, so
            // LFSOtoRAColumn cannot map them back to a SystemColumn.
            switch (raColumn)
            {
                case SystemColumn.Id: return LFSOColumnType.COLUMN_TYPE_ID;
                case SystemColumn.Name: return LFSOColumnType.COLUMN_TYPE_NAME;
                case SystemColumn.TemplateName: return LFSOColumnType.COLUMN_TYPE_TEMPLATENAME;
                case SystemColumn.VolumeName: return LFSOColumnType.COLUMN_TYPE_VOLUMENAME;
                case SystemColumn.LinkTo: return LFSOColumnType.COLUMN_TYPE_LINKTO;
                case SystemColumn.Flags: return LFSOColumnType.COLUMN_TYPE_FLAGS;
                case SystemColumn.CreateDate: return LFSOColumnType.COLUMN_TYPE_CREATEDATE;
                case SystemColumn.LastDate: return LFSOColumnType.COLUMN_TYPE_LASTDATE;
                case SystemColumn.NumPages: return LFSOColumnType.COLUMN_TYPE_NUMPAGES;
                case SystemColumn.HighestPage: return LFSOColumnType.COLUMN_TYPE_HIGHESTPAGE;
                case SystemColumn.MimeType: return LFSOColumnType.COLUMN_TYPE_MIMETYPE;
                case SystemColumn.Extension: return LFSOColumnType.COLUMN_TYPE_EXTENSION;
                case SystemColumn.Permissions: return LFSOColumnType.COLUMN_TYPE_PERMISSIONS;
                case SystemColumn.LinkType: return LFSOColumnType.COLUMN_TYPE_LINKTYPE;
                case SystemColumn.VolumeId: return LFSOColumnType.COLUMN_TYPE_VOLUMEID;
                case SystemColumn.TemplateId: return LFSOColumnType.COLUMN_TYPE_TEMPLATEID;
                case SystemColumn.OCREdPages: return LFSOColumnType.COLUMN_TYPE_OCREDPAGES;
                case SystemColumn.Version: return LFSOColumnType.COLUMN_TYPE_VERSION;
                case SystemColumn.IsLatest: return LFSOColumnType.COLUMN_TYPE_ISLATEST_VER;
                case SystemColumn.HasChildFolders: return LFSOColumnType.COLUMN_TYPE_HASCHILDFOLDERS;
                case SystemColumn.ParentId: return LFSOColumnType.COLUMN_TYPE_PARENTID;
                case SystemColumn.Path: return LFSOColumnType.COLUMN_TYPE_PATH;
                case SystemColumn.HitCount: return LFSOColumnType.COLUMN_TYPE_HITCOUNT;
                case SystemColumn.Displayname: return LFSOColumnType.COLUMN_TYPE_DISPLAYNAME;
                case SystemColumn.EntryType: return LFSOColumnType.COLUMN_TYPE_ENTRYTYPE;
                case SystemColumn.IsIndexed: return LFSOColumnType.COLUMN_TYPE_ISINDEXED;
                case SystemColumn.CreatorSid: return LFSOColumnType.COLUMN_TYPE_CREATOR_SID;
                case SystemColumn.DocLink: return LFSOColumnType.COLUMN_TYPE_DOCLINK;
                case SystemColumn.Tags: return LFSOColumnType.COLUMN_TYPE_TAGS;
                case SystemColumn.UUID: return LFSOColumnType.COLUMN_TYPE_UUID;
                case SystemColumn.ElecSize: return LFSOColumnType.COLUMN_TYPE_ELEC_SIZE;
                case SystemColumn.CreatorNameCol: return LFSOColumnType.COLUMN_TYPE_CREATOR_NAME;
                case SystemColumn.PLockOwnerNameCol: return LFSOColumnType.COLUMN_TYPE_PLOCK_OWNER_NAME;
                case SystemColumn.PLockOwnerSidCol: return LFSOColumnType.COLUMN_TYPE_PLOCK_OWNER_SID;
                case SystemColumn.PLockCommentCol: return LFSOColumnType.COLUMN_TYPE_PLOCK_COMMENT;
                case SystemColumn.IsNotIndexable: return LFSOColumnType.COLUMN_TYPE_ISNOTINDEXABLE;
                case SystemColumn.Comment: return LFSOColumnType.COLUMN_TYPE_COMMENT;

                case SystemColumn.LockOwnerNameCol: return LFSOColumnType.COLUMN_TYPE_LOCK_OWNER_NAME;
                case SystemColumn.LockOwnerSidCol: return LFSOColumnType.COLUMN_TYPE_LOCK_OWNER_SID;
                case SystemColumn.LockTypeCol: return LFSOColumnType.COLUMN_TYPE_LOCK_TYPE;

                case SystemColumn.RecordFolderId: return LFSOColumnType.COLUMN_TYPE_RECORDFOLDERID;
                case SystemColumn.SeriesCodeCol: return LFSOColumnType.COLUMN_TYPE_SERIESCODE;
                case SystemColumn.CutoffCycleRuleCol: return LFSOColumnType.COLUMN_TYPE_CUTOFFCYCLE;
                case SystemColumn.ReviewDispytCycleRuleCol: return LFSOColumnType.COLUMN_TYPE_REVIEWCYCLE;
                case SystemColumn.LocationNameCol: return LFSOColumnType.COLUMN_TYPE_LOCATIONNAME;
                case SystemColumn.RetentionScheduleCol: return LFSOColumnType.COLUMN_TYPE_RETENTION_SCHEDULE;
                case SystemColumn.CutoffCriterionCol: return LFSOColumnType.COLUMN_TYPE_CUTOFF_CRITERION;
                case SystemColumn.EventDateCol: return LFSOColumnType.COLUMN_TYPE_EVENTDATE;
                case SystemColumn.CutoffDateCol: return LFSOColumnType.COLUMN_TYPE_CUTOFFDATE;
                case SystemColumn.CutoffEligibleDateCol: return LFSOColumnType.COLUMN_TYPE_CUTOFFELIG;
                case SystemColumn.LastReviewDateCol: return LFSOColumnType.COLUMN_TYPE_LAST_REVIEWDATE;
                case SystemColumn.NextReviewDateCol: return LFSOColumnType.COLUMN_TYPE_NEXT_REVIEWDATE;
                case SystemColumn.IsFrozenCol: return LFSOColumnType.COLUMN_TYPE_ISFROZEN;
                case SystemColumn.IsClosedCol: return LFSOColumnType.COLUMN_TYPE_ISCLOSED;
                case SystemColumn.IsCutoffCol: return LFSOColumnType.COLUMN_TYPE_ISCUTOFF;
                case SystemColumn.IsVitalCol: return LFSOColumnType.COLUMN_TYPE_ISVITAL;
                case SystemColumn.DispytTypeCol: return LFSOColumnType.COLUMN_TYPE_DISPTYPE;
                case SystemColumn.LocationCol: return LFSOColumnType.COLUMN_TYPE_LOCATION;
                case SystemColumn.DispytActionCol: return LFSOColumnType.COLUMN_TYPE_DISPACTION;
                case SystemColumn.RecordSidCol: return LFSOColumnType.COLUMN_TYPE_OWNER_SID;
                case SystemColumn.RecordOwnerCol: return LFSOColumnType.COLUMN_TYPE_OWNER_NAME;
                case SystemColumn.FilingCol: return LFSOColumnType.COLUMN_TYPE_FILINGDATE;
                case SystemColumn.FinalDispytCol: return LFSOColumnType.COLUMN_TYPE_FINALDISPDATE;
                case SystemColumn.FilterExprCol: return LFSOColumnType.COLUMN_TYPE_FILTEREXPR;
                case SystemColumn.InheritFilterCol: return LFSOColumnType.COLUMN_TYPE_INHERIT_FILTER;
                case SystemColumn.ModifierName: return LFSOColumnType.COLUMN_TYPE_MODIFIER_NAME;
                case SystemColumn.TotalDocSizeRowSetCol: return LFSOColumnType.COLUMN_TYPE_TOTAL_DOC_SIZE;
                case SystemColumn.IsVersioned: return LFSOColumnType.COLUMN_TYPE_VERSIONED;

                case SystemColumn.IsCheckedOut: return LFSOColumnType.COLUMN_TYPE_CHECKED_OUT_BY_NAME;
                case SystemColumn.IsCheckedOut2: return LFSOColumnType.COLUMN_TYPE_CHECKED_OUT_BY_NAME2;
                case SystemColumn.IsLatestRevision: return LFSOColumnType.COLUMN_TYPE_LATEST_REVISION;
                case SystemColumn.DocSigCount: return LFSOColumnType.COLUMN_TYPE_DOC_SIG_COUNT;
                case SystemColumn.HasSignatures: return LFSOColumnType.COLUMN_TYPE_HAS_SIGNATURES;
                case SystemColumn.Rank: return LFSOColumnType.COLUMN_TYPE_RELEVANCE_RANKING;
                case SystemColumn.PropogateInsertVer: return LFSOColumnType.COLUMN_TYPE_AUTOVER_CHILDREN;
                case SystemColumn.ClassificationLevel: return LFSOColumnType.COLUMN_TYPE_CLASSIFICATION_LEVEL;
            }
            // Any SystemColumn without a case falls through to 0. No LFSOColumnType member has the
            // value 0, because the lowest is 1, so callers can test for 0 to mean "no mapping".
            return (LFSOColumnType)0;
        }
        public static SystemColumn LFSOtoRAColumn(LFSOColumnType lfsoColumn)
        {
            // Enum.GetValues returns the values in ascending numeric order, so if two SystemColumn
            // values ever mapped to the same column type, the lower one would win. Each call runs
            // the whole switch once for each candidate, so the cost grows with the size of
            // SystemColumn. Passing 0 matches the first SystemColumn value the switch does not
            // map, if there is one.
            foreach (SystemColumn raCol in Enum.GetValues(typeof(SystemColumn)))
            {
                if (RAtoLFSOColumn(raCol) == lfsoColumn)
                    return raCol;
            }
            // Reached when no SystemColumn maps to the requested column type, for example
            // COLUMN_TYPE_ETAG.
            return (SystemColumn)0;
        }

        /// <summary>
        /// Builds a unique worksheet name of at most 31 chars, appending a number if the name is already taken
        /// </summary>
        public static string GetWorksheetName(string baseName, HashSet<string> worksheetNames)
        {
            // A name of 31 characters or fewer is kept as is. A longer one is cut to its first 31
            // characters before the first duplicate check.
            string sheetName = baseName;
            if (baseName.Length > 31)
                sheetName = baseName.Substring(0, 31);

            // Matching follows the comparer the caller built the set with, so case-insensitive
            // uniqueness needs a case-insensitive HashSet. The method only reads the set; the
            // caller must add the returned name before asking for the next one, or the same name
            // can be handed out twice.
            if (worksheetNames.Contains(sheetName))
            {
                // Numbering starts at 2, so the second "Sales" sheet becomes "Sales2", then
                // "Sales3", and so on.
                for (int i = 2; i < int.MaxValue; i++)
                {
                    string suffix = i.ToString();
                    // The length check uses the untruncated baseName, so the suffix replaces
                    // trailing characters only when the full name plus suffix would exceed 31. For
                    // a 31-character base and i = 2, the result is its first 30 characters
                    // followed by "2"; at i = 10 it becomes the first 29 characters followed by
                    // "10".
                    if (baseName.Length + suffix.Length > 31)
                        sheetName = baseName.Substring(0, 31 - suffix.Length) + suffix;
                    else
                        sheetName = baseName + suffix;

                    // The loop stops at the first candidate that is not in the set, which becomes
                    // the return value.
                    if (!worksheetNames.Contains(sheetName))
                        break;
                }
            }
            return sheetName;
        }

        public static string ConvertBytesToString(double bytes, int numOfFractionalDigits)
        {
            // Negative sizes produce an empty string rather than a formatted value.
            if (bytes < 0)
                return "";

            // Values below 1024 keep the unit "b" and are not divided.
            string unit = "b";
            // The checks run in sequence, and each divides at most once. A value moves up one unit
            // per step while it is still at least 1024.
            if (bytes >= 1024)
            {
                bytes /= 1024;
                unit = "KB";
            }
            if (bytes >= 1024)
            {
                bytes /= 1024;
                unit = "MB";
            }
            if (bytes >= 1024)
            {
                bytes /= 1024;
                unit = "GB";
            }
            // TB is the largest unit, so 2 PB worth of bytes comes out as "2048 TB".
            if (bytes >= 1024)
            {
                bytes /= 1024;
                unit = "TB";
            }
            // Math.Round uses banker's rounding at midpoints, and ToString follows the current
            // culture's decimal separator. For example, 5,000,000 bytes with 2 digits: 5,000,000 /
            // 1024 = 4882.81, then / 1024 = 4.768..., giving "4.77 MB". For 1536 bytes with 1
            // digit the result is "1.5 KB".
            return Math.Round(bytes, numOfFractionalDigits).ToString() + " " + unit;
        }

        public static int GetPercent(int itemsComplete, int totalItems)
        {
            // itemsComplete is capped at totalItems, so the result never goes above 100. The
            // divisor is at least 1, so a total of 0 gives 0 instead of a division by zero. The
            // float result is truncated toward zero: 1 of 3 gives 33.33, which becomes 33. A
            // negative itemsComplete gives a negative percentage.
            return (int)(Math.Min(itemsComplete, totalItems) * 100f / Math.Max(totalItems, 1));
        }

        public static string RemoveIllegalFileNameChar(string input)
        {
            StringBuilder pattern = new StringBuilder();
            // The pattern is an alternation with one alternative per invalid character, and it is
            // rebuilt on every call.
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                // Escaping is needed because some invalid file-name characters, such as * ? | and
                // \, are regex metacharacters. Left unescaped, a bare "|" would split the
                // alternation.
                pattern.Append(Regex.Escape(c.ToString()) + "|");
            }
            // Removes the trailing "|". Without this, the pattern would end in an empty
            // alternative that matches at every position, and Replace would insert "_" between
            // every pair of characters.
            pattern.Remove(pattern.Length - 1, 1);
            // Each invalid character is replaced by exactly one underscore, so the output has the
            // same length as the input. A null input makes Regex.Replace throw
            // ArgumentNullException.
            return Regex.Replace(input, pattern.ToString(), "_");
        }

        public static string[] GetFieldStrings(FieldFormat format, string pattern, object[] value, ISessionLocale locale)
        {
            // A null array gives an empty array instead of null, so callers can iterate the result
            // without a check.
            if (value == null)
                return new string[0];

            // Null elements stay null in the output at the same index. Only non-null values are
            // passed to GetFieldString, so the locale never receives a null value.
            return value.Select(val => val != null ? GetFieldString(format, pattern, val, locale) : null).ToArray();
        }

        public static string GetFieldString(FieldFormat format, string pattern, object value, ISessionLocale locale)
        {
            // A non-empty pattern wins over any format, so a pattern supplied with ShortDate is
            // still formatted as custom. Custom with a null or empty pattern also goes to
            // FormatCustom. Both paths cast locale to ILfLocale, which throws InvalidCastException
            // if the session locale does not implement it.
            if (format == FieldFormat.Custom || !string.IsNullOrEmpty(pattern))
                return ((ILfLocale)locale).FormatCustom(value, pattern);

            LocaleFormat localeFormat;
            // Only the six date and time formats are translated. Every other FieldFormat value,
            // apart from Custom, which returned above, is formatted as ShortDate.
            switch (format)
            {
                case FieldFormat.ShortDate: localeFormat = LocaleFormat.ShortDate; break;
                case FieldFormat.LongDate: localeFormat = LocaleFormat.LongDate; break;
                case FieldFormat.ShortTime: localeFormat = LocaleFormat.ShortTime; break;
                case FieldFormat.LongTime: localeFormat = LocaleFormat.LongTime; break;
                case FieldFormat.ShortDateTime: localeFormat = LocaleFormat.ShortDateTime; break;
                case FieldFormat.LongDateTime: localeFormat = LocaleFormat.LongDateTime; break;
                default: localeFormat = LocaleFormat.ShortDate; break;
            }
            // Formats with the locale's predefined style for the chosen LocaleFormat. This line
            // runs only when no custom pattern applies.
            return ((ILfLocale)locale).Format(value, localeFormat);
        }

        /// <summary>
        /// Values are explicit and not contiguous, with gaps such as 3 and 16 to 25, so adding or
        /// reordering members does not shift existing numbers. No member has the value 0, which is
        /// why the converters above use 0 as their not-found result.
        /// </summary>
        public enum LFSOColumnType
        {
            COLUMN_TYPE_ID                         =  1,
            COLUMN_TYPE_NAME                       =  2,
            COLUMN_TYPE_TEMPLATENAME               =  4,
            COLUMN_TYPE_VOLUMENAME                 =  5,
            COLUMN_TYPE_LINKTO                     =  6,
            COLUMN_TYPE_FLAGS                      =  7,
            COLUMN_TYPE_CREATEDATE                 =  8,
            COLUMN_TYPE_LASTDATE                   =  9,
            COLUMN_TYPE_NUMPAGES                   = 10,
            COLUMN_TYPE_HIGHESTPAGE                = 11,
            COLUMN_TYPE_MIMETYPE                   = 12,
            COLUMN_TYPE_EXTENSION                  = 13,
            COLUMN_TYPE_PERMISSIONS                = 14,
            COLUMN_TYPE_LINKTYPE                   = 15,
            COLUMN_TYPE_VOLUMEID                   = 26,
            COLUMN_TYPE_TEMPLATEID                 = 27,
            COLUMN_TYPE_OCREDPAGES                 = 28,
            COLUMN_TYPE_VERSION                    = 31,
            COLUMN_TYPE_ISLATEST_VER               = 32,
            COLUMN_TYPE_HASCHILDFOLDERS            = 34,
            COLUMN_TYPE_PARENTID                   = 35,
            COLUMN_TYPE_PATH                       = 36,
            COLUMN_TYPE_HITCOUNT                   = 37,
            COLUMN_TYPE_DISPLAYNAME                = 38,
            COLUMN_TYPE_ENTRYTYPE                  = 39,
            COLUMN_TYPE_ISINDEXED                  = 40,
            COLUMN_TYPE_PERMISSIONS_RAW            = 41,
            COLUMN_TYPE_CREATOR_SID                = 42,
            COLUMN_TYPE_LANGUAGE                   = 44,
            COLUMN_TYPE_DOCLINK                    = 48,
            COLUMN_TYPE_TAGS                       = 49,
            COLUMN_TYPE_UUID                       = 51,
            COLUMN_TYPE_ELEC_SIZE                  = 52,
            COLUMN_TYPE_CREATOR_NAME               = 53,
            COLUMN_TYPE_PLOCK_OWNER_NAME           = 54,
            COLUMN_TYPE_PLOCK_OWNER_SID            = 55,
            COLUMN_TYPE_PLOCK_COMMENT              = 56,
            COLUMN_TYPE_ISNOTINDEXABLE             = 57,
            COLUMN_TYPE_COMMENT                    = 58,

            COLUMN_TYPE_LOCK_OWNER_NAME            = 59,
            COLUMN_TYPE_LOCK_OWNER_SID             = 60,
            COLUMN_TYPE_LOCK_TYPE                  = 61,

            COLUMN_TYPE_RECORDFOLDERID             = 62,
            COLUMN_TYPE_SERIESCODE                 = 63,
            COLUMN_TYPE_CUTOFFCYCLE                = 64,
            COLUMN_TYPE_REVIEWCYCLE                = 65,
            COLUMN_TYPE_LOCATIONNAME               = 66,
            COLUMN_TYPE_RETENTION_SCHEDULE         = 67,
            COLUMN_TYPE_CUTOFF_CRITERION           = 68,
            COLUMN_TYPE_EVENTDATE                  = 69,
            COLUMN_TYPE_CUTOFFDATE                 = 70,
            COLUMN_TYPE_CUTOFFELIG                 = 71,
            COLUMN_TYPE_LAST_REVIEWDATE            = 72,
            COLUMN_TYPE_NEXT_REVIEWDATE            = 73,
            COLUMN_TYPE_ISFROZEN                   = 74,
            COLUMN_TYPE_ISCLOSED                   = 75,
            COLUMN_TYPE_ISCUTOFF                   = 76,
            COLUMN_TYPE_ISVITAL                    = 77,
            COLUMN_TYPE_DISPTYPE                   = 78,
            COLUMN_TYPE_LOCATION                   = 79,
            COLUMN_TYPE_DISPACTION                 = 80,
            COLUMN_TYPE_OWNER_SID                  = 81,
            COLUMN_TYPE_OWNER_NAME                 = 82,
            COLUMN_TYPE_FILINGDATE                 = 83,
            COLUMN_TYPE_FINALDISPDATE              = 84,
            COLUMN_TYPE_FILTEREXPR                 = 85,
            COLUMN_TYPE_INHERIT_FILTER             = 86,
            COLUMN_TYPE_ETAG                       = 87,
            COLUMN_TYPE_MODIFIER_NAME              = 88,
            COLUMN_TYPE_MODIFIER_SID               = 89,
            COLUMN_TYPE_FEATURE_RIGHTS             = 90,
            COLUMN_TYPE_FEATURE_RIGHTS_RAW         = 91,
            COLUMN_TYPE_TOTAL_DOC_SIZE             = 92,
            COLUMN_TYPE_RELEVANCE_RANKING          = 93,
            COLUMN_TYPE_VERSIONED                  = 94,

            COLUMN_TYPE_CHECKED_OUT                = 95, // Boolean determining if document has been checked out
            COLUMN_TYPE_CHECKED_OUT_BY_NAME        = 96, // String determine who has checked out the document
            COLUMN_TYPE_CHECKED_OUT_BY_SID         = 97, // Int Sid identifier of who has one the document
            COLUMN_TYPE_LATEST_REVISION            = 98, // Boolean determining if only the latest revision or all revisions
            COLUMN_TYPE_CLASSIFICATION_LEVEL       = 99, // Int identifier for the classification level
            COLUMN_TYPE_CLASSLVL_NAME              = 100, // String display of classification level
            COLUMN_TYPE_AUTOVER_CHILDREN           = 101, // Boolean for autover children
            COLUMN_TYPE_EDOC_LASTMODIFIED          = 102, // This is an actual database column that decides the last modified date, this column was set only for Optical Media support in v9
            COLUMN_TYPE_DOC_SIG_COUNT             = 103, // The number of signatures on the document
            COLUMN_TYPE_ISDISPOSITIONED           = 104,
            COLUMN_TYPE_HAS_EDOC                  = 105,
            COLUMN_TYPE_HAS_TEXT                  = 106,
            COLUMN_TYPE_HAS_IMAGE                 = 107,
            COLUMN_TYPE_HAS_THMB                  = 108,
            COLUMN_TYPE_HAS_LOC                   = 109,
            COLUMN_TYPE_HAS_SIGNATURES            = 110,
            COLUMN_TYPE_TEMPLATE_COLOR            = 111,
            COLUMN_TYPE_CHECKED_OUT_BY_NAME2      = 112,  // String: Print Friendly (First Name)
            COLUMN_TYPE_CHECKED_OUT_BY_SID2       = 113,  // String: Raw sid
            COLUMN_TYPE_REVIEW_INTERVAL           = 114,
            COLUMN_TYPE_REVIEW_INTERVAL_UNIT      = 115,
            COLUMN_TYPE_RECYCLED_BY               = 116,
            COLUMN_TYPE_RECYCLE_DATE              = 117,
            COLUMN_TYPE_USER_AREA_ENTRY_MODIFIED  = 118,
            COLUMN_TYPE_USER_AREA_ENTRY_COMMENT   = 119,
            COLUMN_TYPE_USER_AREA_ENTRY_DATA      = 120,
            COLUMN_TYPE_USER_AREA_ENTRY_POSITION  = 121,
        }
    }

    /// <summary>
    /// Both delegates return a string. The first receives one base name; the second receives two
    /// string arrays, one of column names and one of column data.
    /// </summary>
    public delegate string FormatReportFileName(string baseName);
    public delegate string ReportListRowFormatter(string[] columnNames, string[] columnData);
}
