/*
 * Resolves the evaluation-detail DAO from the service provider at construction. It declares no
 * operations of its own, so callers use only the members inherited from GenericoServicioImpl.
 */
using System;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using net.ralbezo.spring.framework.core;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.web.servicio.impl;
using net.ralbezo.spring.rrhh.dao.impl;
using net.ralbezo.spring.rrhh.dominio;
using net.ralbezo.spring.rrhh.dominio.dto;

namespace net.ralbezo.spring.rrhh.servicio.impl
{
    public class HrDetalleevaluacionServicioImpl : GenericoServicioImpl
    {
        private IServiceProvider servicioProveedor;

        private HrDetalleevaluacionDaoImpl hrDetalleevaluacionDao;

            public HrDetalleevaluacionServicioImpl(IServiceProvider _servicioProveedor, IHostingEnvironment hostingEnvironment, IHttpContextAccessor _httpContextAccessor) : base(_servicioProveedor, _httpContextAccessor)
            {
            this.servicioProveedor = _servicioProveedor;
            // The DAO must be registered in the container; GetService returns null otherwise.
            this.hrDetalleevaluacionDao = (HrDetalleevaluacionDaoImpl)_servicioProveedor.GetService(typeof(HrDetalleevaluacionDaoImpl));
            }
    }

}
