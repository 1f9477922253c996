/*
 * Serves the performance evaluation screens: the evaluations waiting for the signed-in evaluator,
 * the access check, the default and saved forms, saving and completing, and the factor and rating
 * lookups. Each action passes through to HrEvaluacionDesempenoServicioImpl, resolved at
 * construction. A null compania falls back to the session's company. The evaluator is taken from
 * the session in cargarDataPorDefecto, salvar, completar and obtenerFactoresCompetenciaValor,
 * while obtenerEvaluacion lets the caller name one. salvar and completar fill the body in the same
 * way and differ only in ivSalvar and in the service method they call.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using net.ralbezo.spring.core.dominio.dto;
using net.ralbezo.spring.framework.web.controler;
using net.ralbezo.spring.rrhh.dominio;
using net.ralbezo.spring.rrhh.dominio.dto;
using net.ralbezo.spring.rrhh.servicio.impl;
using System;
using System.Collections.Generic;

namespace net.ralbezo.spring.rrhh
{
    [Route("api/rrhh/[controller]")]
    public class HrEvaluacionDesempenoController : PrivadoControler
    {
		private readonly IConfiguration configuration;

		protected ILogger logger;
        private IServiceProvider servicioProveedor;

        private HrEvaluacionDesempenoServicioImpl hrEvaluacionDesempenoServicio;

        public HrEvaluacionDesempenoController(IServiceProvider _servicioProveedor, Microsoft.AspNetCore.Http.IHttpContextAccessor _httpContextAccessor, IConfiguration _configuration, IMemoryCache _cache) : base(_servicioProveedor, _httpContextAccessor, _cache)
        {
			this.servicioProveedor = _servicioProveedor;
            this.hrEvaluacionDesempenoServicio = this.servicioProveedor.GetService<HrEvaluacionDesempenoServicioImpl>();
		}

		[HttpGet("[action]")]
		public List<DtoEvaluacionEmpleado> listarEnEvaluacion() {
			// Only the signed-in person's code is passed, with no company, so the list covers
			// whatever the service finds for that evaluator.
			return this.hrEvaluacionDesempenoServicio.listarEnEvaluacion(Convert.ToInt32(base.getUsuarioActual().PersonaCodigo));
		}

		[HttpGet("[action]")]
		public DtoEvaluacionSeguridad obtenerSeguridad(string compania, int evaluadoId, int secuenciaEval, string tipoEvaluador) {
			// The access check uses the requested evaluated employee and evaluator type, not the
			// session's person.
			return this.hrEvaluacionDesempenoServicio.obtenerSeguridad(compania ?? base.getUsuarioActual().CompaniaCodigo, evaluadoId, secuenciaEval, tipoEvaluador);
		}

		[HttpGet("[action]")]
		public DtoEvaluacion cargarDataPorDefecto(string compania, int evaluadoId, int secuenciaEval, string tipoEvaluador, int secuenciaEvalAnt, string estado) {
			// The session's person goes in as the evaluator, between the sequence and the
			// evaluator type. secuenciaEvalAnt and estado are passed on unchanged.
			return this.hrEvaluacionDesempenoServicio.cargarDataPorDefecto(compania ?? base.getUsuarioActual().CompaniaCodigo, evaluadoId, secuenciaEval, Convert.ToInt32(base.getUsuarioActual().PersonaCodigo), tipoEvaluador, secuenciaEvalAnt, estado);
		}

		/// <summary>
		/// The signed-in evaluator's form, or the one of the evaluator named (an evaluated employee
		/// viewing his evaluation).
		/// </summary>
		[HttpGet("[action]")]
		public DtoEvaluacion obtenerEvaluacion(string compania, int evaluadoId, int secuenciaEval, int? evaluador) {
			// An evaluator id that is given is passed as it stands, and only a missing one falls
			// back to the session's person.
			return this.hrEvaluacionDesempenoServicio.obtenerEvaluacion(compania ?? base.getUsuarioActual().CompaniaCodigo, evaluadoId, secuenciaEval, evaluador ?? Convert.ToInt32(base.getUsuarioActual().PersonaCodigo));
		}

		/// <summary>
		/// Saves a draft: the state stays "EV" (ivSalvar).
		/// </summary>
		[HttpPost("[action]")]
		public HrEvaluacionempleado salvar([FromBody] DtoEvaluacion evaluacion) {
			evaluacion.UsuarioActual = base.getUsuarioActual();
			// The flag and the evaluator are set before the call, so whatever the body sent for
			// them is ignored.
			evaluacion.ivSalvar = true;
			// Cabecera must come in the body. A body without it throws before the service is
			// reached.
			evaluacion.Cabecera.evaluadorId = Convert.ToInt32(base.getUsuarioActual().PersonaCodigo);
			return this.hrEvaluacionDesempenoServicio.salvar(evaluacion);
		}

		/// <summary>
		/// Completes the evaluation: the state becomes "CE".
		/// </summary>
		[HttpPost("[action]")]
		public HrEvaluacionempleado completar([FromBody] DtoEvaluacion evaluacion) {
			evaluacion.UsuarioActual = base.getUsuarioActual();
			// Same preparation as salvar, but with ivSalvar false and the call going to completar.
			evaluacion.ivSalvar = false;
			evaluacion.Cabecera.evaluadorId = Convert.ToInt32(base.getUsuarioActual().PersonaCodigo);
			return this.hrEvaluacionDesempenoServicio.completar(evaluacion);
		}

		[HttpGet("[action]")]
		public DtoFactorCompetencia obtenerFactoresCompetencia(int factor) {
			return this.hrEvaluacionDesempenoServicio.obtenerFactoresCompetencia(factor);
		}

		[HttpGet("[action]")]
		public DtoTabla obtenerFactoresCompetenciaCabecera(int factor) {
			return this.hrEvaluacionDesempenoServicio.obtenerFactoresCompetenciaCabecera(factor);
		}

		[HttpGet("[action]")]
		public List<DtoFactoresEvaluacionConducta> obtenerFactoresCompetenciaValor(int factor, string compania, int secuencia, int empleado) {
			// The session's person is added as the last argument, after the factor, company,
			// sequence and employee from the query string.
			return this.hrEvaluacionDesempenoServicio.obtenerFactoresCompetenciaValor(factor, compania ?? base.getUsuarioActual().CompaniaCodigo, secuencia, empleado, Convert.ToInt32(base.getUsuarioActual().PersonaCodigo));
		}

		[HttpGet("[action]")]
		public List<DtoFactoresEvaluacionConducta> dw_conductacalificacion(string compania) {
			// Takes only a company, falling back to the session's company when it is null.
			return this.hrEvaluacionDesempenoServicio.dw_conductacalificacion(compania ?? base.getUsuarioActual().CompaniaCodigo);
		}

		[HttpGet("[action]")]
		public List<DtoTabla> obtenerFactoresCompetenciaPorConducta(int factor, int conducta) {
			return this.hrEvaluacionDesempenoServicio.obtenerFactoresCompetenciaPorConducta(factor, conducta);
		}

		[HttpGet("[action]")]
		public DtoTabla obtenerNombreCalificacion(int tipo, decimal valor) {
			// Both values come from the query string, and valor is parsed as a decimal, so a
			// fractional rating such as 3.5 is accepted.
			return this.hrEvaluacionDesempenoServicio.obtenerNombreCalificacion(tipo, valor);
		}

		[HttpGet("[action]")]
		public DtoTabla obtenerNombreCalificacionCompetencia(int tipo, decimal valor) {
			return this.hrEvaluacionDesempenoServicio.obtenerNombreCalificacionCompetencia(tipo, valor);
		}
	}
}
