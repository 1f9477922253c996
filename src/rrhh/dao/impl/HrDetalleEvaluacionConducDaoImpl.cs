/*
 * Handles HrDetalleEvaluacionConduc rows, identified by a six-part key of company, evaluation
 * sequence, employee, evaluator, factor and conduct, on top of the GenericoDaoImpl operations. The
 * field-list overloads of obtenerPorId and coreEliminar wrap their arguments in an
 * HrDetalleEvaluacionConducPk. Lookups pass that key to the base obtenerPorId as the array from
 * obtenerArreglo. Inserts and updates stamp the audit fields before handing the bean to registrar
 * or actualizar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using net.ralbezo.spring.framework.web.dao;
using net.ralbezo.spring.framework.web.dao.impl;
using net.ralbezo.spring.rrhh.dominio;
using net.ralbezo.spring.framework.core.dominio;

namespace net.ralbezo.spring.rrhh.dao.impl
{
    public class HrDetalleEvaluacionConducDaoImpl : GenericoDaoImpl<HrDetalleEvaluacionConduc>
    {
        private IServiceProvider servicioProveedor;

        public HrDetalleEvaluacionConducDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor) : base(context, "HrDetalleEvaluacionConduc")
        {
            servicioProveedor = _servicioProveedor;
        }


        public HrDetalleEvaluacionConduc obtenerPorId(string Companyowner, int? SecuenciaEval, int? Empleado, int? EmpleadoEvaluador, int? Factor, int? Conducta)
        {
            return obtenerPorId(new HrDetalleEvaluacionConducPk(Companyowner, SecuenciaEval, Empleado, EmpleadoEvaluador, Factor, Conducta));
        }

        public HrDetalleEvaluacionConduc obtenerPorId(HrDetalleEvaluacionConducPk id)
        {
            return obtenerPorId(id.obtenerArreglo());
        }

        /// <summary>
        /// Overwrites Ultimafechamodif with the local time and Ultimousuario with the caller's
        /// login on the bean it returns, so callers need not set them.
        /// </summary>
        public HrDetalleEvaluacionConduc coreInsertar(UsuarioActual usuarioActual, HrDetalleEvaluacionConduc bean)
        {
            bean.Ultimafechamodif = DateTime.Now;
            bean.Ultimousuario = usuarioActual.UsuarioLogin;
            registrar(bean);
            return bean;
        }

        public HrDetalleEvaluacionConduc coreActualizar(UsuarioActual usuarioActual, HrDetalleEvaluacionConduc bean)
        {
            bean.Ultimafechamodif = DateTime.Now;
            bean.Ultimousuario = usuarioActual.UsuarioLogin;
            actualizar(bean);
            return bean;
        }

        public void coreEliminar(string Companyowner, int? SecuenciaEval, int? Empleado, int? EmpleadoEvaluador, int? Factor, int? Conducta)
        {
            coreEliminar(new HrDetalleEvaluacionConducPk(Companyowner, SecuenciaEval, Empleado, EmpleadoEvaluador, Factor, Conducta));
        }

        /// <summary>
        /// Loads the row first because eliminar takes the entity; a key with no matching row is
        /// silently ignored.
        /// </summary>
        public void coreEliminar(HrDetalleEvaluacionConducPk id)
        {
            HrDetalleEvaluacionConduc bean = obtenerPorId(id);
            if (bean != null)
            {
                eliminar(bean);
            }
        }


        /// <summary>
        /// Returns every conduct row for one factor of one evaluator's evaluation of an employee,
        /// sorted by Orden, or an empty list when none match.
        /// </summary>
        public List<HrDetalleEvaluacionConduc> obtenerListaDeCalificacionConductas(string pCompanyowner, int? pSecuenciaEval, int? pEmpleado, int? pEmpleadoEvaluador, int? pFactor)
        {
            IQueryable<HrDetalleEvaluacionConduc> criteria = getCriteria();
            criteria = criteria.Where(x => x.Companyowner == pCompanyowner);
            criteria = criteria.Where(x => x.SecuenciaEval == pSecuenciaEval);
            criteria = criteria.Where(x => x.Empleado == pEmpleado);
            criteria = criteria.Where(x => x.EmpleadoEvaluador == pEmpleadoEvaluador);
            criteria = criteria.Where(x => x.Factor == pFactor);
            criteria = criteria.OrderBy(x => x.Orden);

            return criteria.ToList();
        }

    }

}
