using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace net.ralbezo.spring.framework.web.servicio.validar
{
    /// <summary>
    /// Base of the validators: the container they fetch their DAOs from, the request and a logger.
    /// </summary>
    public class GenericoServicioValidar
    {
        protected IServiceProvider servicioProveedor;
        protected IHttpContextAccessor httpContextAccessor;
        protected ILogger logger;

        public GenericoServicioValidar(IServiceProvider servicioProveedor, IHttpContextAccessor httpContextAccessor)
        {
            this.servicioProveedor = servicioProveedor;
            this.httpContextAccessor = httpContextAccessor;
        }
    }
}
