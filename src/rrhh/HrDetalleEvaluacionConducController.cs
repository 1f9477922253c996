/*
 * Serves one GET endpoint that returns the behaviour ratings of an evaluation, through
 * HrDetalleEvaluacionConducServicioImpl resolved at construction. The company falls back to the
 * signed-in user's company when none is given. The evaluator passed to the service is always the
 * signed-in person and never a request value.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using net.ralbezo.spring.framework.web.controler;
using net.ralbezo.spring.rrhh.dominio;
using net.ralbezo.spring.rrhh.servicio.impl;
using System;
using System.Collections.Generic;

namespace net.ralbezo.spring.rrhh
{
    [Route("api/rrhh/[controller]")]
    public class HrDetalleEvaluacionConducController : PrivadoControler
    {
		private readonly IConfiguration configuration;

		protected ILogger logger;
        private IServiceProvider servicioProveedor;

        private HrDetalleEvaluacionConducServicioImpl hrDetalleEvaluacionConducServicio;

        public HrDetalleEvaluacionConducController(IServiceProvider _servicioProveedor, Microsoft.AspNetCore.Http.IHttpContextAccessor _httpContextAccessor, IConfiguration _configuration, IMemoryCache _cache) : base(_servicioProveedor, _httpContextAccessor, _cache)
        {
			this.servicioProveedor = _servicioProveedor;
            this.hrDetalleEvaluacionConducServicio = this.servicioProveedor.GetService<HrDetalleEvaluacionConducServicioImpl>();
		}

		[HttpGet("[action]")]
		public List<HrDetalleEvaluacionConduc> obtenerListaDeCalificacionConductas(string compania, int? secuenciaEval, int? empleado, int? factor) {
			// Only a null compania is replaced, so an empty string is passed as it comes.
			// PersonaCodigo goes through Convert.ToInt32, which throws when the value cannot be
			// read as a number.
			return this.hrDetalleEvaluacionConducServicio.obtenerListaDeCalificacionConductas(compania ?? base.getUsuarioActual().CompaniaCodigo, secuenciaEval, empleado, Convert.ToInt32(base.getUsuarioActual().PersonaCodigo), factor);
		}
	}
}
