/*
 * Lets the signed-in employee list the fiscal periods that have income-tax records and print the
 * income-tax form for one of them as HTML. Both actions hand the current user to
 * PrImpuestorentaServicioImpl, which is resolved once per controller instance in the constructor.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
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
    public class PrImpuestorentaController : PrivadoControler
    {
        private IServiceProvider servicioProveedor;
        
        private PrImpuestorentaServicioImpl prImpuestorentaServicio;
        
        public PrImpuestorentaController(IServiceProvider _servicioProveedor, Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor, IMemoryCache _cache) : base(_servicioProveedor, httpContextAccessor, _cache)
        {
			this.servicioProveedor = _servicioProveedor;
            this.prImpuestorentaServicio = this.servicioProveedor.GetService<PrImpuestorentaServicioImpl>();
            
        }

		#region Metodos de controlador
		[HttpGet("[action]")]
		public List<DtoImpuestoRentaPeriodo> listarPeriodoPorEmpleado() {
			return this.prImpuestorentaServicio.listarPeriodoPorEmpleado(base.getUsuarioActual());
		}

		[HttpGet("[action]")]
		public JsonResult imprimir(string ejerciciofiscal) {
			string respuestaEnvio = null;
			PrImpuestorentaPk pk = new PrImpuestorentaPk();
			pk.Companiasocio = base.getUsuarioActual().CompaniaCodigo;
			pk.Empleado = Convert.ToInt32(base.getUsuarioActual().PersonaCodigo);
			pk.Ejerciciofiscal = ejerciciofiscal;
			// The key is built from the user's company and employee plus the requested year, so
			// only the caller's own form can be requested; the HTML string is returned under
			// respuestaEnvio.
			respuestaEnvio = this.prImpuestorentaServicio.generarFormato(base.getUsuarioActual(), pk, ConstanteReporte.FormatoSalia.HTML);
			return Json(new { respuestaEnvio });
		}
		#endregion
	}
}
