/*
 * Exposes the vacation requests at api/planilla/PrSolicitudvacacion/{action}. Each action resolves
 * the signed-in user, which the base filter has already required, and passes it with the body to
 * PrSolicitudvacacionServicioImpl. validar and registrar overwrite the employee and company in the
 * body with the user's own, so any values sent for them are ignored. The other actions pass the
 * body or key as sent.
 */
using Microsoft.AspNetCore.Mvc;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.core.dominio.filtro;
using net.ralbezo.spring.framework.web.controler;
using net.ralbezo.spring.planilla.dominio;
using net.ralbezo.spring.planilla.dto;
using net.ralbezo.spring.planilla.servicio.impl;
using net.ralbezo.spring.planilla.servicio.validar;

namespace net.ralbezo.spring.planilla
{
    /// <summary>
    /// Web API of the vacation requests (PR_SOLICITUDVACACION): check, request, maintain and approve.
    /// </summary>
    [Route("api/planilla/[controller]")]
    public class PrSolicitudvacacionController : PrivadoControler
    {
        private PrSolicitudvacacionServicioImpl prSolicitudvacacionServicio;
        private PrVacacionReglasServicioValidar prVacacionReglasServicioValidar;

        public PrSolicitudvacacionController(IServiceProvider _servicioProveedor, IHttpContextAccessor httpContextAccessor, Microsoft.Extensions.Caching.Memory.IMemoryCache _cache)
            : base(_servicioProveedor, httpContextAccessor, _cache)
        {
            // Both services are taken from the container once per controller instance; GetService
            // gives null for a type that is not registered.
            this.prSolicitudvacacionServicio = servicioProveedor.GetService<PrSolicitudvacacionServicioImpl>();
            this.prVacacionReglasServicioValidar = servicioProveedor.GetService<PrVacacionReglasServicioValidar>();
        }

        [HttpPost("[action]")]
        public List<MensajeUsuario> validar([FromBody] PrSolicitudvacacion bean)
        {
            // PersonaCodigo is converted to int, so a non-numeric code throws here before any
            // service runs.
            bean.Empleado = Convert.ToInt32(base.getUsuarioActual().PersonaCodigo);
            bean.Companyowner = base.getUsuarioActual().CompaniaCodigo;
            // The history is built for the requested start and end dates first, and the basic
            // rules are then checked against it; their messages are returned as the response body.
            DtoSolicitudVacacionValidacion dto = prSolicitudvacacionServicio.generarHistorial(bean, new DtoSolicitudVacacionValidacion(bean.Fechainicio, bean.Fechafin));
            return prVacacionReglasServicioValidar.validarReglasBasico(dto);
        }

        [HttpPost("[action]")]
        public PrSolicitudvacacion registrar([FromBody] PrSolicitudvacacion bean)
        {
            // As in validar, the employee and company come from the signed-in user, not from the
            // body.
            bean.Empleado = Convert.ToInt32(base.getUsuarioActual().PersonaCodigo);
            bean.Companyowner = base.getUsuarioActual().CompaniaCodigo;
            return prSolicitudvacacionServicio.coreInsertar(base.getUsuarioActual(), bean);
        }

        [HttpPost("[action]")]
        public PrSolicitudvacacion actualizar([FromBody] PrSolicitudvacacion bean)
        {
            // Unlike registrar, the body's employee and company are passed on unchanged.
            return prSolicitudvacacionServicio.coreActualizar(base.getUsuarioActual(), bean);
        }

        [HttpPost("[action]")]
        public PrSolicitudvacacion anular([FromBody] PrSolicitudvacacionPk pk)
        {
            // Only Numerosolicitud is read from the key that was sent.
            return prSolicitudvacacionServicio.coreAnular(base.getUsuarioActual(), pk.Numerosolicitud);
        }

        [HttpPost("[action]")]
        public void eliminar([FromBody] PrSolicitudvacacionPk pk)
        {
            prSolicitudvacacionServicio.coreEliminar(base.getUsuarioActual(), pk.Numerosolicitud);
        }

        [HttpGet("[action]")]
        public PrSolicitudvacacion obtener(int? numerosolicitud)
        {
            // Looked up by the request number alone, with no user or company passed.
            return prSolicitudvacacionServicio.obtenerPorId(numerosolicitud);
        }

        [HttpPost("[action]")]
        public ParametroPaginacionGenerico listarPaginado([FromBody] ParametroPaginacionGenerico paginacion)
        {
            // The page comes from the body, and the FiltroTabla is a new instance with its
            // defaults.
            return prSolicitudvacacionServicio.listarPaginado(base.getUsuarioActual(), paginacion, new FiltroTabla());
        }

        [HttpPost("[action]")]
        public DtoSolicitud ejecutarAccion([FromBody] DtoSolicitud solicitud)
        {
            return prSolicitudvacacionServicio.ejecutarAccion(base.getUsuarioActual(), solicitud);
        }

        [HttpPost("[action]")]
        public List<ParametroPersistenciaGenerico> obtenerMetadata([FromBody] DtoSolicitud solicitud)
        {
            // Returns the service's parameter metadata for the given request without passing the
            // user.
            return prSolicitudvacacionServicio.obtenerMetadata(solicitud);
        }
    }
}
