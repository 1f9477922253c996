/*
 * Handles the signed-in employee's settlements and profit-sharing statements: printing a
 * settlement as HTML, paging settlement records, printing the profit-sharing format for a filter
 * and listing profit-sharing periods. All work goes to PrLiquidacionempleadoServicioImpl, resolved
 * once in the constructor. HTML results are wrapped in an anonymous object, so the client reads
 * them under respuestaEnvio.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.Extensions.Caching.Memory;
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
    [Route("api/planilla/[controller]")]
    public class PrLiquidacionController : PrivadoControler
    {
        private IServiceProvider servicioProveedor;

        private PrLiquidacionempleadoServicioImpl prLiquidacionempleadoServicio;

        public PrLiquidacionController(IServiceProvider _servicioProveedor, Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor, IMemoryCache _cache) : base(_servicioProveedor, httpContextAccessor, _cache)
        {
			this.servicioProveedor = _servicioProveedor;
			this.prLiquidacionempleadoServicio = this.servicioProveedor.GetService<PrLiquidacionempleadoServicioImpl>();

		}

        #region Metodos
		
		[HttpPost("[action]")]
		public JsonResult imprimir([FromBody] PrLiquidacionempleadoPk pk) {
			string respuestaEnvio = null;
			// The key comes from the body, but company and employee are overwritten with the
			// current user's values, so the client chooses only the remaining key fields.
			pk.Companiasocio = base.getUsuarioActual().CompaniaCodigo;
			pk.Empleado = Convert.ToInt32(base.getUsuarioActual().PersonaCodigo);
			respuestaEnvio = this.prLiquidacionempleadoServicio.generarFormato(pk, ConstanteReporte.FormatoSalia.HTML);
			return Json(new { respuestaEnvio });
		}

		[HttpPost("[action]")]
		public ParametroPaginacionGenerico listar([FromBody] FiltroPaginacionLiquidacion filtro)
		{
			// Only the page size is changed, forced to 20; the rest of the filter goes to the
			// service as the client sent it.
			filtro.paginacion.CantidadRegistrosDevolver = 20;
			return this.prLiquidacionempleadoServicio.listar(filtro.paginacion, filtro);
		}

		[HttpPost("[action]")]
		public JsonResult imprimirUtilidad([FromBody] FiltroPaginacionLiquidacion filtro) {
			// Unlike imprimir, this passes the current user to the service together with the whole
			// filter.
			string respuestaEnvio = this.prLiquidacionempleadoServicio.generarFormatoUtilidad(base.getUsuarioActual(),filtro, ConstanteReporte.FormatoSalia.HTML);
			return Json(new { respuestaEnvio });
		}

		[HttpGet("[action]")]
		public List<net.ralbezo.spring.core.dominio.dto.DtoTabla> obtenerUtilidadPeriodo() {
			return this.prLiquidacionempleadoServicio.obtenerUtilidadPeriodo(base.getUsuarioActual());
		}
		#endregion
	}
}
