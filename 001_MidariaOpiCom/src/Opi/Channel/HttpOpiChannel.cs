/*
 * Sends each OPI request as an HTTP call and reports the reply asynchronously. SendMessage chooses
 * the path segment and verb from the channel id and request type, then returns at once while a
 * thread-pool work item performs the request. The worker reads the whole response body and parses
 * any ResultMessage XML in it into an HttpResult. It then raises ReceiveMessage once, with either
 * the data or the exception. HTTP failures that come with a response become
 * HttpOpiChannelException carrying the parsed result.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using Midaria.OpiCom.Utility;

namespace Midaria.OpiCom.Opi.Channel
{
    public class HttpOpiChannel : IOpiChannel2
    {
        public Uri BaseUri { private get; set; }
        public string WorkstationId { private get; set; }
        public string TerminalId { private get; set; }
        public event EventHandler<OpiChannelMessageArgs> ReceiveMessage;
        /// <summary>
        /// Unlike the socket channel, this one reports the remote side as the host.
        /// </summary>
        public MessageInitiator RemoteEndpoint => MessageInitiator.Host;

        public void SendMessage(byte[] message, string requestType, OpiChannelId channelId)
        {
            string apiType = string.Empty;
            string methodVerb = "POST";
            // Device channels continue a running exchange, and the connection channel frees it
            // with DELETE. Any other channel starts a new request, or aborts one when the request
            // type names the abort request.
            switch (channelId)
            {
                case OpiChannelId.DeviceIn:
                case OpiChannelId.DeviceOut:
                    apiType = "continue";
                    break;
                case OpiChannelId.Connection:
                    apiType = "free";
                    methodVerb = "DELETE";
                    break;
                default:
                    apiType = requestType == CardRequestType.AbortRequest.ToString() ? "abort" : "start";
                    break;
            }

            // Example: apiType start, workstation W and terminal T give <base>/opi/v1/start/W/T,
            // whether or not the base URI ends in a slash.
            string uriString = string.Format("{0}/opi/v1/{1}/{2}/{3}", BaseUri.ToString().TrimEnd('/'), apiType, WorkstationId, TerminalId);
            Uri uri = new Uri(uriString);

            // Errors surface only through the ReceiveMessage event, which is raised on a
            // thread-pool thread.
            ThreadPool.QueueUserWorkItem(state =>
            {
                ExecuteHttpRequestOnThreadPool(uri, message, methodVerb);
            });
        }

        public void WaitForSingleMessage()
        {
            // No stream stays open between requests, so there is nothing to listen on without
            // sending.
            throw new NotSupportedException("this method is only for OpiClassicChannel2");
        }

        /// <summary>
        /// Each request uses its own connection, so there is nothing to close.
        /// </summary>
        public void Close()
        {
        }

        private void ExecuteHttpRequestOnThreadPool(Uri uri, byte[] requestMessage, string methodVerb)
        {
            OpiChannelMessageArgs messageArgs;
            try
            {
                byte[] responseData = ExecuteHttpRequest(uri, requestMessage, methodVerb);

                using (var responseStream = new MemoryStream(responseData))
                {
                    // Getting here means the status was 200, so that is what gets recorded; the
                    // body bytes are wrapped again so they can be parsed as text.
                    HttpResult httpResult = CreateHttpResult(HttpStatusCode.OK, HttpStatusCode.OK.ToString(), responseStream);

                    messageArgs = new OpiChannelMessageArgs 
                    { 
                        Message = responseData,
                        ExtendedArgs = httpResult
                    };
                }
            }
            catch (Exception ex)
            {
                // Network errors, non-200 replies and malformed XML bodies all end up here.
                messageArgs = new OpiChannelMessageArgs { Exception = ex };
            }

            OnReceiveMessage(messageArgs);
        }

        private byte[] ExecuteHttpRequest(Uri uri, byte[] requestMessage, string methodVerb)
        {
            var request = (HttpWebRequest)WebRequest.Create(uri);
            request.ContentType = "application/xml";
            request.Method = methodVerb;
            // A null body, as in the free call, is sent with an explicit content length of zero.
            if (requestMessage != null)
            {
                using (Stream requestStream = request.GetRequestStream())
                {
                    requestStream.Write(requestMessage, 0, requestMessage.Length);
                }
            }
            else
            {
                request.ContentLength = 0;
            }

            Stream responseData;
            HttpWebResponse webResponse;
            try
            {
                // GetResponse itself throws WebException for error status codes. The check below
                // covers other non-200 statuses, and the WebException it throws has no Response,
                // so it is passed on unchanged.
                webResponse = (HttpWebResponse)request.GetResponse();
                if (webResponse.StatusCode != HttpStatusCode.OK)
                    throw new WebException(string.Format("Error getting OPI response because of HTTP StatusCode {0} ({1})", (int)webResponse.StatusCode, webResponse.StatusDescription));
               
                responseData = webResponse.GetResponseStream();
                if (responseData == null)
                    throw new WebException("Error getting OPI response because of empty response");
            }
            catch (WebException webException)
            {
                throw CreateHttpOpiChannelException(webException);
            }

            // Copies the body in 4096-byte chunks until Read returns zero.
            byte[] readBuffer = new byte[4096];
            // The response is disposed once read, so its connection goes back to the pool.
            using (webResponse)
            using (MemoryStream memoryStream = new MemoryStream())
            {
                while (true)
                {
                    int readResult = responseData.Read(readBuffer, 0, readBuffer.Length);
                    if (readResult == 0)
                        break;

                    memoryStream.Write(readBuffer, 0, readResult);
                }
                return memoryStream.ToArray();
            }
        }

        private HttpResult CreateHttpResult(HttpStatusCode statusCode, string statusDescription, Stream responseData)
        {
            // The whole body is read as text before any parsing, so HttpResponseBody holds it even
            // if loading the XML then fails.
            string responseBody = new StreamReader(responseData).ReadToEnd();
            HttpResult httpResult = new HttpResult
                                    {
                                        HttpStatusCode = statusCode,
                                        HttpStatusDescription = statusDescription,
                                        HttpResponseBody = responseBody
                                    };

            if (responseBody.Length > 0)
            {
                XmlDocument resultMessageDocument = new XmlDocument();
                // A null resolver keeps the document from fetching external resources such as a
                // DTD.
                resultMessageDocument.XmlResolver = null;
                resultMessageDocument.Load(new MemoryStream(Encoding.UTF8.GetBytes(responseBody)));

                // Only direct children of a root element named ResultMessage are read. Code and
                // Message match without regard to case, and a later duplicate overwrites an
                // earlier one. With an empty body, both stay null.
                XmlNodeList resultMessageTags = resultMessageDocument.SelectNodes("ResultMessage/*");
                foreach (XmlNode resultMessageTag in resultMessageTags)
                {
                    if (resultMessageTag.Name.Equals("Code", StringComparison.InvariantCultureIgnoreCase))
                        httpResult.ResultCode = resultMessageTag.InnerText;
                    else if (resultMessageTag.Name.Equals("Message", StringComparison.InvariantCultureIgnoreCase))
                        httpResult.ResultMessage = resultMessageTag.InnerText;
                }
            }

            return httpResult;
        }

        private Exception CreateHttpOpiChannelException(WebException webException)
        {
            // Without a response, as after a connection failure or the status check above, the
            // original exception is passed on.
            if (webException.Response == null)
                return webException;

            // The result is parsed before the response is disposed and its connection released.
            using (var webResponse = (HttpWebResponse)webException.Response)
            {
                Stream responseData = webException.Response.GetResponseStream();
                HttpResult httpResult = CreateHttpResult(webResponse.StatusCode, webResponse.StatusDescription, responseData);
                return new HttpOpiChannelException(httpResult, webException.Message, webException.InnerException);
            }
        }

        protected virtual void OnReceiveMessage(OpiChannelMessageArgs e)
        {
            // Handler exceptions are swallowed; otherwise they would go unhandled on the worker
            // thread.
            var handler = ReceiveMessage;
            if (handler != null)
            {
                try
                {
                    handler(this, e);
                }
                catch { }
            }
        }

        public void Dispose()
        {
        }
    }
}
