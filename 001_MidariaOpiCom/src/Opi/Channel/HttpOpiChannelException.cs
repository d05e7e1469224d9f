/*
 * An exception for failed HTTP replies that carries the parsed HttpResult, plus the HttpResult
 * class itself. HttpResult holds the status code, the status text, the raw body, and the Code and
 * Message values taken from a ResultMessage XML body.
 */
using System;
using System.Net;

namespace Midaria.OpiCom.Opi.Channel
{
    [Serializable]
    public class HttpOpiChannelException : Exception
    {
        public HttpResult HttpResult { get; private set; }

        public HttpOpiChannelException()
        {
        }

        public HttpOpiChannelException(HttpResult httpResult, string exceptionMessage)
            : this(httpResult, exceptionMessage, null)
        {
        }

        public HttpOpiChannelException(HttpResult httpResult, string exceptionMessage, Exception inner)
            : base(exceptionMessage, inner)
        {
            this.HttpResult = httpResult;
        }
    }

    public class HttpResult
    {
        public HttpStatusCode HttpStatusCode { get; set; }
        public string HttpStatusDescription { get; set; }
        public string HttpResponseBody { get; set; }

        /// <summary>
        /// Null when the body was empty or had no such element.
        /// </summary>
        public string ResultCode { get; set; }
        public string ResultMessage { get; set; }
    }
}
