/*
 * Exposes payroll-per-employee queries and payslip actions over HTTP, passing each call to the
 * payroll service and, for viewing and printing a payslip, recording an audit entry afterwards.
 * Most actions take the employee and company from the logged-in user, not from the request, by
 * converting PersonaCodigo to an int and casting the current user to UsuarioSeguridad. A few
 * actions take the employee id from the route instead. The logger and services are resolved once
 * in the constructor and shared by every action.
 */
using Microsoft.AspNetCore.Mvc;
using net.ralbezo.spring.core.dominio.dto;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.core.dominio.dto;
using net.ralbezo.spring.framework.web.controler;
using net.ralbezo.spring.planilla.dominio;
using net.ralbezo.spring.planilla.dominio.dto;
using net.ralbezo.spring.planilla.dominio.filtro;
using net.ralbezo.spring.planilla.dto;
using net.ralbezo.spring.planilla.servicio.impl;
using net.ralbezo.spring.proceso.servicio.impl;
using net.ralbezo.spring.sistema.constante;
using net.ralbezo.spring.sistema.servicio.impl;
using static net.ralbezo.spring.sistema.constante.ConstanteReporte;

namespace net.ralbezo.spring.planilla
{
    /// <summary>
    /// Implementa la logica para exponer los servicios en un Web API para la tabla PR_PLANILLAEMPLEADO
    /// </summary>
    [Route("api/planilla/[controller]")]
    public class PrPlanillaempleadoController : PrivadoControler
    {
        //Constructor e inicializacion de servicios
        protected ILogger logger;
        /// <summary>
        /// GetService returns null when a type is not registered, so a missing registration only
        /// shows up as a NullReferenceException when an action first uses the field.
        /// </summary>
        private PrPlanillaempleadoServicioImpl prPlanillaempleadoServicio;
        private BpAuditoriaServicioImpl bpAuditoriaServicio;
        private SyReporteServicioImpl syReporteServicio;
        public PrPlanillaempleadoController(IServiceProvider _servicioProveedor, IHttpContextAccessor httpContextAccessor, Microsoft.Extensions.Caching.Memory.IMemoryCache _cache)
            : base(_servicioProveedor, httpContextAccessor, _cache)
        {
            // The logger category is the full class name, for example
            // "net.ralbezo.spring.planilla.PrPlanillaempleadoController".
            logger = servicioProveedor.GetService<ILoggerFactory>().CreateLogger(this.GetType().Namespace + "." + this.GetType().Name);

            prPlanillaempleadoServicio = servicioProveedor.GetService<PrPlanillaempleadoServicioImpl>();
            bpAuditoriaServicio = servicioProveedor.GetService<BpAuditoriaServicioImpl>();
            syReporteServicio = servicioProveedor.GetService<SyReporteServicioImpl>();
        }

        [HttpGet("[action]")]
        public PrPlanillaempleado obtenerTipoPlanilla(string periodo)
        {
            // The employee id comes from the session user's PersonaCodigo through Convert.ToInt32,
            // so the caller can only query their own payroll type for the given period.
            return prPlanillaempleadoServicio.obtenerTipoPlanilla(periodo, Convert.ToInt32(this.getUsuarioActual().PersonaCodigo));
        }

        [HttpGet("[action]")]
        public List<DtoTabla> listarPeriodoPorEmpleado()
        {
            return prPlanillaempleadoServicio.listarPeriodoPorEmpleado(Convert.ToInt32(this.getUsuarioActual().PersonaCodigo));
        }

        [HttpGet("[action]")]
        public List<DtoTabla> listarPeriodoParaBoleta()
        {
            return prPlanillaempleadoServicio.listarPeriodoParaBoleta(Convert.ToInt32(this.getUsuarioActual().PersonaCodigo));
        }

        /// <summary>
        /// Lista las planillas en las q el empleado ha sido procesado
        /// </summary>
        /// <param name="idEmpleado"></param>
        /// <returns></returns>
        [HttpGet("[action]/{idEmpleado}")]
        public List<DtoTabla> listarPeriodoPorEmpleadoProcesado(int idEmpleado)
        {
            // Unlike the actions above, the employee id here comes from the route segment, not
            // from the logged-in user.
            return prPlanillaempleadoServicio.listarPeriodoPorEmpleadoProcesado(idEmpleado);
        }

