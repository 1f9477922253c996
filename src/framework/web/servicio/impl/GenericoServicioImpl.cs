using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace net.ralbezo.spring.framework.web.servicio.impl
{
    /// <summary>
    /// Base of the services: the container they fetch their DAOs from, the request and a logger.
    /// </summary>
    public class GenericoServicioImpl
    {
        protected IServiceProvider servicioProveedor;
        protected IHttpContextAccessor httpContextAccessor;
        protected ILogger logger;

        public GenericoServicioImpl(IServiceProvider servicioProveedor, IHttpContextAccessor httpContextAccessor)
        {
            this.servicioProveedor = servicioProveedor;
            this.httpContextAccessor = httpContextAccessor;
        }
    }
}
