/*
 * An HttpClient that implements IHttpClient by forwarding to HttpClient's own SendAsync, so it can
 * be passed to DalvaVelClient's constructor.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System.ComponentModel.DataAnnotations;

namespace ZallaNia
{
    public partial class SingleInstanceHttpClient : HttpClient, IHttpClient
    {
        public SingleInstanceHttpClient() { }

        /// <summary>
        /// This explicit implementation is reachable only through IHttpClient, so this.SendAsync
        /// binds to the inherited HttpClient method and does not recurse.
        /// </summary>
        Task<HttpResponseMessage> IHttpClient.SendAsync(HttpRequestMessage request, HttpCompletionOption completionOption, CancellationToken cancellationToken)
        {
            return this.SendAsync(request, completionOption, cancellationToken);
        }
    }
}
