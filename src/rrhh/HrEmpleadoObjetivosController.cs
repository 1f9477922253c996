/*
 * Reads and edits the objectives of the signed-in employee through
 * HrEmpleadoObjetivosServicioImpl. Every action takes the company and the employee from the
 * session. Any values sent for those fields in a body are overwritten before the service is
 * called. Only the sequence, or the rest of the body, comes from the request.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using net.ralbezo.spring.framework.web.controler;
using net.ralbezo.spring.rrhh.dominio;
using net.ralbezo.spring.rrhh.dominio.dto;
using net.ralbezo.spring.rrhh.servicio.impl;
using System;
using System.Collections.Generic;

namespace net.ralbezo.spring.rrhh
{
    [Route("api/rrhh/[controller]")]
    public class HrEmpleadoObjetivosController : PrivadoControler
    {
		private readonly IConfiguration configuration;

		protected ILogger logger;
        private IServiceProvider servicioProveedor;

        private HrEmpleadoObjetivosServicioImpl hrEmpleadoObjetivosServicio;

        public HrEmpleadoObjetivosController(IServiceProvider _servicioProveedor, Microsoft.AspNetCore.Http.IHttpContextAccessor _httpContextAccessor, IConfiguration _configuration, IMemoryCache _cache) : base(_servicioProveedor, _httpContextAccessor, _cache)
        {
			this.servicioProveedor = _servicioProveedor;
            this.hrEmpleadoObjetivosServicio = this.servicioProveedor.GetService<HrEmpleadoObjetivosServicioImpl>();
		}

		[HttpGet("[action]")]
		public List<DtoEmpleadoObjetivos> listar() {
			// The listing takes no parameters, so it always returns the objectives of the
			// signed-in person's company and person code.
			return this.hrEmpleadoObjetivosServicio.listar(base.getUsuarioActual().CompaniaCodigo, Convert.ToInt32(base.getUsuarioActual().PersonaCodigo));
		}

		[HttpGet("[action]")]
		public HrEmpleadoObjetivos obtenerPorId(int secuencia) {
			// The key is built from the session's company and person plus the requested sequence,
			// so secuencia alone picks the row.
			HrEmpleadoObjetivosPk pk = new HrEmpleadoObjetivosPk(base.getUsuarioActual().CompaniaCodigo, Convert.ToInt32(base.getUsuarioActual().PersonaCodigo), secuencia);
			return this.hrEmpleadoObjetivosServicio.obtenerPorId(pk);
		}

		[HttpPost("[action]")]
		public HrEmpleadoObjetivos registrar([FromBody] HrEmpleadoObjetivos bean) {
			// Company and employee are set before the call, so the saved row belongs to the
			// session user whatever the body held. The user is passed as well for the service's
			// own use.
			bean.Companyowner = base.getUsuarioActual().CompaniaCodigo;
			bean.Empleado = Convert.ToInt32(base.getUsuarioActual().PersonaCodigo);
			return this.hrEmpleadoObjetivosServicio.registrar(base.getUsuarioActual(), bean);
		}

		[HttpPost("[action]")]
		public HrEmpleadoObjetivos actualizar([FromBody] HrEmpleadoObjetivos bean) {
			// Same overwrite as in registrar, so the update works on the session user's row with
			// the sequence from the body.
			bean.Companyowner = base.getUsuarioActual().CompaniaCodigo;
			bean.Empleado = Convert.ToInt32(base.getUsuarioActual().PersonaCodigo);
			return this.hrEmpleadoObjetivosServicio.actualizar(base.getUsuarioActual(), bean);
		}

		[HttpPost("[action]")]
		public void eliminar([FromBody] DtoEmpleadoObjetivos dto) {
			// The DTO gets the session identity before deletion. The action returns nothing, so a
			// success is an empty response.
			dto.Companyowner = base.getUsuarioActual().CompaniaCodigo;
			dto.Empleado = Convert.ToInt32(base.getUsuarioActual().PersonaCodigo);
			this.hrEmpleadoObjetivosServicio.eliminar(dto);
		}
	}
}
