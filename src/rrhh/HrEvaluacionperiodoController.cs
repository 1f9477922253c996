/*
 * Serves evaluation-period queries by passing query or body values to
 * HrEvaluacionperiodoServicioImpl, which the constructor resolves once. Only listar, listarVer and
 * obtenerPorId draw on the current user from the base class, and the other actions forward the
 * request unchanged.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.web.controler;
using net.ralbezo.spring.rrhh.dominio;
using net.ralbezo.spring.rrhh.dominio.dto;
using net.ralbezo.spring.rrhh.servicio.impl;
using System;
using System.Collections.Generic;

namespace net.ralbezo.spring.rrhh
{
    [Route("api/rrhh/[controller]")]
    public class HrEvaluacionperiodoController : PrivadoControler
    {
		private readonly IConfiguration configuration;

		protected ILogger logger;
        private IServiceProvider servicioProveedor;

        private HrEvaluacionperiodoServicioImpl hrEvaluacionperiodoServicio;

        public HrEvaluacionperiodoController(IServiceProvider _servicioProveedor, Microsoft.AspNetCore.Http.IHttpContextAccessor _httpContextAccessor, IConfiguration _configuration, IMemoryCache _cache) : base(_servicioProveedor, _httpContextAccessor, _cache)
        {
			this.servicioProveedor = _servicioProveedor;
            this.hrEvaluacionperiodoServicio = this.servicioProveedor.GetService<HrEvaluacionperiodoServicioImpl>();
		}

		[HttpGet("[action]")]
		public List<DtoHrEvaluacionperiodo> listar() {
			// The only argument is the logged-in user's person code, converted to int. listarVer
			// below does the same with its own service method.
			return this.hrEvaluacionperiodoServicio.listar(Convert.ToInt32(base.getUsuarioActual().PersonaCodigo));
		}

		[HttpGet("[action]")]
		public List<DtoHrEvaluacionperiodo> listarVer() {
			return this.hrEvaluacionperiodoServicio.listarVer(Convert.ToInt32(base.getUsuarioActual().PersonaCodigo));
		}

		[HttpPost("[action]")]
		public ParametroPaginacionGenerico listarEvaluaciones([FromBody] ParametroPaginacionGenerico paginacion) {
			// The paging object from the body goes to the service, and the service's result
			// becomes the response.
			return this.hrEvaluacionperiodoServicio.listarEvaluaciones(paginacion);
		}

		[HttpGet("[action]")]
		public List<HrEvaluacionperiodo> listarSeleccionados(string evaluaciones) {
			// The evaluaciones string is passed on unparsed, so the service alone decides its
			// format.
			return this.hrEvaluacionperiodoServicio.listarSeleccionados(evaluaciones);
		}

		[HttpGet("[action]")]
		public HrEvaluacionperiodo obtenerPorId(string companyowner, int secuenciaeval) {
			HrEvaluacionperiodoPk pk = new HrEvaluacionperiodoPk();
			// A missing companyowner falls back to the user's company, so
			// obtenerPorId?secuenciaeval=5 builds the key (user's company, 5).
			pk.Companyowner = companyowner ?? base.getUsuarioActual().CompaniaCodigo;
			pk.Secuenciaeval = secuenciaeval;
			return this.hrEvaluacionperiodoServicio.obtenerPorId(pk);
		}

		[HttpGet("[action]")]
		public List<DtoHrEvaluacionperiodo> listarColores(int tipo, int secuencia, int puesto) {
			return this.hrEvaluacionperiodoServicio.listarColores(tipo, secuencia, puesto);
		}

		[HttpGet("[action]")]
		public DtoHrEvaluacionperiodo obtenerFechaFinConformidad(int? diasCalibracion, DateTime? fechaEvaluacionFinal) {
			// Both parameters are nullable, so either may be left out of the query and then
			// reaches the service as null.
			return this.hrEvaluacionperiodoServicio.obtenerFechaFinConformidad(diasCalibracion, fechaEvaluacionFinal);
		}
	}
}
