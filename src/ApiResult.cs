/*
 * Holds a numeric code, a message and a string payload, all set together by the constructor.
 */
using System;

namespace YiDesktop.Entity
{
    public class ApiResult
    {
         public int Code { set; get; }
        public String Msg { set; get; }    
        public String Data { set; get; }
        public ApiResult(int code,string msg,string data)
        {
            Code = code;
            Msg = msg;
            Data = data;
        }
    }
}
