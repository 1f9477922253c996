/*
 * Reads, inserts, updates and deletes HrEmpleadodesempeno rows on top of GenericoDaoImpl. Each
 * row's key has five parts: company owner, evaluation sequence, employee, evaluator and Secuencia.
 * The public lookup and delete overloads turn loose key values into the key object and then into
 * the array that the inherited lookup takes. New rows get their Secuencia from a max-plus-one
 * query scoped to the other four key parts.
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
    public class HrEmpleadodesempenoDaoImpl : GenericoDaoImpl<HrEmpleadodesempeno>
    {
        private IServiceProvider servicioProveedor;
        public HrEmpleadodesempenoDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor) : base(context, "hrempleadodesempeno")
        {
            servicioProveedor = _servicioProveedor;
        }
        public HrEmpleadodesempeno obtenerPorId(string pCompanyowner, int? pSecuenciaeval, int? pEmpleado, int? pEmpleadoevaluador, int? pSecuencia)
        {
            // Same key order as the constructor of the key object; the result is whatever the Pk
            // overload returns.
            return obtenerPorId(new HrEmpleadodesempenoPk(pCompanyowner, pSecuenciaeval, pEmpleado, pEmpleadoevaluador, pSecuencia));
        }
        public HrEmpleadodesempeno obtenerPorId(HrEmpleadodesempenoPk id)
        {
            // obtenerArreglo flattens the key into the array form that the inherited obtenerPorId
            // expects.
            return obtenerPorId(id.obtenerArreglo());
        }
        /// <summary>
        /// Counts within one employee-evaluator pair of one evaluation: if that pair already holds
        /// Secuencia 1 to 3, the next is 4; rows of other pairs never affect the result.
        /// </summary>
        private int obtenerSecuencia(HrEmpleadodesempeno bean)
        {
            IQueryable<HrEmpleadodesempeno> criteria = getCriteria();
            criteria = criteria.Where(p => p.Companyowner == bean.Companyowner);
            criteria = criteria.Where(p => p.Secuenciaeval == bean.Secuenciaeval);
            criteria = criteria.Where(p => p.Empleado == bean.Empleado);
            criteria = criteria.Where(p => p.Empleadoevaluador == bean.Empleadoevaluador);
            // With no matching rows, the default 0 becomes the maximum, and the method returns 0 +
            // 1 = 1.
            int? maximo = criteria.Select(p => p.Secuencia).DefaultIfEmpty(0).Max();
            if (maximo != null)
            {
                return maximo.Value + 1;
            }
            return 1;
        }
        public HrEmpleadodesempeno coreInsertar(UsuarioActual usuarioActual, HrEmpleadodesempeno bean)
        {
            // Runs before registrar so the stored key is complete.
            bean.Secuencia = obtenerSecuencia(bean);
            registrar(bean);
            return bean;
        }
        public HrEmpleadodesempeno coreActualizar(UsuarioActual usuarioActual, HrEmpleadodesempeno bean)
        {
            // The key, including Secuencia, is kept as given; no new number is assigned on update.
            actualizar(bean);
            return bean;
        }
        public void coreEliminar(string pCompanyowner, int? pSecuenciaeval, int? pEmpleado, int? pEmpleadoevaluador, int? pSecuencia)
        {
            coreEliminar(new HrEmpleadodesempenoPk(pCompanyowner, pSecuenciaeval, pEmpleado, pEmpleadoevaluador, pSecuencia));
        }
        public void coreEliminar(HrEmpleadodesempenoPk id)
        {
            // A missing row is not an error here: the lookup returns null and nothing is deleted.
            HrEmpleadodesempeno bean = obtenerPorId(id);
            if (bean != null)
            {
                eliminar(bean);
            }
        }
    }
}
