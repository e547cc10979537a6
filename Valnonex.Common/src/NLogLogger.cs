/*
 * Forwards every ILog call to one NLog Logger supplied at construction, adding no state or
 * formatting of its own. Each level goes to the NLog method of the same severity, except Trace,
 * which is written at NLog's Debug level, and Warning, which maps to Warn. Overloads that take an
 * exception hand it to NLog as the first argument, ahead of the message and its format arguments.
 * The Is*Enabled properties read the logger's own level flags.
 */
namespace Valnonex.Common
{
    using global::NLog;

    /// <summary>
    /// Implementierung des <see cref="ILog"/> Interface für NLog.
    /// </summary>
    public sealed class NLogLogger : ILog
    {
        #region Fields

        /// <summary>
        /// NLog Logger, der verwendet werden soll.
        /// </summary>
        private readonly Logger _logger;

        #endregion

        #region Constructor

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="NLogLogger"/> Klasse.
        /// </summary>
        /// <param name="logger">
        /// NLog Logger, der verwendet werden soll.
        /// </param>
        public NLogLogger(Logger logger)
        {
            // The field holds whatever Guard.NullArgument returns for the given logger; every log
            // call and level flag below goes through it.
            _logger = Guard.NullArgument(logger, "logger");
        }

        #endregion

        #region Methods

        /// <summary>
        /// Protokolliert eine Trace-Meldung auf der Ebene <see cref="LogLevel.Debug"/>.
        /// </summary>
        /// <param name="message">
        /// Zeigt die Log-Meldung an.
        /// </param>
        /// <param name="arguments">
        /// Nimmt ein beliebiges Objekte an, dass später mittels ToString umgewandelt wird.
        /// </param>
        public void Trace(string message, params object[] arguments)
        {
            // Trace messages are written at NLog's Debug level, so NLog rules that match only the
            // Trace level never receive them, and they appear wherever Debug output is enabled.
            _logger.Debug(message, arguments);
        }

        /// <summary>
        /// Protokolliert eine Trace-Meldung auf der Ebene <see cref="LogLevel.Debug"/>.
        /// </summary>
        /// <param name="message">
        /// Zeigt die Log-Meldung an.
        /// </param>
        /// <param name="exception">
        /// Die zu protokollierendes <see cref="System.Exception"/>.
        /// </param>
        /// <param name="arguments">
        /// Nimmt ein beliebiges Objekte an, dass später mittels ToString umgewandelt wird.
        /// </param>
        public void Trace(string message, System.Exception exception, params object[] arguments)
        {
            // NLog takes the exception first and the message template after it, the reverse of
            // this interface's parameter order.
            _logger.Debug(exception, message, arguments);
        }

        public void Debug(string message, params object[] arguments)
        {
            _logger.Debug(message, arguments);
        }

        public void Debug(string message, System.Exception exception, params object[] arguments)
        {
            _logger.Debug(exception, message, arguments);
        }

        public void Info(string message, params object[] arguments)
        {
            _logger.Info(message, arguments);
        }

        public void Info(string message, System.Exception exception, params object[] arguments)
        {
            _logger.Info(exception, message, arguments);
        }

        public void Warning(string message, params object[] arguments)
        {
            // The interface's Warning maps to NLog's Warn method.
            _logger.Warn(message, arguments);
        }

        public void Warning(string message, System.Exception exception, params object[] arguments)
        {
            _logger.Warn(exception, message, arguments);
        }

        public void Error(string message, params object[] arguments)
        {
            _logger.Error(message, arguments);
        }

        public void Error(string message, System.Exception exception, params object[] arguments)
        {
            _logger.Error(exception, message, arguments);
        }

        public void Fatal(string message, params object[] arguments)
        {
            _logger.Fatal(message, arguments);
        }

        public void Fatal(string message, System.Exception exception, params object[] arguments)
        {
            _logger.Fatal(exception, message, arguments);
        }

        #endregion

        #region Properties

        /// <summary>
        /// This reads NLog's Trace flag even though Trace() logs at Debug; with a minimum level of
        /// Debug it returns false while Trace() calls are still written.
        /// </summary>
        public bool IsTraceEnabled => _logger.IsTraceEnabled;

        public bool IsDebugEnabled => _logger.IsDebugEnabled;

        public bool IsInfoEnabled => _logger.IsInfoEnabled;

        public bool IsWarnEnabled => _logger.IsWarnEnabled;

        public bool IsErrorEnabled => _logger.IsErrorEnabled;

        public bool IsFatalEnabled => _logger.IsFatalEnabled;

        #endregion
    }
}
