/*
 * Reads, inserts, updates and deletes HrEmpleadoacciones rows through the inherited
 * GenericoDaoImpl operations. A row is keyed by five values: company owner, evaluation sequence,
 * employee, evaluator and a trailing Secuencia. Lookups and deletes accept either the five loose
 * values or the key object. Inserts replace any incoming Secuencia with the next free number in
 * the group that shares the first four key values.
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
    public class HrEmpleadoaccionesDaoImpl : GenericoDaoImpl<HrEmpleadoacciones>
    {
        private IServiceProvider servicioProveedor;
        public HrEmpleadoaccionesDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor) : base(context, "hrempleadoacciones")
        {
            servicioProveedor = _servicioProveedor;
        }
        public HrEmpleadoacciones obtenerPorId(string pCompanyowner, int? pSecuenciaeval, int? pEmpleado, int? pEmpleadoevaluador, int? pSecuencia)
        {
            // Packs the five values, in key order, into a key object and hands off to the overload
            // below.
            return obtenerPorId(new HrEmpleadoaccionesPk(pCompanyowner, pSecuenciaeval, pEmpleado, pEmpleadoevaluador, pSecuencia));
        }
        public HrEmpleadoacciones obtenerPorId(HrEmpleadoaccionesPk id)
        {
            return obtenerPorId(id.obtenerArreglo());
        }
        /// <summary>
        /// Returns one more than the highest Secuencia among rows that match the bean's first four
        /// key values; for stored values 1, 2 and 5 the result is 6.
        /// </summary>
        private int obtenerSecuencia(HrEmpleadoacciones bean)
        {
            IQueryable<HrEmpleadoacciones> criteria = getCriteria();
            criteria = criteria.Where(p => p.Companyowner == bean.Companyowner);
            criteria = criteria.Where(p => p.Secuenciaeval == bean.Secuenciaeval);
            criteria = criteria.Where(p => p.Empleado == bean.Empleado);
            criteria = criteria.Where(p => p.Empleadoevaluador == bean.Empleadoevaluador);
            // DefaultIfEmpty(0) makes an empty group give 0 instead of failing, so the first row
            // of a group gets 1.
            int? maximo = criteria.Select(p => p.Secuencia).DefaultIfEmpty(0).Max();
            if (maximo != null)
            {
                return maximo.Value + 1;
            }
            return 1;
        }
        public HrEmpleadoacciones coreInsertar(UsuarioActual usuarioActual, HrEmpleadoacciones bean)
        {
            // The number is computed and written onto the bean before registrar stores it, so any
            // value the caller set is replaced.
            bean.Secuencia = obtenerSecuencia(bean);
            registrar(bean);
            return bean;
        }
        public HrEmpleadoacciones coreActualizar(UsuarioActual usuarioActual, HrEmpleadoacciones bean)
        {
            actualizar(bean);
            return bean;
        }
        public void coreEliminar(string pCompanyowner, int? pSecuenciaeval, int? pEmpleado, int? pEmpleadoevaluador, int? pSecuencia)
        {
            coreEliminar(new HrEmpleadoaccionesPk(pCompanyowner, pSecuenciaeval, pEmpleado, pEmpleadoevaluador, pSecuencia));
        }
        public void coreEliminar(HrEmpleadoaccionesPk id)
        {
            // Loads the row first; when no row has this key, eliminar is not called and the method
            // returns quietly.
            HrEmpleadoacciones bean = obtenerPorId(id);
            if (bean != null)
            {
                eliminar(bean);
            }
        }
    }
}
