/*
 * The one send operation the client needs, so any HTTP transport can implement it.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace ZallaNia
{
    public interface IHttpClient
    {
        Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, HttpCompletionOption completionOption, CancellationToken cancellationToken);
    }
}
