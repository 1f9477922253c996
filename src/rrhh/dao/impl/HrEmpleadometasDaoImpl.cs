/*
 * Reads, inserts, updates and deletes HrEmpleadometas rows using the inherited GenericoDaoImpl
 * methods. The key has five parts: company owner, evaluation sequence, employee, evaluator and a
 * per-group Secuencia. Lookups and deletes come in two forms, loose values or a key object, and
 * both reach the base lookup through obtenerArreglo. Insert numbers each new row by querying the
 * current highest Secuencia in its group.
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
    public class HrEmpleadometasDaoImpl : GenericoDaoImpl<HrEmpleadometas>
    {
        private IServiceProvider servicioProveedor;
        public HrEmpleadometasDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor) : base(context, "hrempleadometas")
        {
            servicioProveedor = _servicioProveedor;
        }
        public HrEmpleadometas obtenerPorId(string pCompanyowner, int? pSecuenciaeval, int? pEmpleado, int? pEmpleadoevaluador, int? pSecuencia)
        {
            // Wraps the five values in a key object, in the order the key's constructor takes
            // them.
            return obtenerPorId(new HrEmpleadometasPk(pCompanyowner, pSecuenciaeval, pEmpleado, pEmpleadoevaluador, pSecuencia));
        }
        public HrEmpleadometas obtenerPorId(HrEmpleadometasPk id)
        {
            // The array from obtenerArreglo is what the inherited obtenerPorId consumes.
            return obtenerPorId(id.obtenerArreglo());
        }
        /// <summary>
        /// Next number inside the group given by the bean's first four key values: the highest
        /// stored Secuencia plus 1, e.g. max 3 gives 4.
        /// </summary>
        private int obtenerSecuencia(HrEmpleadometas bean)
        {
            IQueryable<HrEmpleadometas> criteria = getCriteria();
            criteria = criteria.Where(p => p.Companyowner == bean.Companyowner);
            criteria = criteria.Where(p => p.Secuenciaeval == bean.Secuenciaeval);
            criteria = criteria.Where(p => p.Empleado == bean.Empleado);
            criteria = criteria.Where(p => p.Empleadoevaluador == bean.Empleadoevaluador);
            // Empty group: DefaultIfEmpty supplies 0, so the result is 1 rather than a query
            // failure.
            int? maximo = criteria.Select(p => p.Secuencia).DefaultIfEmpty(0).Max();
            if (maximo != null)
            {
                return maximo.Value + 1;
            }
            return 1;
        }
        public HrEmpleadometas coreInsertar(UsuarioActual usuarioActual, HrEmpleadometas bean)
        {
            // Assigned before registrar, replacing whatever Secuencia the bean arrived with.
            bean.Secuencia = obtenerSecuencia(bean);
            registrar(bean);
            return bean;
        }
        public HrEmpleadometas coreActualizar(UsuarioActual usuarioActual, HrEmpleadometas bean)
        {
            // No renumbering on update; the bean is saved with the key it already has.
            actualizar(bean);
            return bean;
        }
        public void coreEliminar(string pCompanyowner, int? pSecuenciaeval, int? pEmpleado, int? pEmpleadoevaluador, int? pSecuencia)
        {
            coreEliminar(new HrEmpleadometasPk(pCompanyowner, pSecuenciaeval, pEmpleado, pEmpleadoevaluador, pSecuencia));
        }
        public void coreEliminar(HrEmpleadometasPk id)
        {
            // Lookup first; if the key matches no row, the delete is skipped without an error.
            HrEmpleadometas bean = obtenerPorId(id);
            if (bean != null)
            {
                eliminar(bean);
            }
        }
    }
}
