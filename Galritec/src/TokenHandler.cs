using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Galritec
{
    public class TokenHandler : DelegatingHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {

            if (request.RequestUri.AbsoluteUri.ToLower().EndsWith("/token"))
            {
                // Replace rewrites every "/token" in the lowercased address, not only the ending,
                // and the whole URI, query included, stays lowercase afterwards.
                request.RequestUri = new Uri(request.RequestUri.AbsoluteUri.ToLower().Replace("/token", "/api/fidelidade/token"));
            }

            return base.SendAsync(request, cancellationToken).ContinueWith((task) =>
            {

                // The send's own task is handed on, so a failed send keeps its exception and a
                // cancelled one stays cancelled.
                return task;
            }).Unwrap();
        }
    }
}
