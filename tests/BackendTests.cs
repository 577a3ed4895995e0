using System;
using Backend;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Refit;

namespace Velravex.Tests
{
    /// <summary>
    /// The stand-in back end, hosted in-process afresh for each test, with Refit clients on it.
    /// </summary>
    public abstract class BackendTests : IDisposable
    {
        private readonly WebApplicationFactory<Program> backend = new WebApplicationFactory<Program>();

        public void Dispose()
        {
            backend.Dispose();
        }

        protected T Client<T>(string userAgent = null)
        {
            var http = backend.CreateClient();

            if (userAgent != null)
            {
                http.DefaultRequestHeaders.UserAgent.ParseAdd(userAgent);
            }

            return RestService.For<T>(http);
        }

        /// <summary>
        /// The stand-in's state for an identity, "" for the one user.
        /// </summary>
        protected Store.User User(string identity = "")
        {
            return backend.Services.GetRequiredService<Store>().For(identity);
        }
    }
}