        [HttpGet("[action]/{idEmpleado}")]
        public List<DtoTabla> listarPeriodoPorEmpleadoProcesadoAprobado(int idEmpleado)
        {
            return prPlanillaempleadoServicio.listarPeriodoPorEmpleadoProcesadoAprobado(idEmpleado);
        }

        [HttpGet("[action]/{idEmpleado}")]
        public List<DtoTabla> listarPeriodoPorEmpleadoProcesadoAprobadoParametroAnio(int idEmpleado)
        {
            return prPlanillaempleadoServicio.listarPeriodoPorEmpleadoProcesadoAprobadoParametroAnio(idEmpleado);
        }

        [HttpPost("[action]")]
        public List<DtoPlanillaEmpleado> listarPlanilla([FromBody] FiltroPlanillaEmpleado filtro)
        {
            // Company and employee sent by the client are overwritten, so the filter always
            // targets the caller. The cast throws InvalidCastException if the current user is not
            // a UsuarioSeguridad.
            filtro.idCompaniaSocio = ((UsuarioSeguridad)this.getUsuarioActual()).CompaniaCodigo;
            filtro.idEmpleado = Convert.ToInt32(this.getUsuarioActual().PersonaCodigo);
            return prPlanillaempleadoServicio.listarPlanilla(filtro);
        }

        [HttpPost("[action]")]
        public List<DtoPlanillaEmpleado> listarDetalle([FromBody] DtoPlanillaEmpleado dtoPlanilla)
        {
            // Builds the payroll row key from two sources: company and employee from the session,
            // and payroll type, period and process type from the body.
            PrPlanillaempleadoPk pk = new PrPlanillaempleadoPk();
            pk.Companiasocio = ((UsuarioSeguridad)this.getUsuarioActual()).CompaniaCodigo;
            pk.Empleado = Convert.ToInt32(this.getUsuarioActual().PersonaCodigo);
            pk.Tipoplanilla = dtoPlanilla.tipoPlanillaId;
            pk.Periodo = dtoPlanilla.periodoId;
            pk.Tipoproceso = dtoPlanilla.tipoProcesoId;
            List<DtoPlanillaEmpleado> listado = prPlanillaempleadoServicio.listarDetalle(pk);
            // The audit entry is written only after listarDetalle returns, so a failed lookup
            // leaves no "VERDETBOL" record; the period is stored as the reference.
            this.bpAuditoriaServicio.registrar(this.getUsuarioActual(), "BOLETAPAG", "VERDETBOL", dtoPlanilla.periodoId, Convert.ToInt32(this.getUsuarioActual().PersonaCodigo));
            return listado;
        }

        [HttpPost("[action]")]
        public JsonResult imprimir([FromBody] DtoPlanillaEmpleado dtoPlanilla)
        {
            string nameReport = null;
            PrPlanillaempleadoPk pk = new PrPlanillaempleadoPk();
            pk.Companiasocio = ((UsuarioSeguridad)this.getUsuarioActual()).CompaniaCodigo;
            pk.Empleado = Convert.ToInt32(this.getUsuarioActual().PersonaCodigo);
            pk.Periodo = dtoPlanilla.periodoId;
            pk.Tipoproceso = dtoPlanilla.tipoProcesoId;
            pk.Tipoplanilla = dtoPlanilla.tipoPlanillaId;
            // Requests the payslip in HTML format; the service returns a report name, which is
            // sent back wrapped as { data: name }.
            nameReport = prPlanillaempleadoServicio.generarFormato(pk, ConstanteReporte.FormatoSalia.HTML, this.getUsuarioActual());
            // Audited under the same "BOLETAPAG" module as the detail view, with action
            // "IMPBOLETA", after the report has been generated.
            this.bpAuditoriaServicio.registrar(this.getUsuarioActual(), "BOLETAPAG", "IMPBOLETA", dtoPlanilla.periodoId, Convert.ToInt32(this.getUsuarioActual().PersonaCodigo));
            return Json(new { data = nameReport });
        }

        [HttpPost("[action]")]
        public DtoSolicitud enviarObservacion([FromBody] DtoSolicitud dto)
        {
            return prPlanillaempleadoServicio.enviarObservacion(this.getUsuarioActual(), dto);
        }

