/*
 * Defines an application exception that can carry, besides a message, an error key and an argument
 * list. All keyed constructors funnel into one private constructor that takes either a legacy path
 * or a keyed path. In the legacy path the errorKey text is used as a format string, filled with
 * the message followed by the arguments, and becomes the exception message, while ErrorKey and
 * Arguments stay null. In the keyed path the message is kept as given, ErrorKey is built from a
 * prefix taken from the calling method's type plus the key, and the arguments are stored. The
 * three constructors without a key leave ErrorKey and Arguments null.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Valnonex.Common
{
    /// <summary>
    /// Represents an exception specific to Valnonex.
    /// </summary>
    /// <remarks>
    /// 
    /// It it recommended, to create a derived exception class for your specific exception functionality, i.e. for
    /// data-processing or navigation issue.
    /// 
    /// </remarks>
    public class PandoraException : ApplicationException
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="PandoraException"/> by inheriting state from
        /// another exception, but not adding any additional data.
        /// </summary>
        /// <param name="exception">
        /// An <see cref="Exception"/> to inherit from.
        /// </param>
        public PandoraException(Exception exception)
            : base(exception.Message, exception)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of <see cref="PandoraException"/> with a specific error message.
        /// </summary>
        /// <param name="message">
        /// Log message that describes the issue.
        /// </param>
        public PandoraException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="PandoraException"/> with a specific error message.
        /// </summary>
        /// <param name="message">
        /// Log message that describes the issue.
        /// </param>
        /// <param name="exception">
        /// A <see cref="System.Exception"/> to inherit from.
        /// </param>
        public PandoraException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// Obsolete constructor for smoothing the transition towards ErrorKey usage.
        /// </summary>
        /// <param name="nameSpaceBasedKey">
        /// If <see langword="true"/> the prefix based on the namespace of the class 
        /// that produced the exception will be added to <paramref name="errorKey"/> prefix.
        /// Otherwise - the full name of the class will be used. 
        /// </param>
        /// <param name="errorKey">Message key used to access a resource string.</param>
        /// <param name="message">Message describing the issue.</param>
        public PandoraException(bool nameSpaceBasedKey, string errorKey, string message)
            : this(nameSpaceBasedKey, errorKey, message, null, null)
        {
        }

        /// <summary>
        /// Obsolete constructor for smoothing the transition towards ErrorKey usage.
        /// </summary>
        /// <param name="nameSpaceBasedKey">
        /// If <see langword="true"/> the prefix based on the namespace of the class 
        /// that produced the exception will be added to <paramref name="errorKey"/> prefix.
        /// Otherwise - the full name of the class will be used. 
        /// </param>
        /// <param name="errorKey">Message key used to access a resource string.</param>
        /// <param name="message">Message describing the issue.</param>
        /// <param name="exception">The original .Net exception.</param>
        public PandoraException(bool nameSpaceBasedKey, string errorKey, string message, Exception exception)
            : this(nameSpaceBasedKey, errorKey, message, exception, null)
        {
        }

        /// <summary>
        /// Obsolete constructor for smoothing the transition towards ErrorKey usage.
        /// </summary>
        /// <param name="nameSpaceBasedKey">
        /// If <see langword="true"/> the prefix based on the namespace of the class 
        /// that produced the exception will be added to <paramref name="errorKey"/> prefix.
        /// Otherwise - the full name of the class will be used. 
        /// </param>
        /// <param name="errorKey">Message key used to access a resource string.</param>
        /// <param name="message">Message describing the issue.</param>
        /// <param name="args">The optional list of parameters in addition to the message.</param>
        public PandoraException(bool nameSpaceBasedKey, string errorKey, string message, params object[] args)
            : this(false, nameSpaceBasedKey, errorKey, message, null, args)
        {
        }

        /// <summary>
        /// Obsolete constructor for smoothing the transition towards ErrorKey usage.
        /// </summary>
        /// <param name="nameSpaceBasedKey">
        /// If <see langword="true"/> the prefix based on the namespace of the class 
        /// that produced the exception will be added to <paramref name="errorKey"/> prefix.
        /// Otherwise - the full name of the class will be used. 
        /// </param>
        /// <param name="errorKey">Message key used to access a resource string.</param>
        /// <param name="message">Message describing the issue.</param>
        /// <param name="exception">The original .Net exception.</param>
        /// <param name="args">The optional list of parameters in addition to the message.</param>
        public PandoraException(bool nameSpaceBasedKey, string errorKey, string message, Exception exception, params object[] args)
            : this(false, nameSpaceBasedKey, errorKey, message, exception, args)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="PandoraException"/> with a specific error message.
        /// </summary>
        /// <param name="errorKey">Message key used to access a resource string.</param>
        /// <param name="message">Message describing the issue.</param>
        public PandoraException(string errorKey, string message)
            : this(errorKey, message, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="PandoraException"/> with a specific error message.
        /// </summary>
        /// <param name="errorKey">Message key used to access a resource string.</param>
        /// <param name="message">Message describing the issue.</param>
        /// <param name="exception">The original .Net exception.</param>
        public PandoraException(string errorKey, string message, Exception exception)
            : this(errorKey, message, exception, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="PandoraException"/> with a specific error message arguments.
        /// </summary>
        /// <param name="errorKey">Message key used to access a resource string.</param>
        /// <param name="message">Message describing the issue.</param>
        /// <param name="args">The optional list of parameters in addition to the message.</param>
        public PandoraException(string errorKey, string message, params object[] args)
            : this(errorKey, message, null, args)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="PandoraException"/> with a specific error message arguments.
        /// </summary>
        /// <param name="errorKey">Message key used to access a resource string.</param>
        /// <param name="message">Message describing the issue.</param>
        /// <param name="exception">The original .Net exception.</param>
        /// <param name="args">The optional list of parameters in addition to the message.</param>
        public PandoraException(string errorKey, string message, Exception exception, params object[] args)
            : this(!Regex.IsMatch(errorKey, @"^[\w]+$", RegexOptions.Singleline), false, errorKey, message, exception, args)
        {
        }

        /// <summary>
        /// isLegacy decides the message. The public constructor taking errorKey without a bool
        /// treats it as legacy when it is not a single run of word characters: "FlushError" is
        /// keyed, "Cannot flush {0}" is legacy, and a null errorKey makes Regex.IsMatch throw
        /// ArgumentNullException there. The bool-first constructors always pass false. In the
        /// legacy case {0} is the message and {1} onward are args, so errorKey "Failed {0} on {1}",
        /// message "load" and args { "db" } give "Failed load on db".
        /// </summary>
        private PandoraException(bool isLegacy, bool nameSpaceBasedKey, string errorKey, string message, Exception exception, params object[] args)
            : base(isLegacy ? string.Format(errorKey, args == null ? new object[] { message } : new object[] { message }.Concat(args).ToArray()) : message, exception)
        {
            // Legacy exceptions return before ErrorKey and Arguments are assigned, so both remain
            // null.
            if (isLegacy)
            {
                return;
            }

            // The stack trace is taken inside this constructor, so its first frames are the
            // constructor chain itself.
            var trace = new StackTrace();

            // Skipping every frame named .ctor passes over the chained PandoraException
            // constructors and any derived exception constructors, landing on the method that
            // created the exception; if that creation happens inside another type's constructor,
            // that frame is skipped too and the next caller up is used. GetFrames may return null,
            // which the ?. handles.
            var frame = trace.GetFrames()?.FirstOrDefault(f => f.GetMethod().Name != ".ctor");
            if (frame != null)
            {
                var module = frame.GetMethod();
                // Example: created in a method of class Valnonex.Data.Store with key FlushError
                // gives Valnonex.Data.Store.FlushError, or Valnonex.Data.FlushError when
                // nameSpaceBasedKey is true.
                string[] keys = { GetPrefix(module, nameSpaceBasedKey), errorKey };

                // Null parts are dropped before joining, so a missing prefix or a null key leaves
                // no stray dot; with both null the result is an empty string.
                ErrorKey = string.Join(".", keys.Where(w => w != null));
            }
            else
            {
                // Without stack frames there is no prefix, so the bare key is used.
                ErrorKey = errorKey;
            }

            // Arguments refers to the array passed in, which is null when a constructor forwarded
            // null.
            Arguments = args;
        }

        /// <summary>
        /// Returns null when the method has no declaring type, so the caller's Join drops the
        /// prefix.
        /// </summary>
        private static string GetPrefix(MethodBase method, bool nameSpaceBasedKey)
        {
            var type = method?.DeclaringType;
            if (type == null)
            {
                return null;
            }

            if (nameSpaceBasedKey)
            {
                // Types in the global namespace have a null Namespace, which again yields no
                // prefix.
                return type.Namespace;
            }

            // Generic type names carry an arity suffix, for example Repository`2; the regex keeps
            // only the leading word characters, giving Namespace.Repository, and avoids the
            // bracketed type arguments that FullName includes for constructed types.
            if (type.IsGenericType)
            {
                return type.Namespace + '.' + Regex.Match(type.Name, @"^[\w\d]+").Value;
            }

            // For nested types FullName joins outer and inner type with a plus sign, e.g.
            // Ns.Outer+Inner.
            return type.FullName;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets an exception error key which can be further used to handle the exception based on the code.
        /// </summary>
        /// <value>
        /// <c>[Namespace]</c>.<c>[Exception producer method name]</c>.<c>[Exception message key, i.e. FlushError]</c>.
        /// </value>
        public string ErrorKey { get; }

        /// <summary>
        /// Gets an array of exception parameters.
        /// </summary>
        /// <value>An array of parameters.</value>
        public object[] Arguments { get; }

        #endregion
    }
}
