/*
 * Defines a container that holds either a value or an exception, plus a static factory for
 * building one. A container is in the error state exactly when its exception field is non-null;
 * Value then throws that exception, otherwise it returns the stored value, which may itself be
 * null. Containers come from Ok, Error or the implicit conversion from T, and ConvertTo chains
 * them: an error passes through untouched, and an exception thrown by the converter becomes the
 * new container's error.
 */
using System;

namespace Valnonex.Common
{
    /// <summary>
    /// Ein Ergebnis-Container, der sich entweder in einem erfolgreichen oder in einem fehlerhaften Zustand befindet.
    /// </summary>
    /// <typeparam name="T">Der Ergebnis-Typ, über den der Container verfügt.</typeparam>
    public sealed class Result<T>
    {
        #region Felder

        /// <summary>
        /// In the error state every construction shown here stores default(T) in this field.
        /// </summary>
        private readonly T _value;

        private readonly Exception _exception;

        #endregion

        #region Konstruktoren

        internal Result(T value, Exception exception)
        {
            _value = value;
            _exception = exception;
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Hat den Wert des im Ergebnis-Container befindlichen Objekts zurück.
        /// </summary>
        /// <exception cref="Exception">Das Ergebnis befindet sich im Fehlerzustand, ist also mit einer <see cref="Exception"/> versehen worden.</exception>
        public T Value
        {
            get
            {
                if (_exception != null)
                {
                    // The stored exception object is thrown again on each read, and throwing it
                    // this way replaces its recorded stack trace with this getter's.
                    throw _exception;
                }

                return _value;
            }
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Konvertiert den Ergebnis-Container in einen Container eines anderen Typs.
        /// </summary>
        /// <param name="converter">Die vom Aufrufer zu implementierende Konvertierungslogik.</param>
        /// <typeparam name="TTarget">Der Zielcontainertyp, in den das Ergebnis konvertiert werden soll.</typeparam>
        /// <returns>Das konvertierte Ergebnisobjekt.</returns>
        public Result<TTarget> ConvertTo<TTarget>(Converter<T, TTarget> converter)
        {
            // The converter is checked before the error branch, so the check applies to error
            // containers as well.
            Guard.NullArgument(converter, "converter");

            if (_exception != null)
            {
                // The error carries over as the same exception object and the converter is never
                // called.
                return new Result<TTarget>(default(TTarget), _exception);
            }

            try
            {
                // Example: Ok("abc").ConvertTo(int.Parse) catches the FormatException below and
                // returns an error container; reading its Value throws that FormatException.
                return new Result<TTarget>(converter(_value), null);
            }
            catch (Exception ex)
            {
                return new Result<TTarget>(default(TTarget), ex);
            }
        }

        #endregion

        #region Conversion Operators

        /// <summary>
        /// Konvertiert ein Objekt des Typs <typeparamref name="T"/> in einen aktiven <see cref="Result{T}"/>-Container. 
        /// </summary>
        /// <param name="value">Der in den Container zu konvertierende Wert.</param>
        public static implicit operator Result<T>(T value)
        {
            // Lets a method declared to return Result<int> simply return 5; a null value converts
            // to a success, not an error.
            return new Result<T>(value, null);
        }

        /// <summary>
        /// Konvertiert einen <see cref="Result{T}"/> in ein Objekt des Typs <typeparamref name="T"/>.
        /// </summary>
        /// <param name="result">Der zu konvertierende Ergebnis-Container.</param>
        /// <exception cref="Exception">Das Ergebnis befindet sich im Fehlerzustand, ist also mit einer <see cref="Exception"/> versehen worden.</exception>
        public static explicit operator T(Result<T> result)
        {
            // Casting an error container throws its exception; casting a null container reference
            // throws NullReferenceException.
            return result.Value;
        }

        #endregion
    }

    /// <summary>
    /// Factory-Klasse zur Erstellung von <see cref="Result{T}"/>-Containern.
    /// </summary>
    public static class Result
    {
        /// <summary>
        /// Erzeugt einen erfolgreichen Ergebnis-Container.
        /// </summary>
        /// <param name="value">Das Ergebnis, mit dem der Container zu initialisieren ist.</param>
        /// <typeparam name="T">Der Typ der zu behandelnden Daten.</typeparam>
        public static Result<T> Ok<T>(T value)
        {
            return new Result<T>(value, null);
        }

        /// <summary>
        /// Erzeugt einen einen fehlerhaften Ergebnis-Container.
        /// </summary>
        /// <param name="exception">Die Fehler-<see cref="Exception"/>, mit dem der Container zu initialisieren ist.</param>
        /// <typeparam name="T">Der Typ der zu behandelnden Daten.</typeparam>
        /// <exception cref="ArgumentNullException"><paramref name="exception"/> ist <see langword="null"/>.</exception>
        public static Result<T> Error<T>(Exception exception)
        {
            // A null exception would produce a container indistinguishable from a success holding
            // default(T), so it is rejected here.
            Guard.NullArgument(exception, "exception");

            return new Result<T>(default(T), exception);
        }
    }
}