        [HttpGet("[action]")]
        public List<DtoPlanillaEmpleadoConcepto> listarConceptosPorBoleta(string periodo, string tipoplanilla)
        {
            PrPlanillaempleadoPk pk = new PrPlanillaempleadoPk();
            pk.Companiasocio = ((UsuarioSeguridad)this.getUsuarioActual()).CompaniaCodigo;
            pk.Empleado = Convert.ToInt32(this.getUsuarioActual().PersonaCodigo);
            pk.Periodo = periodo;
            // The process type is fixed to "NO0" here rather than taken from the request, so the
            // query only covers that process type.
            pk.Tipoproceso = "NO0";
            pk.Tipoplanilla = tipoplanilla;
            return prPlanillaempleadoServicio.listarConceptosPorBoleta(pk);
        }

        [HttpPost("[action]")]
        public List<DtoTabla> listarProcesosPorPeriodo([FromBody] FiltroPlanillaEmpleado filtro)
        {
            // Same overwrite as in listarPlanilla: employee and company always come from the
            // session, whatever the body held.
            filtro.idEmpleado = Convert.ToInt32(this.getUsuarioActual().PersonaCodigo);
            filtro.idCompaniaSocio = ((UsuarioSeguridad)this.getUsuarioActual()).CompaniaCodigo;
            return prPlanillaempleadoServicio.listarProcesosPorPeriodo(filtro);
        }

        [HttpPost("[action]")]
        public List<DtoTabla> listarProcesadosPorPeriodo([FromBody] FiltroPlanillaEmpleado filtro)
        {
            filtro.idEmpleado = Convert.ToInt32(this.getUsuarioActual().PersonaCodigo);
            filtro.idCompaniaSocio = ((UsuarioSeguridad)this.getUsuarioActual()).CompaniaCodigo;
            return prPlanillaempleadoServicio.listarProcesadosPorPeriodo(filtro);
        }

        [HttpGet("[action]")]
        public List<DtoTabla> listarProcesoParaBoleta()
        {
            // The whole user object is passed on, leaving it to the service to pick out the
            // identifiers it needs.
            return prPlanillaempleadoServicio.listarProcesoParaBoleta(this.getUsuarioActual());
        }

        [HttpGet("[action]")]
        public List<DtoTabla> listarPlanillasActivas()
        {
            return prPlanillaempleadoServicio.listarPlanillasActivas();
        }

        [HttpGet("[action]")]
        public JsonResult eliminarReporte(string urlArchivo)
        {
            // The response is always { data: "" }, so the client gets no indication of whether a
            // file was removed.
            this.syReporteServicio.eliminarReporteUrl(urlArchivo);
            return Json(new { data = "" });
        }

        [HttpGet("[action]")]
        public List<DtoTablaEntero> obtenerDiasPorMes(int nroMes)
        {
            return prPlanillaempleadoServicio.obtenerDiasPorMes(nroMes); // Método que retornará los días del mes.
        }

        [HttpPost("[action]")]
        public ParametroPaginacionGenerico listarCumpleanios([FromBody] net.ralbezo.spring.core.dominio.filtro.FiltroPaginacionCumpleanio filtro)
        {
            filtro.compania = ((UsuarioSeguridad)this.getUsuarioActual()).CompaniaCodigo;
            // The page size is forced to 20 whatever the client asked for. The body must include a
            // paginacion object, or this line throws NullReferenceException.
            filtro.paginacion.CantidadRegistrosDevolver = 20;
            return prPlanillaempleadoServicio.listarCumpleanios(filtro.paginacion, filtro);
        }

        [HttpPost("[action]")]
        public ParametroPaginacionGenerico listarAniversarios([FromBody] net.ralbezo.spring.core.dominio.filtro.FiltroPaginacionAniversario filtro)
        {
            filtro.compania = ((UsuarioSeguridad)this.getUsuarioActual()).CompaniaCodigo;
            // Same fixed page size of 20 and the same non-null paginacion requirement as
            // listarCumpleanios; the company is again taken from the session.
            filtro.paginacion.CantidadRegistrosDevolver = 20;
            return prPlanillaempleadoServicio.listarAniversarios(filtro.paginacion, filtro);
        }
    }
}
