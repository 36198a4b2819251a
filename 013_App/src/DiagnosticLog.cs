/// <summary>
/// Wraps a logger whose name is the given name prefixed with "BitMiracle.Jpeg2k.", so "J2kProducer"
/// becomes "BitMiracle.Jpeg2k.J2kProducer". Each Log method checks that its level is enabled before
/// it forwards the template and arguments, mapping debug, info and warning onto the matching
/// LoggerExtensions calls.
/// </summary>
internal class DiagnosticLog
{
    private string name;

    private readonly ILogger logger;

    public string Name
    {
        get
        {
            return name;
        }
        // Only the constructor sets this, so Name always matches the suffix of the logger name.
        private set
        {
            name = value;
        }
    }

    private ILogger Logger
    {
        get
        {
            return logger;
        }
    }

    public DiagnosticLog(string loggerName)
    {
        Name = loggerName;
        logger = LoggerFactory.GetLogger("BitMiracle.Jpeg2k." + loggerName);
    }

    public void LogDebug(string messageTemplate, params object[] args)
    {
        if (LoggerExtensions.IsDebugEnabled(Logger))
        {
            LoggerExtensions.Debug(Logger, messageTemplate, args);
        }
    }

    public void LogInfo(string messageTemplate, params object[] args)
    {
        if (LoggerExtensions.IsInfoEnabled(Logger))
        {
            LoggerExtensions.Info(Logger, messageTemplate, args);
        }
    }

    public void LogWarning(string messageTemplate, params object[] args)
    {
        if (LoggerExtensions.IsWarnEnabled(Logger))
        {
            LoggerExtensions.Warn(Logger, messageTemplate, args);
        }
    }
}
