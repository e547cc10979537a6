/*
 * Result objects carry a success flag, a message, an optional exception and up to three typed
 * payloads. Each generic level inherits the one before it, adds one Data property, and forwards
 * its constructors to its base. Exception constructors always set Ok to false and take the message
 * from the exception when none is given. Data constructors without a flag set Ok to true. Dispose
 * releases nothing: it only clears Ok. ToString chooses the text to show in a fixed order of
 * priority.
 */
using System;

namespace Valnonex.CUSTUtility.Core
{
    //==============================================================================================================
    public class GenericResult : IDisposable
    {
        //--------------------------------------------------------------------------------
        public bool Ok { get; set; }
        //--------------------------------------------------------------------------------
        public string Message { get; set; }
        //--------------------------------------------------------------------------------
        public Exception Exception { get; set; }
        //--------------------------------------------------------------------------------
        public override string ToString()
        {
            // Priority is the exception message, then Message if it is not blank, then "OK" or
            // "ERROR" from Ok. For example, Ok true with Message " " yields "OK".
            return Exception != null
                       ? Exception.Message
                       : string.IsNullOrWhiteSpace(Message)
                             ? Ok ? "OK" : "ERROR"
                             : Message;
        }
        //--------------------------------------------------------------------------------
        protected GenericResult() { }
        //--------------------------------------------------------------------------------
        public GenericResult(bool ok, string message = null)
        {
            Ok      = ok;
            Message = message;
        }
        //--------------------------------------------------------------------------------
        [Obsolete("Please use another overloaded method.", true)]
        public GenericResult(string message = null)
        {
            // The attribute is marked as an error, so any call that resolves to this constructor
            // fails to compile; a bare string message therefore cannot silently create a
            // successful result.
            Ok      = true;
            Message = message;
        }
        //--------------------------------------------------------------------------------
        public GenericResult(Exception x, string message = null)
        {
            Ok        = false;
            // x is dereferenced here, so a null exception throws NullReferenceException; a null,
            // empty or whitespace message is replaced by the exception's own message.
            Message   = string.IsNullOrWhiteSpace(message) ? x.Message : message;
            Exception = x;
        }
        //--------------------------------------------------------------------------------
        public void Dispose()
        {
            // After disposal, including at the end of a using block, the result reads as failed
            // while its Message, Exception and data stay as they were.
            Ok = false;
        }
        //--------------------------------------------------------------------------------
    }
    //==============================================================================================================
    public class GenericResult<T1>
           : GenericResult
    {
        //--------------------------------------------------------------------------------
        public static implicit operator T1(GenericResult<T1> result)
        {
            // A failed result converts to whatever Data holds, often default(T1), with no check of
            // Ok; converting a null result throws NullReferenceException.
            return result.Data;
        }
        //--------------------------------------------------------------------------------
        public virtual T1 Data { get; set; }
        //--------------------------------------------------------------------------------
        public GenericResult(Exception x, string message = null) : base(x, message) { }
        //--------------------------------------------------------------------------------
        public GenericResult(T1 data, string message = null)
        {
            // Runs after the protected parameterless base constructor, so Exception stays null and
            // success is assumed.
            Ok      = true;
            Data    = data;
            Message = message;
        }
        //--------------------------------------------------------------------------------
        public GenericResult(bool ok, T1 data, string message = null)
        {
            // Lets a caller return a failure together with a partial payload.
            Ok      = ok;
            Data    = data;
            Message = message;
        }
    }
    //==============================================================================================================
    public class GenericResult<T1, T2>
           : GenericResult<T1>
    {
        //--------------------------------------------------------------------------------
        [Obsolete("Please use the inherited Data property instead.")]
        public virtual T1 Data1 { get { return Data; } set { Data = value; } }
        //--------------------------------------------------------------------------------
        public virtual T2 Data2 { get; set; }
        //--------------------------------------------------------------------------------
        public GenericResult(Exception x, string message = null) : base(x, message) { }
        //--------------------------------------------------------------------------------
        public GenericResult(T1 data1, T2 data2, string message = null)
            : base(data1, message)
        {
            // The base constructor has already set Ok to true and filled Data and Message; this
            // adds only the second payload.
            Data2 = data2;
        }
        //--------------------------------------------------------------------------------
        public GenericResult(bool ok, T1 data1, T2 data2, string message = null)
            : base(ok, data1, message)
        {
            // Ok comes from the caller through the base chain; Data2 is assigned afterward.
            Data2 = data2;
        }
    }
    //==============================================================================================================
    public class GenericResult<T1, T2, T3>
           : GenericResult<T1, T2>
    {
        //--------------------------------------------------------------------------------
        public virtual T3 Data3 { get; set; }
        //--------------------------------------------------------------------------------
        public GenericResult(Exception x, string message = null) : base(x, message) { }
        //--------------------------------------------------------------------------------
        public GenericResult(T1 data1, T2 data2, T3 data3, string message = null)
            : base(data1, data2, message)
        {
            // Chains through both bases, so Ok is true and Data, Data2 and Message are set before
            // Data3.
            Data3 = data3;
        }
        //--------------------------------------------------------------------------------
        public GenericResult(bool ok, T1 data1, T2 data2, T3 data3, string message = null)
            : base(ok, data1, data2, message)
        {
            // Ok, Data, Data2 and Message come from the base chain; only Data3 is set here.
            Data3 = data3;
        }
    }
    //==============================================================================================================
}
