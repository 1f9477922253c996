/*
 * Serves vacation usages at api/planilla/PrVacacionutilizacion/{action} through
 * PrVacacionutilizacionServicioImpl. listarPorPeriodo lists the signed-in user's own usages by
 * overwriting the employee and company in the filter it receives. The maintenance actions set only
 * the company from the user and take the employee, period and sequence as sent.
 * obtenerCorreoObservacion returns a mail address looked up for the user's company.
 */
using Microsoft.AspNetCore.Mvc;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.core.dominio.filtro;
using net.ralbezo.spring.framework.web.controler;
using net.ralbezo.spring.planilla.dominio;
using net.ralbezo.spring.planilla.dto;
using net.ralbezo.spring.planilla.servicio.impl;

namespace net.ralbezo.spring.planilla
{
    /// <summary>
    /// Web API of the vacation usages (PR_VACACIONUTILIZACION): my usages of a period, maintenance.
    /// </summary>
    [Route("api/planilla/[controller]")]
    public class PrVacacionutilizacionController : PrivadoControler
    {
        private PrVacacionutilizacionServicioImpl prVacacionutilizacionServicio;

        public PrVacacionutilizacionController(IServiceProvider _servicioProveedor, IHttpContextAccessor httpContextAccessor, Microsoft.Extensions.Caching.Memory.IMemoryCache _cache)
            : base(_servicioProveedor, httpContextAccessor, _cache)
        {
            // Resolved once per controller instance; GetService gives null when the service is not
            // registered.
            this.prVacacionutilizacionServicio = servicioProveedor.GetService<PrVacacionutilizacionServicioImpl>();
        }

        [HttpPost("[action]")]
        public List<PrVacacionutilizacion> listarPorPeriodo([FromBody] FiltroVacacionUtilizacion filtro)
        {
            // The employee and company sent in the filter are ignored, and a non-numeric
            // PersonaCodigo makes Convert throw.
            filtro.idEmpleado = Convert.ToInt32(base.getUsuarioActual().PersonaCodigo);
            filtro.companiaSocio = base.getUsuarioActual().CompaniaCodigo;
            return prVacacionutilizacionServicio.listarVacacionPeriodoPorEmpleado(filtro);
        }

        [HttpGet("[action]")]
        public string obtenerCorreoObservacion()
        {
            // The address is looked up by the user's company only, so every user of one company
            // gets the same value.
            return prVacacionutilizacionServicio.obtenerCorreoVacacionesObservacion(base.getUsuarioActual().CompaniaCodigo);
        }

        [HttpGet("[action]")]
        public PrVacacionutilizacion obtener(int? empleado, int? numeroperiodo, int? secuencia)
        {
            // The employee, period and sequence come from the query string, the company from the
            // user.
            return prVacacionutilizacionServicio.obtenerPorId(empleado, base.getUsuarioActual().CompaniaCodigo, numeroperiodo, secuencia);
        }

        [HttpPost("[action]")]
        public PrVacacionutilizacion registrar([FromBody] PrVacacionutilizacion bean)
        {
            bean.Companiasocio = base.getUsuarioActual().CompaniaCodigo;
            // Any company sent in the body is replaced before the insert.
            return prVacacionutilizacionServicio.coreInsertar(base.getUsuarioActual(), bean);
        }

        [HttpPost("[action]")]
        public PrVacacionutilizacion actualizar([FromBody] PrVacacionutilizacion bean)
        {
            bean.Companiasocio = base.getUsuarioActual().CompaniaCodigo;
            // The same replacement applies on update.
            return prVacacionutilizacionServicio.coreActualizar(base.getUsuarioActual(), bean);
        }

        [HttpPost("[action]")]
        public PrVacacionutilizacion anular([FromBody] PrVacacionutilizacionPk pk)
        {
            pk.Companiasocio = base.getUsuarioActual().CompaniaCodigo;
            // The key's company is replaced with the user's before the cancellation.
            return prVacacionutilizacionServicio.coreAnular(base.getUsuarioActual(), pk);
        }

        [HttpPost("[action]")]
        public void eliminar([FromBody] PrVacacionutilizacionPk pk)
        {
            pk.Companiasocio = base.getUsuarioActual().CompaniaCodigo;
            // The key's company is replaced with the user's before the delete.
            prVacacionutilizacionServicio.coreEliminar(base.getUsuarioActual(), pk);
        }

        [HttpPost("[action]")]
        public ParametroPaginacionGenerico listarPaginado([FromBody] ParametroPaginacionGenerico paginacion)
        {
            // The page comes from the body, and the FiltroTabla is a new instance with its
            // defaults.
            return prVacacionutilizacionServicio.listarPaginado(base.getUsuarioActual(), paginacion, new FiltroTabla());
        }
    }
}
