/*
 * Exposes employee-evaluation operations as a service layer that adds no logic of its own. Every
 * public method passes its arguments unchanged to one HrEvaluacionempleadoDaoImpl instance and
 * returns whatever that call returns. The DAO is resolved once in the constructor from the service
 * provider. All calls on one service object therefore share that DAO instance, and callers need no
 * setup beyond construction.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.rrhh.dominio.dto;
using net.ralbezo.spring.framework.web.servicio.impl;
using net.ralbezo.spring.rrhh.dao.impl;
using net.ralbezo.spring.rrhh.dominio;
using net.ralbezo.spring.rrhh.dominio.dto;
using System;
using System.Collections.Generic;

namespace net.ralbezo.spring.rrhh.servicio.impl
{
    public class HrEvaluacionempleadoServicioImpl : GenericoServicioImpl
    {
        /// <summary>
        /// Used only for the DAO lookup in the constructor; the same provider is also handed to the
        /// base class.
        /// </summary>
        private IServiceProvider servicioProveedor;
        private HrEvaluacionempleadoDaoImpl hrEvaluacionempleadoDao;

        public HrEvaluacionempleadoServicioImpl(IServiceProvider _servicioProveedor, IHttpContextAccessor _httpContextAccessor)
                 : base(_servicioProveedor, _httpContextAccessor)
        {
            this.servicioProveedor = _servicioProveedor;

            // GetService returns null when the type is not registered, and casting null to the
            // class yields null, so a missing registration surfaces later as a
            // NullReferenceException on the first method call rather than here.
            this.hrEvaluacionempleadoDao = (HrEvaluacionempleadoDaoImpl)this.servicioProveedor.GetService(typeof(HrEvaluacionempleadoDaoImpl));
        }

        public List<DtoHrEvaluacionperiodoListEvaluar> listar(int empleadoevaluador, string compania, int secuencia)
        {
            return hrEvaluacionempleadoDao.listar(empleadoevaluador, compania, secuencia);
        }

        public List<DtoEvaluacionObjetivo> listarObjetivoEmpleado(int empleadoevaluador, string compania, int secuencia, int evaluadoId)
        {
            return hrEvaluacionempleadoDao.listarObjetivoEmpleado(empleadoevaluador, compania, secuencia, evaluadoId);
        }

        /// <summary>
        /// The evaluator id is nullable here and is forwarded as is, so a missing evaluator reaches
        /// the DAO unchanged.
        /// </summary>
        public DtoHrEvaluacionperiodoListEvaluar obtenerFechaAccionMejora(int? empleadoevaluador, string compania, int secuencia)
        {
            return hrEvaluacionempleadoDao.obtenerFechaAccionMejora(empleadoevaluador, compania, secuencia);
        }
        public DtoEvaluacionEmpleado obtenerFechaAccionMejoraPorEmpleado(string tipoEvaluador, string compania, int secuencia)
        {
            return hrEvaluacionempleadoDao.obtenerFechaAccionMejoraPorEmpleado(tipoEvaluador, compania, secuencia);
        }

        public void solicitarRevision(DtoHrEvaluacionperiodoListEvaluar dto, UsuarioActual usuarioActual)
        {
            hrEvaluacionempleadoDao.solicitarRevision(dto, usuarioActual);
        }

        public void instanciarComite(DtoHrEvaluacionperiodoListEvaluar dto, UsuarioActual usuarioActual)
        {
            hrEvaluacionempleadoDao.instanciarComite(dto, usuarioActual);
        }

        /// <summary>
        /// Unlike listar, the period sequence may be null; it is forwarded without a default.
        /// </summary>
        public List<DtoHrEvaluacionperiodoListEvaluar> listarPorUnidadOperativa(int empleadoevaluador, string compania, int? secuencia)
        {
            return hrEvaluacionempleadoDao.listarPorUnidadOperativa(empleadoevaluador, compania, secuencia);
        }

        public ParametroPaginacionGenerico listarConformidad(ParametroPaginacionGenerico paginacion, net.ralbezo.spring.core.dominio.filtro.FiltroPaginacionEmpleado filtro)
        {
            return this.hrEvaluacionempleadoDao.listarConformidad(paginacion, filtro);
        }

        /// <summary>
        /// The whole list goes to the DAO in one call; this method does not check for null or empty
        /// input and returns nothing.
        /// </summary>
        public void actualizar(List<DtoHrEvaluacionperiodoListEvaluar> lista)
        {
            this.hrEvaluacionempleadoDao.actualizar(lista);
        }
    }
}
