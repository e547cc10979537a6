namespace Valnonex.Common
{
    using System;

    /// <summary>
    /// Implementation of <see cref="ILog"/> that silently discards any log message.
    /// </summary>
    internal sealed class NullLog : ILog
    {
        #region Trace

        /// <summary>
        /// Verarbeitet ohne Funktion eine Nachricht.
        /// </summary>
        /// <param name="message">Die zu verarbeitende Nachricht.</param>
        /// <param name="arguments">Die optionalen Zusatzparameter.</param>
        public void Trace(string message, params object[] arguments)
        {
        }

        /// <summary>
        /// Verarbeitet ohne Funktion eine Nachricht.
        /// </summary>
        /// <param name="message">Die zu verarbeitende Nachricht.</param>
        /// <param name="exception">Eine Fehlermeldung.</param>
        /// <param name="arguments">Die optionalen Zusatzparameter.</param>
        public void Trace(string message, Exception exception, params object[] arguments)
        {
        }

        /// <summary>
        /// Ruft einen Wert ab, der angibt, ob die Log*-Funktion aufgerufen wird.
        /// </summary>
        public bool IsTraceEnabled { get; private set; }

        #endregion

        #region Debug

        /// <summary>
        /// Verarbeitet ohne Funktion eine Nachricht.
        /// </summary>
        /// <param name="message">Die zu verarbeitende Nachricht.</param>
        /// <param name="arguments">Die optionalen Zusatzparameter.</param>
        public void Debug(string message, params object[] arguments)
        {
        }

        /// <summary>
        /// Verarbeitet ohne Funktion eine Nachricht.
        /// </summary>
        /// <param name="message">Die zu verarbeitende Nachricht.</param>
        /// <param name="exception">Eine Fehlermeldung.</param>
        /// <param name="arguments">Die optionalen Zusatzparameter.</param>
        public void Debug(string message, Exception exception, params object[] arguments)
        {
        }

        /// <summary>
        /// Ruft einen Wert ab, der angibt, ob die Log*-Funktion aufgerufen wird.
        /// </summary>
        public bool IsDebugEnabled { get; private set; }

        #endregion

        #region Info

        /// <summary>
        /// Verarbeitet ohne Funktion eine Informationsnachricht.
        /// </summary>
        /// <param name="message">Die zu verarbeitende Nachricht.</param>
        /// <param name="arguments">Die optionalen Zusatzparameter.</param>
        public void Info(string message, params object[] arguments)
        {
        }

        /// <summary>
        /// Verarbeitet ohne Funktion eine Informationsnachricht.
        /// </summary>
        /// <param name="message">Die zu verarbeitende Nachricht.</param>
        /// <param name="exception">Eine Fehlermeldung.</param>
        /// <param name="arguments">Die optionalen Zusatzparameter.</param>
        public void Info(string message, Exception exception, params object[] arguments)
        {
        }

        /// <summary>
        /// Ruft einen Wert ab, der angibt, ob die Log*-Funktion aufgerufen wird.
        /// </summary>
        public bool IsInfoEnabled { get; private set; }

        #endregion

        #region Warning

        /// <summary>
        /// Verarbeitet ohne Funktion eine Warnung.
        /// </summary>
        /// <param name="message">Die zu verarbeitende Nachricht.</param>
        /// <param name="arguments">Die optionalen Zusatzparameter.</param>
        public void Warning(string message, params object[] arguments)
        {
        }

        /// <summary>
        /// Verarbeitet ohne Funktion eine Warnung.
        /// </summary>
        /// <param name="message">Die zu verarbeitende Nachricht.</param>
        /// <param name="exception">Eine Fehlermeldung.</param>
        /// <param name="arguments">Die optionalen Zusatzparameter.</param>
        public void Warning(string message, Exception exception, params object[] arguments)
        {
        }

        /// <summary>
        /// Ruft einen Wert ab, der angibt, ob die Log*-Funktion aufgerufen wird.
        /// </summary>
        public bool IsWarnEnabled { get; private set; }

        #endregion

        #region Error

        /// <summary>
        /// Verarbeitet ohne Funktion einen Fehler.
        /// </summary>
        /// <param name="message">Die zu verarbeitende Nachricht.</param>
        /// <param name="arguments">Die optionalen Zusatzparameter.</param>
        public void Error(string message, params object[] arguments)
        {
        }

        /// <summary>
        /// Verarbeitet ohne Funktion einen Fehler.
        /// </summary>
        /// <param name="message">Die zu verarbeitende Nachricht.</param>
        /// <param name="exception">Eine Fehlermeldung.</param>
        /// <param name="arguments">Die optionalen Zusatzparameter.</param>
        public void Error(string message, Exception exception, params object[] arguments)
        {
        }

        /// <summary>
        /// Ruft einen Wert ab, der angibt, ob die Log*-Funktion aufgerufen wird.
        /// </summary>
        public bool IsErrorEnabled { get; private set; }

        #endregion

        #region Fatal

        /// <summary>
        /// Verarbeitet ohne Funktion eine fatalen Fehler. Die Anwendung soll anschließend beendet werden.
        /// </summary>
        /// <param name="message">Die zu verarbeitende Nachricht.</param>
        /// <param name="arguments">Die optionalen Zusatzparameter.</param>
        public void Fatal(string message, params object[] arguments)
        {
        }

        /// <summary>
        /// Verarbeitet ohne Funktion eine fatalen Fehler. Die Anwendung soll anschließend beendet werden.
        /// </summary>
        /// <param name="message">Die zu verarbeitende Nachricht.</param>
        /// <param name="exception">Eine Fehlermeldung.</param>
        /// <param name="arguments">Die optionalen Zusatzparameter.</param>
        public void Fatal(string message, Exception exception, params object[] arguments)
        {
        }

        /// <summary>
        /// Ruft einen Wert ab, der angibt, ob die Log*-Funktion aufgerufen wird.
        /// </summary>
        public bool IsFatalEnabled { get; private set; }

        #endregion
    }
}
