/*
 * Carries the details of failed HTTP calls and owns downloaded files. ApiException keeps the
 * status, full body and headers, and ApiException<TResult> adds the body parsed as TResult.
 * FileResponse holds a stream together with the response it came from, and Dispose releases both,
 * stream first.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ZallaNia
{
    public partial class ApiException : Exception
    {
        public int StatusCode { get; private set; }
        public string Response { get; private set; }
        public IReadOnlyDictionary<string, IEnumerable<string>> Headers { get; private set; }

        /// <summary>
        /// Message gets the text, the status and at most the first 512 characters of the body: a
        /// 2,000-character body is cut to 512 there, while Response keeps all of it. A null body
        /// shows as (null).
        /// </summary>
        public ApiException(string message, int statusCode, string response, IReadOnlyDictionary<string, IEnumerable<string>> headers, Exception innerException)
            : base(message + "\n\nStatus: " + statusCode + "\nResponse: \n" + (response == null ? "(null)" : response.Substring(0, Math.Min(response.Length, 512))), innerException)
        {
            StatusCode = statusCode;
            Response = response;
            Headers = headers;
        }
    }

    public partial class ApiException<TResult> : ApiException
    {
        public TResult Result { get; private set; }

        public ApiException(string message, int statusCode, string response, IReadOnlyDictionary<string, IEnumerable<string>> headers, TResult result, Exception innerException)
            : base(message, statusCode, response, headers, innerException) => Result = result;
    }

    public partial class FileResponse : IDisposable
    {
        private IDisposable _response;

        public int StatusCode { get; private set; }
        public IReadOnlyDictionary<string, IEnumerable<string>> Headers { get; private set; }
        public Stream Stream { get; private set; }
        /// <summary>
        /// 206 is HTTP Partial Content.
        /// </summary>
        public bool IsPartial => StatusCode == 206;

        public FileResponse(int statusCode, IReadOnlyDictionary<string, IEnumerable<string>> headers, Stream stream, IDisposable response)
        {
            StatusCode = statusCode;
            Headers = headers;
            Stream = stream;
            _response = response;
        }

        public void Dispose()
        {
            Stream.Dispose();
            _response?.Dispose();
        }
    }
}
