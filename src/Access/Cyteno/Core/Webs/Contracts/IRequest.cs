/*
 * HTTP verb contract in which every call receives an HttpClient inside a PooledObjectWrapper from
 * CodeProject.ObjectPool instead of a bare client. getAsync, postAsync, putAsync and deleteAsync
 * take a CancellationToken, but patchAsync does not. sendAsync takes a prepared HttpRequestMessage
 * for any other method or custom headers.
 */
using System;
using CodeProject.ObjectPool;
using System.Net.Http;
using System.Security;
using System.Threading;
using System.Threading.Tasks;

namespace Cyteno.Core.Webs.Contracts
{
    public interface IRequest
    {
		Task<HttpResponseMessage> getAsync(PooledObjectWrapper<HttpClient> client, String url, CancellationToken cancellationToken);
		Task<HttpResponseMessage> patchAsync(PooledObjectWrapper<HttpClient> client, String url, HttpContent content);
		Task<HttpResponseMessage> postAsync(PooledObjectWrapper<HttpClient> client, String url, HttpContent content, CancellationToken cancellationToken);
		Task<HttpResponseMessage> putAsync(PooledObjectWrapper<HttpClient> client, String url, HttpContent content, CancellationToken cancellationToken);
        Task<HttpResponseMessage> deleteAsync(PooledObjectWrapper<HttpClient> client, String url, CancellationToken cancellationToken);
        Task<HttpResponseMessage> sendAsync(PooledObjectWrapper<HttpClient> client, HttpRequestMessage request, CancellationToken cancellationToken);
    }
}
