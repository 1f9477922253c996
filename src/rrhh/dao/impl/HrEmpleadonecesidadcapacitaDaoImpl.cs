/*
 * Reads, inserts, updates and deletes HrEmpleadonecesidadcapacita rows, delegating storage to
 * GenericoDaoImpl. Rows are identified by five key parts: company owner, evaluation sequence,
 * employee, evaluator and Secuencia. Both the loose-value and key-object forms of lookup and
 * delete converge on the inherited array-based obtenerPorId. Inserting ignores the bean's own
 * Secuencia and assigns the next number after the current maximum among rows with the same first
 * four key parts.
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
    public class HrEmpleadonecesidadcapacitaDaoImpl : GenericoDaoImpl<HrEmpleadonecesidadcapacita>
    {
        private IServiceProvider servicioProveedor;
        public HrEmpleadonecesidadcapacitaDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor) : base(context, "hrempleadonecesidadcapacita")
        {
            servicioProveedor = _servicioProveedor;
        }
        public HrEmpleadonecesidadcapacita obtenerPorId(string pCompanyowner, int? pSecuenciaeval, int? pEmpleado, int? pEmpleadoevaluador, int? pSecuencia)
        {
            // Key parts go into the key object in declared order, then on to the key-object
            // overload.
            return obtenerPorId(new HrEmpleadonecesidadcapacitaPk(pCompanyowner, pSecuenciaeval, pEmpleado, pEmpleadoevaluador, pSecuencia));
        }
        public HrEmpleadonecesidadcapacita obtenerPorId(HrEmpleadonecesidadcapacitaPk id)
        {
            // obtenerArreglo turns the key into the array the base lookup takes.
            return obtenerPorId(id.obtenerArreglo());
        }
        /// <summary>
        /// Scopes the search to rows sharing the bean's company owner, evaluation sequence,
        /// employee and evaluator, then returns their highest Secuencia plus 1; values 1 and 2
        /// yield 3.
        /// </summary>
        private int obtenerSecuencia(HrEmpleadonecesidadcapacita bean)
        {
            IQueryable<HrEmpleadonecesidadcapacita> criteria = getCriteria();
            criteria = criteria.Where(p => p.Companyowner == bean.Companyowner);
            criteria = criteria.Where(p => p.Secuenciaeval == bean.Secuenciaeval);
            criteria = criteria.Where(p => p.Empleado == bean.Empleado);
            criteria = criteria.Where(p => p.Empleadoevaluador == bean.Empleadoevaluador);
            // DefaultIfEmpty(0) means a group with no rows reports 0, so its first row is numbered
            // 1.
            int? maximo = criteria.Select(p => p.Secuencia).DefaultIfEmpty(0).Max();
            if (maximo != null)
            {
                return maximo.Value + 1;
            }
            return 1;
        }
        public HrEmpleadonecesidadcapacita coreInsertar(UsuarioActual usuarioActual, HrEmpleadonecesidadcapacita bean)
        {
            // Must precede registrar so the new row is stored with its computed Secuencia; a
            // caller-set value is discarded.
            bean.Secuencia = obtenerSecuencia(bean);
            registrar(bean);
            return bean;
        }
        public HrEmpleadonecesidadcapacita coreActualizar(UsuarioActual usuarioActual, HrEmpleadonecesidadcapacita bean)
        {
            // Saved as given; the existing Secuencia stays.
            actualizar(bean);
            return bean;
        }
        public void coreEliminar(string pCompanyowner, int? pSecuenciaeval, int? pEmpleado, int? pEmpleadoevaluador, int? pSecuencia)
        {
            coreEliminar(new HrEmpleadonecesidadcapacitaPk(pCompanyowner, pSecuenciaeval, pEmpleado, pEmpleadoevaluador, pSecuencia));
        }
        public void coreEliminar(HrEmpleadonecesidadcapacitaPk id)
        {
            // When no row matches, obtenerPorId gives null and eliminar is not called, so deleting
            // a missing key does nothing.
            HrEmpleadonecesidadcapacita bean = obtenerPorId(id);
            if (bean != null)
            {
                eliminar(bean);
            }
        }
    }
}
