/*
 * Holds a raw HTTP reply as text: the response body plus its status code and status description.
 */
using System;
using System.Json;

namespace BRIRITIX.MobileIron
{
    public class HttpReqObj
    {
        public String HttpReqResponseBody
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
