/*
 * Defines the result type returned by service calls. Each concrete subclass reports Success,
 * Warning or Error through OperationResultStatus and carries a message or an exception; the
 * generic form adds a Value. The static Create methods choose the subclass, so callers can depend
 * only on these base types.
 */
using System;

namespace Valnonex.UEMConsole.Contracts.Models.OperationsResults
{
    public abstract class BaseOperationResult
    {
        private string _message;
        public abstract OperationResultStatus OperationResultStatus { get; }

        /// <summary>
        /// When an exception is set, the text is built from it: its message, a blank line, then its
        /// stack trace. Otherwise the stored message is returned.
        /// </summary>
        public string Message
        {
            get
            {
                if (Exception != null) {
                    return $"{Exception.Message}{Environment.NewLine}{Environment.NewLine}{Exception.StackTrace}";
                }
                  
                
                return _message;
            }
            private set { _message = value; }
        }

        public Exception Exception { get; private set; }


        /// <summary>
        /// Each constructor sets only one of message and exception, so a result built from an
        /// exception has no stored message.
        /// </summary>
        public BaseOperationResult(string messageArg) 
        {
            Message = messageArg;
        }

        public BaseOperationResult(Exception exception)
        {
            Exception = exception;
        }

        /// <summary>
        /// Returns the base type; the subclass created decides the reported status.
        /// </summary>
        public static BaseOperationResult CreateSuccessResult(string messageArg)
        {
            return new SuccessOperationResult(messageArg);
        }

        public static BaseOperationResult CreateWarningResult(string messageArg)
        {
            return new WarningOperationResult(messageArg);
        }

        public static BaseOperationResult CreateErrorResult(string errorMessageArg)
        {
            return new ErrorOperationResult(errorMessageArg);
        }

        public static BaseOperationResult CreateErrorResult(Exception exceptionArg)
        {
            return new ErrorOperationResult(exceptionArg);
        }
    }

    /// <summary>
    /// Generic results add a Value, set only through the value-taking constructor.
    /// </summary>
    public abstract class BaseOperationResult<T> : BaseOperationResult
    {
        public T Value { get; private set; }

        public BaseOperationResult(T valueArg, string messageArg) : base(messageArg)
        {
            Value = valueArg;
        }

        /// <summary>
        /// Leaves Value at default(T); the error results use this constructor.
        /// </summary>
        public BaseOperationResult(string messageArg) : base(messageArg)
        {
        }

        public BaseOperationResult(Exception exception) : base(exception)
        {
        }

        /// <summary>
        /// Called as BaseOperationResult&lt;T&gt;.CreateSuccessResult, these factories return the
        /// generic subclasses, so callers keep the typed Value.
        /// </summary>
        public static BaseOperationResult<T> CreateSuccessResult(T valueArg, string messageArg)
        {
            return new SuccessOperationResult<T>(valueArg, messageArg);
        }

        public static BaseOperationResult<T> CreateWarningResult(T valueArg, string messageArg)
        {
            return new WarningOperationResult<T>(valueArg, messageArg);
        }

        public static BaseOperationResult<T> CreateErrorResult(string messageArg)
        {
            return new ErrorOperationResult<T>(messageArg);
        }

        public static BaseOperationResult<T> CreateErrorResult(Exception exceptionArg)
        {
            return new ErrorOperationResult<T>(exceptionArg);
        }




    }
}
