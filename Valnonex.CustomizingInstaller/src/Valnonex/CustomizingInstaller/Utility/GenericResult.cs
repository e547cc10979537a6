using System;

namespace Valnonex.CustomizingInstaller.Utility
{
    /// <summary>
    /// A generic result provides an unambiguous conjugation of 3 properties:
    /// a boolean result, an additional message and, in case the result is
    /// <see cref="Ok"/> = false, the exception.
    /// Only the <see cref="Ok"/> property is mandatory and necessary.
    /// </summary>
    public class GenericResult : IDisposable
    {
        /// <summary>
        /// The success flag.
        /// </summary>
        public bool Ok { get; set; }

        /// <summary>
        /// An optional message.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// An optional exception.
        /// </summary>
        public Exception Exception { get; set; }

        public override string ToString()
        {
            return "";
        }

        /// <summary>
        /// Internal stub for serializing. NEVER USE!
        /// </summary>
        protected GenericResult()
        {
        }

        /// <summary>
        /// Success or failure; optional message.
        /// </summary>
        public GenericResult(bool ok, string message = null)
        {
            Ok = ok;
            Message = message;
        }

        /// <summary>
        /// Success with no exception.  Please use another constructor overload.
        /// </summary>
        [Obsolete("Please use another overloaded method.", true)]
        public GenericResult(string message = null)
        {
            Ok = true;
            Message = message;
        }

        /// <summary>
        /// Failure with an exception.
        /// </summary>
        public GenericResult(Exception x, string message = null)
        {
            Ok = false;
            Message = string.IsNullOrWhiteSpace(message) ? x.Message : message;
            Exception = x;
        }

        #region IDisposable members

        public void Dispose()
        {
            Ok = false;
        }

        #endregion
    }

    public class GenericResult<T1> : GenericResult
    {
        public static implicit operator T1(GenericResult<T1> result)
        {
            return result.Data;
        }


        /// <summary>
        /// Optional custom return value. Typically only used in success.
        /// </summary>
        public virtual T1 Data { get; set; }

        /// <summary>
        /// Failure with exception.
        /// </summary>
        public GenericResult(Exception x, string message = null) : base(x, message)
        {
        }

        /// <summary>
        /// Success with return value.
        /// </summary>
        public GenericResult(T1 data, string message = null)
        {
            Ok = true;
            Data = data;
            Message = message;
        }

        /// <summary>
        /// Success or failure with return value.
        /// </summary>
        public GenericResult(bool ok, T1 data, string message = null)
        {
            Ok = ok;
            Data = data;
            Message = message;
        }
    }
}
