/*
 * Exposes HR employee-evaluation operations over HTTP and forwards each one to
 * HrEvaluacionempleadoServicioImpl, which the constructor resolves once from the service provider.
 * Most actions fill in the evaluator's person code and company from the base class's
 * getUsuarioActual before calling the service. GET actions read query-string values and POST
 * actions take a JSON body.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using net.ralbezo.spring.core.dominio.filtro;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.rrhh.dominio.dto;
using net.ralbezo.spring.framework.web.controler;
using net.ralbezo.spring.rrhh.dominio.dto;
using net.ralbezo.spring.rrhh.servicio.impl;
using System;
using System.Collections.Generic;

namespace net.ralbezo.spring.rrhh
{
    /// <summary>
    /// With [action] on each method, listar is reached at api/rrhh/HrEvaluacionempleado/listar,
    /// since the controller token drops the Controller suffix.
    /// </summary>
    [Route("api/rrhh/[controller]")]
    public class HrEvaluacionempleadoController : PrivadoControler
    {
		private readonly IConfiguration configuration;

		protected ILogger logger;
        private IServiceProvider servicioProveedor;

        private HrEvaluacionempleadoServicioImpl hrEvaluacionempleadoServicio;

        public HrEvaluacionempleadoController(IServiceProvider _servicioProveedor, Microsoft.AspNetCore.Http.IHttpContextAccessor _httpContextAccessor, IConfiguration _configuration, IMemoryCache _cache) : base(_servicioProveedor, _httpContextAccessor, _cache)
        {
			this.servicioProveedor = _servicioProveedor;
            // Every action below calls the service held in this field.
            this.hrEvaluacionempleadoServicio = this.servicioProveedor.GetService<HrEvaluacionempleadoServicioImpl>();
		}

		[HttpGet("[action]")]
		public List<DtoHrEvaluacionperiodoListEvaluar> listar(string compania, int secuencia) {
			// The logged-in user's person code is converted to int and sent as the evaluator, and
			// a null or omitted compania falls back to the user's company. If secuencia is absent
			// from the query, the int parameter binds to 0.
			return this.hrEvaluacionempleadoServicio.listar(Convert.ToInt32(base.getUsuarioActual().PersonaCodigo), compania ?? base.getUsuarioActual().CompaniaCodigo, secuencia);
		}

		[HttpGet("[action]")]
		public List<DtoHrEvaluacionperiodoListEvaluar> listarPorUnidadOperativa(string compania, int? secuencia) {
			// Works like listar, except that secuencia is nullable, so an absent value reaches the
			// service as null instead of 0.
			return this.hrEvaluacionempleadoServicio.listarPorUnidadOperativa(Convert.ToInt32(base.getUsuarioActual().PersonaCodigo), compania ?? base.getUsuarioActual().CompaniaCodigo, secuencia);
		}

		[HttpGet("[action]")]
		public List<DtoEvaluacionObjetivo> listarObjetivoEmpleado(string compania, int secuencia, int evaluadoId) {
			return this.hrEvaluacionempleadoServicio.listarObjetivoEmpleado(Convert.ToInt32(base.getUsuarioActual().PersonaCodigo), compania ?? base.getUsuarioActual().CompaniaCodigo, secuencia, evaluadoId);
		}

		[HttpGet("[action]")]
		public DtoHrEvaluacionperiodoListEvaluar obtenerFechaAccionMejora(string compania, int secuencia, int? evaluador) {
			// Unlike the listing actions, the evaluator comes from the query as given, possibly
			// null, and not from the current user. Only the company falls back.
			return this.hrEvaluacionempleadoServicio.obtenerFechaAccionMejora(evaluador, compania ?? base.getUsuarioActual().CompaniaCodigo, secuencia);
		}

		[HttpGet("[action]")]
		public DtoEvaluacionEmpleado obtenerFechaAccionMejoraPorEmpleado(string tipoEvaluador, string compania, int secuencia) {
			return this.hrEvaluacionempleadoServicio.obtenerFechaAccionMejoraPorEmpleado(tipoEvaluador, compania ?? base.getUsuarioActual().CompaniaCodigo, secuencia);
		}

		[HttpPost("[action]")]
		public ParametroPaginacionGenerico listarConformidad([FromBody] FiltroPaginacionEmpleado filtro) {
			// Any EmpleadoId in the body is replaced by the current user's, while a company sent
			// in the body is kept.
			filtro.EmpleadoId = Convert.ToInt32(base.getUsuarioActual().PersonaCodigo);
			filtro.IdCompaniaSocio = filtro.IdCompaniaSocio ?? base.getUsuarioActual().CompaniaCodigo;
			return this.hrEvaluacionempleadoServicio.listarConformidad(filtro.paginacion, filtro);
		}

		[HttpPost("[action]")]
		public void actualizar([FromBody] List<DtoHrEvaluacionperiodoListEvaluar> lista) {
			// The list goes to the service as received, with no user data added.
			this.hrEvaluacionempleadoServicio.actualizar(lista);
		}

		[HttpPost("[action]")]
		public void solicitarRevision([FromBody] DtoHrEvaluacionperiodoListEvaluar dto) {
			// The whole current-user object goes along with the dto.
			this.hrEvaluacionempleadoServicio.solicitarRevision(dto, base.getUsuarioActual());
		}

		[HttpPost("[action]")]
		public void instanciarComite([FromBody] DtoHrEvaluacionperiodoListEvaluar dto) {
			this.hrEvaluacionempleadoServicio.instanciarComite(dto, base.getUsuarioActual());
		}
	}
}
