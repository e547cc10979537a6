/*
 * Same status fields as HttpReqObj, but the reply body is held as a parsed System.Json JsonObject
 * instead of text.
 */
using System;
using System.Json;

namespace BRIRITIX.MobileIron
{
    public class JsonReqObj
    {
        public JsonObject HttpReqResponseBody
        {
            get;
            set;
        }

        public int StatusCode
        {
            get;
            set;
        }

        public String StatusDescription
        {
            get;
            set;
        }
    }
}
