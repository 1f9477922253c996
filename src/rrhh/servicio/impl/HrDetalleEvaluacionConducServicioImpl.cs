/*
 * Serves the conduct ratings of an evaluation detail. It passes the caller's filters unchanged to
 * the DAO, which is resolved once from the service provider at construction.
 */
using System;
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
using System.Collections.Generic;


    public class HrDetalleEvaluacionConducServicioImpl : GenericoServicioImpl
    {
        private IServiceProvider servicioProveedor;

        private HrDetalleEvaluacionConducDaoImpl hrDetalleEvaluacionConducDao;

            public HrDetalleEvaluacionConducServicioImpl(IServiceProvider _servicioProveedor, IHttpContextAccessor _httpContextAccessor) : base(_servicioProveedor, _httpContextAccessor)
            {
            this.servicioProveedor = _servicioProveedor;
            // The DAO must be registered in the container; GetService returns null otherwise.
            this.hrDetalleEvaluacionConducDao = (HrDetalleEvaluacionConducDaoImpl)_servicioProveedor.GetService(typeof(HrDetalleEvaluacionConducDaoImpl));
            }

            /// <summary>
            /// Filters are forwarded as given, including null values for the nullable identifiers;
            /// any filtering rule lives in the DAO.
            /// </summary>
            public List<HrDetalleEvaluacionConduc> obtenerListaDeCalificacionConductas(string pCompanyowner, Int32? pSecuenciaEval, Int32? pEmpleado, Int32? pEmpleadoEvaluador, Int32? pFactor)
            {
                return this.hrDetalleEvaluacionConducDao.obtenerListaDeCalificacionConductas(pCompanyowner, pSecuenciaEval, pEmpleado, pEmpleadoEvaluador, pFactor);
            }
                    }

}
