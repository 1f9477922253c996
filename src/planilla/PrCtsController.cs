/*
 * Serves the signed-in employee's CTS data: it lists paid periods, pages through CTS records and
 * renders a CTS statement as HTML. Every action takes the employee from the current user via
 * getUsuarioActual, so the client only supplies the CTS number or the paging and filter fields.
 * All work is handed to PrCtsServicioImpl, which is resolved once in the constructor.
 */
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.core.dominio.dto;
using net.ralbezo.spring.framework.web.controler;
using net.ralbezo.spring.planilla.dominio;
using net.ralbezo.spring.planilla.servicio.impl;
using net.ralbezo.spring.sistema.constante;
using System;
using System.Collections.Generic;

namespace net.ralbezo.spring.planilla
{
    [Route("api/spring/planilla/[controller]")]
    public class PrCtsController : PrivadoControler
    {
		private readonly IConfiguration configuration;

		protected ILogger logger;
        private IServiceProvider servicioProveedor;
        
        private PrCtsServicioImpl prCtsServicio;

        public PrCtsController(IServiceProvider _servicioProveedor, Microsoft.AspNetCore.Http.IHttpContextAccessor _httpContextAccessor, IConfiguration _configuration, IMemoryCache _cache) : base(_servicioProveedor, _httpContextAccessor, _cache)
        {
			this.servicioProveedor = _servicioProveedor;
            // GetService returns null when PrCtsServicioImpl is not registered, and each action
            // would then fail with a null reference.
            this.prCtsServicio = this.servicioProveedor.GetService<PrCtsServicioImpl>();
		}

		[HttpGet("[action]")]
		public List<DtoTablaEntero> listarPeriodoPagadoPorEmpleado() {
			return this.prCtsServicio.listarPeriodoPagadoPorEmpleado(base.getUsuarioActual());
		}

		[HttpGet("[action]")]
		public JsonResult imprimir(int numerocts) {
			string respuestaEnvio = null;
			PrCtsPk pk = new PrCtsPk();
			pk.Companiasocio = base.getUsuarioActual().CompaniaCodigo;
			// PersonaCodigo must convert to an int through Convert.ToInt32, or the call throws
			// before any report is built.
			pk.Empleado = Convert.ToInt32(base.getUsuarioActual().PersonaCodigo);
			pk.Numerocts = numerocts;
			// The key joins the user's company and employee with the requested numerocts, so GET
			// api/spring/planilla/PrCts/imprimir?numerocts=5 selects statement 5 of the caller's
			// own record; the HTML comes back under respuestaEnvio.
			respuestaEnvio = this.prCtsServicio.generarReporte(base.getUsuarioActual(), pk, ConstanteReporte.FormatoSalia.HTML);
			return Json(new { respuestaEnvio });
		}

		#region Mantenimiento

        #region Listar
        [HttpPost("[action]")]
        public ParametroPaginacionGenerico listarPorEmpleado([FromBody] FiltroPaginacionCtsPorEmpleado filtro)
        {
			filtro.idEmpleado = Convert.ToInt32(base.getUsuarioActual().PersonaCodigo);
			filtro.idCompania = base.getUsuarioActual().CompaniaCodigo;
			// The page size is forced to 20 whatever the client asked; filtro.paginacion must be
			// present in the body, or this line throws.
			filtro.paginacion.CantidadRegistrosDevolver = 20;
			return this.prCtsServicio.listarPorEmpleado(filtro.paginacion,filtro);
		}
		#endregion
		#endregion
	}
}
