/*
 * Thin service for payroll loan current-account entries that hands every query to
 * PrCuentacorrienteDaoImpl. The constructor creates a logger and resolves the DAO.
 */
using System;
using System.Collections.Generic;
using net.ralbezo.spring.planilla.dominio;
using net.ralbezo.spring.framework.web.servicio.impl;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.planilla.dao.impl;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using net.ralbezo.spring.framework.core.dominio.dto;


namespace net.ralbezo.spring.planilla.servicio.impl {
    public class PrCuentacorrienteServicioImpl : GenericoServicioImpl {
        PrCuentacorrienteDaoImpl prCuentacorrienteDao;
        public PrCuentacorrienteServicioImpl(IServiceProvider _servicioProveedor, IHttpContextAccessor _httpContextAccessor) : base(_servicioProveedor, _httpContextAccessor) {
            // The logger category is the full type name, namespace plus class name.
            logger = _servicioProveedor.GetService<ILoggerFactory>().CreateLogger(GetType().Namespace + "." + GetType().Name);
            prCuentacorrienteDao = servicioProveedor.GetService<PrCuentacorrienteDaoImpl>();
        }

        /// <summary>
        /// Entries are selected by company, employee, loan type and loan number together.
        /// </summary>
        public List<PrCuentacorriente> listarPorPrestamo(String companiaSocio, int idEmpleado, String idTipoPrestamo, int nroPrestamo) {
            return prCuentacorrienteDao.listarPorPrestamo(companiaSocio, idEmpleado, idTipoPrestamo, nroPrestamo);
        }

        /// <summary>
        /// Paging and filtering are left to the DAO, which returns the filled paging object.
        /// </summary>
        public ParametroPaginacionGenerico listarCuentaCorriente(ParametroPaginacionGenerico paginacion, FiltroPaginacionCuentaCorriente filtro) {
            return prCuentacorrienteDao.listarCuentaCorriente(paginacion, filtro);
        }
    }
}
