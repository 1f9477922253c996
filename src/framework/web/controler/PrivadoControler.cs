/*
 * Before each action runs, the filter checks for a signed-in user. It reads the Authorization
 * header and looks the bearer token up in the memory cache. On a miss it asks the security
 * service's "usuario" endpoint, passing the same token. A resolved user is tagged with its token
 * and cached for 30 minutes, so later calls skip the HTTP round trip. A refused token is not
 * cached and is checked against the service again on the next call.
 */
using System.Net.Http.Headers;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using net.ralbezo.spring.framework.core.dominio;

namespace net.ralbezo.spring.framework.web.controler
{
    /// <summary>
    /// Base of the controllers that act for a signed-in user. The bearer token is resolved to its
    /// user by the security service (setting Security:Api.Seguridad) and kept per token in the cache;
    /// a request with no token or an unknown one is answered with 401.
    /// </summary>
    public class PrivadoControler : PublicoControler
    {
        /// <summary>
        /// One client is shared by every controller instance and request, so lookups reuse its
        /// connections instead of creating a client per call.
        /// </summary>
        private static readonly HttpClient clienteSeguridad = new HttpClient();

        public PrivadoControler(IServiceProvider servicioProveedor, IHttpContextAccessor httpContextAccessor, IMemoryCache cache)
            : base(servicioProveedor, httpContextAccessor, cache)
        {
        }

        public override void OnActionExecuting(ActionExecutingContext context)
        {
            // Setting Result short-circuits the action, so action bodies run only when a user
            // resolves and can call getUsuarioActual without a null check.
            if (getUsuarioActual() == null)
            {
                context.Result = Unauthorized();
            }
        }

        protected UsuarioActual getUsuarioActual()
        {
            string cabecera = httpContextAccessor.HttpContext?.Request.Headers.Authorization.ToString();
            if (string.IsNullOrEmpty(cabecera) || !cabecera.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            // 7 is the length of "Bearer "; since the prefix test ignores case, "bearer abc " also
            // yields the token "abc".
            string token = cabecera.Substring(7).Trim();
            if (cache.TryGetValue("usuario:" + token, out UsuarioSeguridad usuario))
            {
                return usuario;
            }
            string url = servicioProveedor.GetService<IConfiguration>()["Security:Api.Seguridad"] + "usuario";
            using (HttpRequestMessage pedido = new HttpRequestMessage(HttpMethod.Get, url))
            {
                pedido.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                HttpResponseMessage respuesta = clienteSeguridad.Send(pedido);
                if (!respuesta.IsSuccessStatusCode)
                {
                    return null;
                }
                usuario = respuesta.Content.ReadFromJsonAsync<UsuarioSeguridad>().Result;
            }
            usuario.TokenCliente = token;
            // The expiry is absolute and keyed by the raw token, so a token seen again within 30
            // minutes resolves without calling the service.
            cache.Set("usuario:" + token, usuario, TimeSpan.FromMinutes(30));
            return usuario;
        }
    }
}
