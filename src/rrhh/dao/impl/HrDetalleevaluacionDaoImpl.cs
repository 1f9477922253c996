/*
 * Handles HrDetalleevaluacion rows keyed by company, evaluation sequence, employee, evaluator,
 * Tipo and Secuencia. The field-list overloads build an HrDetalleevaluacionPk with an object
 * initializer and route through the key-based methods. Those methods pass the key's obtenerArreglo
 * array to the base obtenerPorId. coreInsertar assigns Secuencia itself from obtenerSecuencia
 * before stamping the audit fields and calling registrar, while coreActualizar only stamps the
 * fields and calls actualizar.
 */
using System;
using System.Linq;
using net.ralbezo.spring.framework.web.dao;
using net.ralbezo.spring.framework.web.dao.impl;
using net.ralbezo.spring.rrhh.dominio;
using net.ralbezo.spring.framework.core.dominio;

namespace net.ralbezo.spring.rrhh.dao.impl
{
    public class HrDetalleevaluacionDaoImpl : GenericoDaoImpl<HrDetalleevaluacion>
    {
        private IServiceProvider servicioProveedor;

        public HrDetalleevaluacionDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor) : base(context, "hrdetalleevaluacion")
        {
            servicioProveedor = _servicioProveedor;
        }


        public HrDetalleevaluacion obtenerPorId(string pCompanyowner, int? pSecuenciaeval, int? pEmpleado, int? pEmpleadoevaluador, string pTipo, int? pSecuencia)
        {
            return obtenerPorId(new HrDetalleevaluacionPk
            {
                Companyowner = pCompanyowner,
                Secuenciaeval = pSecuenciaeval,
                Empleado = pEmpleado,
                Empleadoevaluador = pEmpleadoevaluador,
                Tipo = pTipo,
                Secuencia = pSecuencia,
            });
        }

        public HrDetalleevaluacion obtenerPorId(HrDetalleevaluacionPk id)
        {
            return obtenerPorId(id.obtenerArreglo());
        }


        /// <summary>
        /// Numbers Secuencia within the group of rows that share the bean's other five key fields.
        /// Existing values 1, 2 and 4 give 5, and an empty group gives 0 + 1 = 1 through
        /// DefaultIfEmpty(0). A null maximum also falls back to 1.
        /// </summary>
        private int obtenerSecuencia(HrDetalleevaluacion bean)
        {
            IQueryable<HrDetalleevaluacion> criteria = getCriteria();
            criteria = criteria.Where(p => p.Companyowner == bean.Companyowner);
            criteria = criteria.Where(p => p.Secuenciaeval == bean.Secuenciaeval);
            criteria = criteria.Where(p => p.Empleado == bean.Empleado);
            criteria = criteria.Where(p => p.Empleadoevaluador == bean.Empleadoevaluador);
            criteria = criteria.Where(p => p.Tipo == bean.Tipo);

            int? valorMaximo = criteria.Select(p => p.Secuencia).DefaultIfEmpty(0).Max();
            if (valorMaximo != null)
            {
                return valorMaximo.Value + 1;
            }
            else
            {
                return 1;
            }
        }

        public HrDetalleevaluacion coreInsertar(UsuarioActual usuarioActual, HrDetalleevaluacion bean)
        {
            // Any Secuencia the caller set is replaced here, so the caller must read the final key
            // back from the returned bean.
            bean.Secuencia = obtenerSecuencia(bean);
            bean.Ultimafechamodif = DateTime.Now;
            bean.Ultimousuario = usuarioActual.UsuarioLogin;
            registrar(bean);
            return bean;
        }

        public HrDetalleevaluacion coreActualizar(UsuarioActual usuarioActual, HrDetalleevaluacion bean)
        {
            bean.Ultimafechamodif = DateTime.Now;
            bean.Ultimousuario = usuarioActual.UsuarioLogin;
            actualizar(bean);
            return bean;
        }

        public void coreEliminar(string pCompanyowner, int? pSecuenciaeval, int? pEmpleado, int? pEmpleadoevaluador, string pTipo, int? pSecuencia)
        {
            coreEliminar(new HrDetalleevaluacionPk
            {
                Companyowner = pCompanyowner,
                Secuenciaeval = pSecuenciaeval,
                Empleado = pEmpleado,
                Empleadoevaluador = pEmpleadoevaluador,
                Tipo = pTipo,
                Secuencia = pSecuencia,
            });
        }

        /// <summary>
        /// A key with no matching row is ignored rather than raising an error; the row is loaded
        /// first because eliminar takes the entity.
        /// </summary>
        public void coreEliminar(HrDetalleevaluacionPk id)
        {
            HrDetalleevaluacion bean = obtenerPorId(id);
            if (bean != null)
            {
                eliminar(bean);
            }
        }
    }

}
