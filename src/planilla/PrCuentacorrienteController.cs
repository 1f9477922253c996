/*
 * Gives the signed-in employee read access to current-account movements, either for one loan or as
 * a paged query, through PrCuentacorrienteServicioImpl resolved in the constructor. The employee
 * id always comes from the current user, and the loan lookup also takes the company from it.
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
using System;
using System.Collections.Generic;

namespace net.ralbezo.spring.planilla
{
    [Route("api/spring/planilla/[controller]")]
    public class PrCuentacorrienteController : PrivadoControler
    {
		private readonly IConfiguration configuration;

		protected ILogger logger;
        private IServiceProvider servicioProveedor;
        
        private PrCuentacorrienteServicioImpl prCuentacorrienteServicio;

        public PrCuentacorrienteController(IServiceProvider _servicioProveedor, Microsoft.AspNetCore.Http.IHttpContextAccessor _httpContextAccessor, IConfiguration _configuration, IMemoryCache _cache) : base(_servicioProveedor, _httpContextAccessor, _cache)
        {
			this.servicioProveedor = _servicioProveedor;
            this.prCuentacorrienteServicio = this.servicioProveedor.GetService<PrCuentacorrienteServicioImpl>();
		}

		[HttpPost("[action]")]
		public List<PrCuentacorriente> listarPorPrestamo([FromBody] PrPrestamoPk pk) {
			// Only Tipoprestamo and Nroprestamo are read from the body, with Nroprestamo cast to
			// int; company and employee come from the current user, so a body naming loan 12
			// selects loan 12 of the caller's own account.
			return this.prCuentacorrienteServicio.listarPorPrestamo(base.getUsuarioActual().CompaniaCodigo, Convert.ToInt32(base.getUsuarioActual().PersonaCodigo), pk.Tipoprestamo, (int)pk.Nroprestamo);
		}


		#region Consulta de cuenta corriente
		[HttpPost("[action]")]
		public ParametroPaginacionGenerico listarCuentaCorriente([FromBody] FiltroPaginacionCuentaCorriente filtro) {
			// Caps each page at 20 rows and overwrites any idEmpleado the client sent, which
			// limits the query to the user's own account; the other filter fields pass through
			// unchanged.
			filtro.paginacion.CantidadRegistrosDevolver = 20;
			filtro.idEmpleado = Convert.ToInt32(base.getUsuarioActual().PersonaCodigo);
			return this.prCuentacorrienteServicio.listarCuentaCorriente(filtro.paginacion, filtro);
		}
		#endregion
	}
}
