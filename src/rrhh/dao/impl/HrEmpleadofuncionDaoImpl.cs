/*
 * Reads, inserts, updates and deletes HrEmpleadofuncion rows through the generic DAO base class.
 * The five-part key consists of company owner, evaluation sequence, employee, evaluator and
 * Secuencia. Callers can pass the parts one by one or as a key object; both paths end in the
 * inherited array-based lookup. On insert, Secuencia is always recalculated as the current maximum
 * plus one within the same first four key values.
 */
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.web.dao;
using net.ralbezo.spring.framework.web.dao.impl;
using net.ralbezo.spring.rrhh.dominio;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Linq.Expressions;

namespace net.ralbezo.spring.rrhh.dao.impl
{
    public class HrEmpleadofuncionDaoImpl : GenericoDaoImpl<HrEmpleadofuncion>
    {
        private IServiceProvider servicioProveedor;
        public HrEmpleadofuncionDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor) : base(context, "hrempleadofuncion")
        {
            servicioProveedor = _servicioProveedor;
        }
        public HrEmpleadofuncion obtenerPorId(string pCompanyowner, int? pSecuenciaeval, int? pEmpleado, int? pEmpleadoevaluador, int? pSecuencia)
        {
            // Builds the key object from the loose values in key order and reuses the key-object
            // overload.
            return obtenerPorId(new HrEmpleadofuncionPk(pCompanyowner, pSecuenciaeval, pEmpleado, pEmpleadoevaluador, pSecuencia));
        }
        public HrEmpleadofuncion obtenerPorId(HrEmpleadofuncionPk id)
        {
            // Converts the key to an array for the base class lookup.
            return obtenerPorId(id.obtenerArreglo());
        }
        /// <summary>
        /// Filters on company owner, evaluation sequence, employee and evaluator, takes the largest
        /// Secuencia and adds 1; existing 2 and 7 give 8.
        /// </summary>
        private int obtenerSecuencia(HrEmpleadofuncion bean)
        {
            IQueryable<HrEmpleadofuncion> criteria = getCriteria();
            criteria = criteria.Where(p => p.Companyowner == bean.Companyowner);
            criteria = criteria.Where(p => p.Secuenciaeval == bean.Secuenciaeval);
            criteria = criteria.Where(p => p.Empleado == bean.Empleado);
            criteria = criteria.Where(p => p.Empleadoevaluador == bean.Empleadoevaluador);
            // DefaultIfEmpty(0) keeps Max from failing on an empty group and leads to a first
            // value of 1.
            int? maximo = criteria.Select(p => p.Secuencia).DefaultIfEmpty(0).Max();
            if (maximo != null)
            {
                return maximo.Value + 1;
            }
            return 1;
        }
        public HrEmpleadofuncion coreInsertar(UsuarioActual usuarioActual, HrEmpleadofuncion bean)
        {
            // Overwrites the caller's Secuencia, then stores the bean through the inherited
            // registrar.
            bean.Secuencia = obtenerSecuencia(bean);
            registrar(bean);
            return bean;
        }
        public HrEmpleadofuncion coreActualizar(UsuarioActual usuarioActual, HrEmpleadofuncion bean)
        {
            // Update passes the bean straight to actualizar; Secuencia is not recomputed.
            actualizar(bean);
            return bean;
        }
        public void coreEliminar(string pCompanyowner, int? pSecuenciaeval, int? pEmpleado, int? pEmpleadoevaluador, int? pSecuencia)
        {
            coreEliminar(new HrEmpleadofuncionPk(pCompanyowner, pSecuenciaeval, pEmpleado, pEmpleadoevaluador, pSecuencia));
        }
        public void coreEliminar(HrEmpleadofuncionPk id)
        {
            // Fetches by key and deletes only when a row exists; an unknown key leaves the table
            // unchanged.
            HrEmpleadofuncion bean = obtenerPorId(id);
            if (bean != null)
            {
                eliminar(bean);
            }
        }
    }
}
