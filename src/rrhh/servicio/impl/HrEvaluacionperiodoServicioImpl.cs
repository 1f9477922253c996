/*
 * Provides evaluation-period queries as a thin service over HrEvaluacionperiodoDaoImpl. Each
 * method forwards its arguments to the DAO method of the same name and returns its result. The
 * only change is that obtenerPorId turns the composite key into an array first. The DAO is fetched
 * once from the service provider in the constructor and reused for all calls.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.web.servicio.impl;
using net.ralbezo.spring.rrhh.dao.impl;
using net.ralbezo.spring.rrhh.dominio;
using net.ralbezo.spring.rrhh.dominio.dto;
using System;
using System.Collections.Generic;

namespace net.ralbezo.spring.rrhh.servicio.impl
{
    public class HrEvaluacionperiodoServicioImpl : GenericoServicioImpl
    {
        private IServiceProvider servicioProveedor;
        private HrEvaluacionperiodoDaoImpl hrEvaluacionperiodoDao;

        public HrEvaluacionperiodoServicioImpl(IServiceProvider _servicioProveedor, IHttpContextAccessor _httpContextAccessor)
             : base(_servicioProveedor, _httpContextAccessor)
        {
            this.servicioProveedor = _servicioProveedor;

            // If the DAO type is not registered, GetService returns null, which is stored without
            // error and only fails when a method is called.
            this.hrEvaluacionperiodoDao = (HrEvaluacionperiodoDaoImpl)this.servicioProveedor.GetService(typeof(HrEvaluacionperiodoDaoImpl));
        }

        public List<DtoHrEvaluacionperiodo> listar(int evaluador)
        {
            return hrEvaluacionperiodoDao.listar(evaluador);
        }
        public List<DtoHrEvaluacionperiodo> listarVer(int idPersona)
        {
            return hrEvaluacionperiodoDao.listarVer(idPersona);
        }

        public List<DtoHrEvaluacionperiodo> listarColores(int tipo, int secuencia, int puesto)
        {
            return hrEvaluacionperiodoDao.listarColores(tipo, secuencia, puesto);
        }

        public ParametroPaginacionGenerico listarEvaluaciones(ParametroPaginacionGenerico paginacion)
        {
            return hrEvaluacionperiodoDao.listarEvaluaciones(paginacion);
        }
        /// <summary>
        /// The selected evaluations arrive as a single string and are passed on without any parsing
        /// here.
        /// </summary>
        public List<HrEvaluacionperiodo> listarSeleccionados(string evaluaciones)
        {
            return hrEvaluacionperiodoDao.listarSeleccionados(evaluaciones);
        }

        /// <summary>
        /// Both inputs may be null and go to the DAO unchanged; no default day count or date is
        /// applied here.
        /// </summary>
        public DtoHrEvaluacionperiodo obtenerFechaFinConformidad(Nullable<int> DiasCalibracion, Nullable<DateTime> FechaEvaluacionFinal)
        {
            return hrEvaluacionperiodoDao.obtenerFechaFinConformidad(DiasCalibracion, FechaEvaluacionFinal);
        }

        public HrEvaluacionperiodo obtenerPorId(HrEvaluacionperiodoPk pk)
        {
            // The key is flattened to an array for the generic lookup.
            return hrEvaluacionperiodoDao.obtenerPorId(pk.obtenerArreglo());
        }
    }
}
