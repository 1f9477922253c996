/*
 * Serves vacation periods at api/planilla/PrVacacionperiodo/{action} through
 * PrVacacionperiodoServicioImpl. Self-service actions take the employee and company from the
 * signed-in user. The maintenance actions take the employee and period from the request and set
 * only the company from the user. listarHistorial pages with the paginacion carried inside its own
 * filter, while listarPaginado uses the body's page with a new FiltroTabla.
 */
using Microsoft.AspNetCore.Mvc;
using net.ralbezo.spring.core.dominio.dto;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.core.dominio.filtro;
using net.ralbezo.spring.framework.web.controler;
using net.ralbezo.spring.planilla.dominio;
using net.ralbezo.spring.planilla.dto;
using net.ralbezo.spring.planilla.servicio.impl;

namespace net.ralbezo.spring.planilla
{
    /// <summary>
    /// Web API of the vacation periods (PR_VACACIONPERIODO): my periods and history, maintenance.
    /// </summary>
    [Route("api/planilla/[controller]")]
    public class PrVacacionperiodoController : PrivadoControler
    {
        private PrVacacionperiodoServicioImpl prVacacionperiodoServicio;

        public PrVacacionperiodoController(IServiceProvider _servicioProveedor, IHttpContextAccessor httpContextAccessor, Microsoft.Extensions.Caching.Memory.IMemoryCache _cache)
            : base(_servicioProveedor, httpContextAccessor, _cache)
        {
            // Resolved once per controller instance; GetService gives null when the service is not
            // registered.
            this.prVacacionperiodoServicio = servicioProveedor.GetService<PrVacacionperiodoServicioImpl>();
        }

        [HttpGet("[action]")]
        public List<PrVacacionperiodo> listarPorEmpleado()
        {
            // The service is given only the user and works out from it whose periods to list.
            return prVacacionperiodoServicio.wfInitListarPorEmpleado(base.getUsuarioActual());
        }

        [HttpPost("[action]")]
        public ParametroPaginacionGenerico listarHistorial([FromBody] FiltroVacacionPeriodo filtro)
        {
            // The employee and company sent in the filter are replaced with the user's, and
            // PersonaCodigo must be numeric or Convert throws.
            filtro.idEmpleado = Convert.ToInt32(base.getUsuarioActual().PersonaCodigo);
            filtro.companiaSocio = base.getUsuarioActual().CompaniaCodigo;
            // The page comes from filtro.paginacion and the conditions from the same filter, so
            // both travel in one body.
            return prVacacionperiodoServicio.listarPorEmpleado(filtro.paginacion, filtro);
        }

        [HttpGet("[action]")]
        public DtoEmpleadoBasico obtenerInformacionEmpleado()
        {
            // Looks up the signed-in user's own employee data by numeric person code and company.
            return prVacacionperiodoServicio.obtenerInformacionPorIdPersona(Convert.ToInt32(base.getUsuarioActual().PersonaCodigo), base.getUsuarioActual().CompaniaCodigo);
        }

        [HttpGet("[action]")]
        public PrVacacionperiodo obtener(int? empleado, int? numeroperiodo)
        {
            // The employee and period number come from the query string, the company from the
            // user.
            return prVacacionperiodoServicio.obtenerPorId(empleado, base.getUsuarioActual().CompaniaCodigo, numeroperiodo);
        }

        [HttpPost("[action]")]
        public PrVacacionperiodo registrar([FromBody] PrVacacionperiodo bean)
        {
            bean.Companiasocio = base.getUsuarioActual().CompaniaCodigo;
            // Any company sent in the body is replaced before the insert.
            return prVacacionperiodoServicio.coreInsertar(base.getUsuarioActual(), bean);
        }

        [HttpPost("[action]")]
        public PrVacacionperiodo actualizar([FromBody] PrVacacionperiodo bean)
        {
            bean.Companiasocio = base.getUsuarioActual().CompaniaCodigo;
            // The same replacement applies on update.
            return prVacacionperiodoServicio.coreActualizar(base.getUsuarioActual(), bean);
        }

        [HttpPost("[action]")]
        public PrVacacionperiodo anular([FromBody] PrVacacionperiodoPk pk)
        {
            pk.Companiasocio = base.getUsuarioActual().CompaniaCodigo;
            // The key's company is replaced with the user's before the cancellation.
            return prVacacionperiodoServicio.coreAnular(base.getUsuarioActual(), pk);
        }

        [HttpPost("[action]")]
        public void eliminar([FromBody] PrVacacionperiodoPk pk)
        {
            pk.Companiasocio = base.getUsuarioActual().CompaniaCodigo;
            // The key's company is replaced with the user's before the delete.
            prVacacionperiodoServicio.coreEliminar(base.getUsuarioActual(), pk);
        }

        [HttpPost("[action]")]
        public ParametroPaginacionGenerico listarPaginado([FromBody] ParametroPaginacionGenerico paginacion)
        {
            // The page comes from the body, and the FiltroTabla is a new instance with its
            // defaults.
            return prVacacionperiodoServicio.listarPaginado(base.getUsuarioActual(), paginacion, new FiltroTabla());
        }
    }
}
