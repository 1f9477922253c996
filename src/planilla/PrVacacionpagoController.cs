/*
 * Maintains the vacation payments at api/planilla/PrVacacionpago/{action}, passing each request to
 * PrVacacionpagoServicioImpl with the signed-in user. Each action that takes a record or a key
 * sets its company (Companiasocio) from the user before calling the service. The employee, period
 * number, sequence and periodo still come from the request, and listarPaginado passes only the
 * user, the page and a new FiltroTabla.
 */
using Microsoft.AspNetCore.Mvc;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.core.dominio.filtro;
using net.ralbezo.spring.framework.web.controler;
using net.ralbezo.spring.planilla.dominio;
using net.ralbezo.spring.planilla.servicio.impl;

namespace net.ralbezo.spring.planilla
{
    /// <summary>
    /// Web API of the vacation payments (PR_VACACIONPAGO): maintenance.
    /// </summary>
    [Route("api/planilla/[controller]")]
    public class PrVacacionpagoController : PrivadoControler
    {
        private PrVacacionpagoServicioImpl prVacacionpagoServicio;

        public PrVacacionpagoController(IServiceProvider _servicioProveedor, IHttpContextAccessor httpContextAccessor, Microsoft.Extensions.Caching.Memory.IMemoryCache _cache)
            : base(_servicioProveedor, httpContextAccessor, _cache)
        {
            // Resolved once per controller instance; GetService gives null when the service is not
            // registered.
            this.prVacacionpagoServicio = servicioProveedor.GetService<PrVacacionpagoServicioImpl>();
        }

        [HttpGet("[action]")]
        public PrVacacionpago obtener(int? empleado, int? numeroperiodo, int? secuencia, string periodo)
        {
            // The query-string values form the key in the order employee, company, period number,
            // sequence, periodo, and the company comes from the user rather than the query.
            return prVacacionpagoServicio.obtenerPorId(empleado, base.getUsuarioActual().CompaniaCodigo, numeroperiodo, secuencia, periodo);
        }

        [HttpPost("[action]")]
        public PrVacacionpago registrar([FromBody] PrVacacionpago bean)
        {
            // Any company sent in the body is replaced before the insert.
            bean.Companiasocio = base.getUsuarioActual().CompaniaCodigo;
            return prVacacionpagoServicio.coreInsertar(base.getUsuarioActual(), bean);
        }

        [HttpPost("[action]")]
        public PrVacacionpago actualizar([FromBody] PrVacacionpago bean)
        {
            bean.Companiasocio = base.getUsuarioActual().CompaniaCodigo;
            // The same replacement applies on update, so the record is addressed under the user's
            // company.
            return prVacacionpagoServicio.coreActualizar(base.getUsuarioActual(), bean);
        }

        [HttpPost("[action]")]
        public PrVacacionpago anular([FromBody] PrVacacionpagoPk pk)
        {
            pk.Companiasocio = base.getUsuarioActual().CompaniaCodigo;
            // The key's company is replaced with the user's before the request is cancelled.
            return prVacacionpagoServicio.coreAnular(base.getUsuarioActual(), pk);
        }

        [HttpPost("[action]")]
        public void eliminar([FromBody] PrVacacionpagoPk pk)
        {
            pk.Companiasocio = base.getUsuarioActual().CompaniaCodigo;
            // The key's company is replaced with the user's before the delete.
            prVacacionpagoServicio.coreEliminar(base.getUsuarioActual(), pk);
        }

        [HttpPost("[action]")]
        public ParametroPaginacionGenerico listarPaginado([FromBody] ParametroPaginacionGenerico paginacion)
        {
            return prVacacionpagoServicio.listarPaginado(base.getUsuarioActual(), paginacion, new FiltroTabla());
        }
    }
}
