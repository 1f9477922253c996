/*
 * Service layer for employee vacation periods, keyed by employee, partner company and period
 * number. Standard reads and paging pass through to PrVacacionperiodoDaoImpl. Each write runs
 * PrVacacionperiodoServicioValidar's prepare step, then its check, and writes only when no
 * messages come back. Key overloads build a PrVacacionperiodoPk, load the record and reuse the
 * bean overloads. Three extra queries are also handed straight to the DAO: by employee filter, by
 * current user, and by person id with company.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using net.ralbezo.spring.core.dominio.dto;
using net.ralbezo.spring.framework.core;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.core.dominio.filtro;
using net.ralbezo.spring.framework.web.servicio.impl;
using net.ralbezo.spring.planilla.dao.impl;
using net.ralbezo.spring.planilla.dominio;
using net.ralbezo.spring.planilla.dto;
using net.ralbezo.spring.planilla.servicio.validar;
using System;
using System.Collections.Generic;

namespace net.ralbezo.spring.planilla.servicio.impl
{
    public class PrVacacionperiodoServicioImpl : GenericoServicioImpl
    {
        private PrVacacionperiodoDaoImpl prVacacionperiodoDao;
        private PrVacacionperiodoServicioValidar validar;

        public PrVacacionperiodoServicioImpl(IServiceProvider _servicioProveedor, IHttpContextAccessor _httpContextAccessor) : base(_servicioProveedor, _httpContextAccessor)
        {
            // The logger category is the runtime type's namespace plus its name. The DAO and
            // validator are resolved once here and shared by every call; if either is
            // unregistered, its field stays null until first use.
            logger = _servicioProveedor.GetService<ILoggerFactory>().CreateLogger(base.GetType().Namespace + "." + base.GetType().Name);
            prVacacionperiodoDao = servicioProveedor.GetService<PrVacacionperiodoDaoImpl> ();
			this.validar = servicioProveedor.GetService<PrVacacionperiodoServicioValidar>();
        }
        public PrVacacionperiodo obtenerPorId(PrVacacionperiodoPk id)
        {
            return prVacacionperiodoDao.obtenerPorId(id);
        }
        public PrVacacionperiodo obtenerPorId(int? empleado, string companiasocio, int? numeroperiodo)
        {
            // Key parts in order: employee, partner company, period number.
            return prVacacionperiodoDao.obtenerPorId(empleado, companiasocio, numeroperiodo);
        }
        public List<PrVacacionperiodo> listarTodos()
        {
            return prVacacionperiodoDao.listarTodos();
        }
        public PrVacacionperiodo coreInsertar(UsuarioActual usuarioActual, PrVacacionperiodo bean)
        {
            bean = this.validar.prepararInsertar(usuarioActual, bean);
            List<MensajeUsuario> listaMensajes = this.validar.coreInsertar(usuarioActual, bean);
            // Any returned message stops the insert with a UException holding all the messages;
            // nothing is written.
            if(listaMensajes.Count > 0)
            {
                throw new UException(listaMensajes);
            }
            // Returns the registrar result, while update and annul return the prepared bean
            // instead.
            return prVacacionperiodoDao.registrar(bean); 
        }
        public PrVacacionperiodo coreActualizar(UsuarioActual usuarioActual, PrVacacionperiodo bean)
        {
            bean = this.validar.prepararActualizar(usuarioActual, bean);
            List<MensajeUsuario> listaMensajes = this.validar.coreActualizar(usuarioActual, bean);
            if(listaMensajes.Count > 0)
            {
                throw new UException(listaMensajes);
            }
            prVacacionperiodoDao.actualizar(bean);
            return bean; 
        } 

        public PrVacacionperiodo coreAnular(UsuarioActual usuarioActual, PrVacacionperiodo bean)
        {
            bean = this.validar.prepararAnular(usuarioActual, bean);
            List<MensajeUsuario> listaMensajes = this.validar.coreAnular(usuarioActual, bean);
            if(listaMensajes.Count > 0)
            {
                throw new UException(listaMensajes);
            }
            // Annulment is saved as an update; eliminar is called only from coreEliminar.
            prVacacionperiodoDao.actualizar(bean);
            return bean;
        }
        public PrVacacionperiodo coreAnular(UsuarioActual usuarioActual, PrVacacionperiodoPk pk)
        {
            // Loads by key and reuses the bean overload, so the prepare and check steps run on the
            // stored record.
            PrVacacionperiodo bean = prVacacionperiodoDao.obtenerPorId(pk);
            return coreAnular(usuarioActual, bean);
        }
        public PrVacacionperiodo coreAnular(UsuarioActual usuarioActual, int? empleado, string companiasocio, int? numeroperiodo)
        {
            // Builds the three-part key so that annulling by values follows the load-then-annul
            // path.
            return coreAnular(usuarioActual, new PrVacacionperiodoPk(empleado, companiasocio, numeroperiodo));
        }
        public void coreEliminar(UsuarioActual usuarioActual, PrVacacionperiodo bean)
        {
            bean = this.validar.prepararEliminar(usuarioActual, bean);
            List<MensajeUsuario> listaMensajes = this.validar.coreEliminar(usuarioActual, bean);
            if(listaMensajes.Count > 0)
            {
                throw new UException(listaMensajes);
            }
            prVacacionperiodoDao.eliminar(bean);
        }
        public void coreEliminar(UsuarioActual usuarioActual, PrVacacionperiodoPk pk)
        {
            // Reloads the record by key before deleting, so the validator sees stored values
            // rather than caller-supplied ones.
            PrVacacionperiodo bean = prVacacionperiodoDao.obtenerPorId(pk);
            coreEliminar(usuarioActual, bean);
        }
        public void coreEliminar(UsuarioActual usuarioActual, int? empleado, string companiasocio, int? numeroperiodo)
        {
            coreEliminar(usuarioActual, new PrVacacionperiodoPk(empleado, companiasocio, numeroperiodo));
        }
        public ParametroPaginacionGenerico listarPaginado(UsuarioActual usuarioActual, ParametroPaginacionGenerico paginacion, FiltroTabla filtro)
        {
            return prVacacionperiodoDao.listarPaginado(usuarioActual, paginacion, filtro);
        }

        /// <summary>
        /// Unlike listarPaginado, no current user is passed, so only FiltroVacacionPeriodo and the
        /// paging object shape this query.
        /// </summary>
        public ParametroPaginacionGenerico listarPorEmpleado(ParametroPaginacionGenerico paginacion, FiltroVacacionPeriodo filtro)
        {
            return prVacacionperiodoDao.listarPorEmpleado(paginacion, filtro);
        }

        public List<PrVacacionperiodo> wfInitListarPorEmpleado(UsuarioActual usuarioActual)
        {
            // Only the current user is passed, so which employee's periods come back is decided
            // entirely in the DAO.
            return prVacacionperiodoDao.wfInitListarPorEmpleado(usuarioActual);
        }

        public DtoEmpleadoBasico obtenerInformacionPorIdPersona(int? idPersona, string compania)
        {
            // Takes a person id and a company code rather than an employee key, and returns the
            // DAO's DtoEmpleadoBasico unchanged.
            return prVacacionperiodoDao.obtenerInformacionPorIdPersona(idPersona, compania);
        }
    }
}
