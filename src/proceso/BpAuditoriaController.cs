/*
 * Exposes the audit screens over HTTP under api/proceso/BpAuditoria, passing each action through
 * to BpAuditoriaServicioImpl. The POST actions take a FiltroPaginacionAuditoria body. The list
 * actions hand over the filter's own paginacion object, and the export actions hand over the whole
 * filter. The GET actions take no input and return the lookup lists that fill the filter choices.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using net.ralbezo.spring.core.dominio.dto;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.core.dominio.dto;
using net.ralbezo.spring.framework.web.controler;
using net.ralbezo.spring.proceso.dominio.filtro;
using net.ralbezo.spring.proceso.servicio.impl;
using System;
using System.Collections.Generic;

namespace net.ralbezo.spring.proceso
{
    [Route("api/proceso/[controller]")]
    public class BpAuditoriaController : PrivadoControler
    {
        private IServiceProvider servicioProveedor;

        private BpAuditoriaServicioImpl bpAuditoriaServicio;

        public BpAuditoriaController(IServiceProvider _servicioProveedor, Microsoft.AspNetCore.Http.IHttpContextAccessor _httpContextAccessor, IConfiguration _configuration, IMemoryCache _cache) : base(_servicioProveedor, _httpContextAccessor, _cache)
        {
            this.servicioProveedor = _servicioProveedor;
            // The service is resolved once, when the controller is built. GetService returns null
            // when the type is not registered, and every action would then throw on its first
            // call.
            this.bpAuditoriaServicio = this.servicioProveedor.GetService<BpAuditoriaServicioImpl>();
        }

        [HttpPost("[action]")]
        public ParametroPaginacionGenerico listar([FromBody] FiltroPaginacionAuditoria filtro)
        {
            // filtro.paginacion is passed separately from the filter, so the page settings and the
            // search conditions travel in one body.
            return this.bpAuditoriaServicio.listar(filtro.paginacion, filtro);
        }

        [HttpPost("[action]")]
        public FileContentResult ExportarAuditoria([FromBody] FiltroPaginacionAuditoria filtro)
        {
            byte[] datos = this.bpAuditoriaServicio.ExportarAuditoria(filtro);
            // Returns the service's bytes as a spreadsheet download, with the XLSX content type
            // and a fixed file name.
            return File(datos, "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", "Reporte de Auditoria.xlsx");
        }

        [HttpPost("[action]")]
        public ParametroPaginacionGenerico listarVacaciones([FromBody] FiltroPaginacionAuditoria filtro)
        {
            return this.bpAuditoriaServicio.listarVacaciones(filtro.paginacion, filtro);
        }

        [HttpPost("[action]")]
        public JsonResult ExportarVacaciones([FromBody] FiltroPaginacionAuditoria filtro)
        {
            string respuestaEnvio = this.bpAuditoriaServicio.ExportarVacaciones(filtro);
            // Unlike ExportarAuditoria, this action sends back no file. It wraps the service's
            // string in a JSON object whose single property is respuestaEnvio.
            return Json(new { respuestaEnvio });
        }

        [HttpGet("[action]")]
        public List<DtoTabla> listarPeriodoBoleta()
        {
            // Like the three actions below, this one takes no parameters and returns the service's
            // list unchanged, ready to fill a filter drop-down.
            return this.bpAuditoriaServicio.listarPeriodoBoleta();
        }

        [HttpGet("[action]")]
        public List<DtoTabla> listarCompaniasActivas()
        {
            return this.bpAuditoriaServicio.listarCompaniasActivas();
        }

        [HttpGet("[action]")]
        public List<DtoPrTipoplanilla> listarPlanillas()
        {
            return this.bpAuditoriaServicio.listarPlanillas();
        }

        [HttpGet("[action]")]
        public List<DtoAcSucursal> listarSucursales()
        {
            return this.bpAuditoriaServicio.listarSucursales();
        }
    }
}
