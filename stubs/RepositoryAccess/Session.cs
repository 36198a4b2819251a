// Stand-in for the repository SDK's connection and locale classes. A serialized connection string
// is a list of key=value pairs separated by ';': DataFile (the seeded repository, default
// RepositoryData.json beside this assembly) and Locale (culture name, default en-US).
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Obnevio.RepositoryAccess
{
    public interface ISessionLocale
    {
        string ShortDatePattern { get; }
        string ShortTimePattern { get; }
        string FormatCustom(object value, string pattern);
        DateTime ToLocalTime(DateTime value);
    }

    public interface ILfLocale
    {
        string Format(object value, LocaleFormat format);
        string FormatCustom(object value, string pattern);
    }

    public interface ISession
    {
        ISessionLocale GetSessionLocale();
    }

    internal class SessionLocale : ISessionLocale, ILfLocale
    {
        private CultureInfo m_culture;

        public SessionLocale(CultureInfo culture)
        {
            m_culture = culture;
        }

        public string ShortDatePattern { get { return m_culture.DateTimeFormat.ShortDatePattern; } }
        public string ShortTimePattern { get { return m_culture.DateTimeFormat.ShortTimePattern; } }

        public string FormatCustom(object value, string pattern)
        {
            return value is IFormattable ? ((IFormattable)value).ToString(pattern, m_culture) : Convert.ToString(value, m_culture);
        }

        public string Format(object value, LocaleFormat format)
        {
            var f = m_culture.DateTimeFormat;
            switch (format)
            {
                case LocaleFormat.LongDate: return FormatCustom(value, f.LongDatePattern);
                case LocaleFormat.ShortTime: return FormatCustom(value, f.ShortTimePattern);
                case LocaleFormat.LongTime: return FormatCustom(value, f.LongTimePattern);
                case LocaleFormat.ShortDateTime: return FormatCustom(value, f.ShortDatePattern + " " + f.ShortTimePattern);
                case LocaleFormat.LongDateTime: return FormatCustom(value, f.LongDatePattern + " " + f.LongTimePattern);
                default: return FormatCustom(value, f.ShortDatePattern);
            }
        }

        /// <summary>Stored times are UTC; they are shown in this machine's time zone.</summary>
        public DateTime ToLocalTime(DateTime value)
        {
            return DateTime.SpecifyKind(value, DateTimeKind.Utc).ToLocalTime();
        }
    }

    public class Session : ISession
    {
        internal Repository Repository;
        private SessionLocale m_locale;

        public bool AutoReconnect { get; set; }

        public static Session CreateFromSerializedLFConnectionString(string connection)
        {
            var settings = connection.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Split(new[] { '=' }, 2))
                .ToDictionary(p => p[0].Trim(), p => p.Length > 1 ? p[1].Trim() : "", StringComparer.OrdinalIgnoreCase);
            string dataFile;
            if (!settings.TryGetValue("DataFile", out dataFile))
            {
                dataFile = Path.Combine(Path.GetDirectoryName(typeof(Session).Assembly.Location), "RepositoryData.json");
            }
            string locale;
            return new Session
            {
                Repository = Repository.Load(dataFile),
                m_locale = new SessionLocale(CultureInfo.GetCultureInfo(settings.TryGetValue("Locale", out locale) ? locale : "en-US"))
            };
        }

        public ISessionLocale GetSessionLocale()
        {
            return m_locale;
        }

        internal static Repository Repo(ISession session)
        {
            return ((Session)session).Repository;
        }
    }
}
