/*
 * Service layer for vacation payment records, keyed by employee, partner company, period number,
 * sequence and period. Reads and paging go straight to PrVacacionpagoDaoImpl. Insert, update,
 * annul and delete each let PrVacacionpagoServicioValidar prepare the bean, then check it, and
 * reach the DAO only when the check returns no messages. Key-based overloads build a
 * PrVacacionpagoPk, load the record and reuse the bean overloads, so every write path passes
 * through the same prepare and check steps.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using net.ralbezo.spring.framework.core;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.core.dominio.filtro;
using net.ralbezo.spring.framework.web.servicio.impl;
using net.ralbezo.spring.planilla.dao.impl;
using net.ralbezo.spring.planilla.dominio;
using net.ralbezo.spring.planilla.servicio.validar;
using System;
using System.Collections.Generic;

namespace net.ralbezo.spring.planilla.servicio.impl
{
    public class PrVacacionpagoServicioImpl : GenericoServicioImpl
    {
        private PrVacacionpagoDaoImpl prVacacionpagoDao;
        private PrVacacionpagoServicioValidar validar;

        public PrVacacionpagoServicioImpl(IServiceProvider _servicioProveedor, IHttpContextAccessor _httpContextAccessor) : base(_servicioProveedor, _httpContextAccessor)
        {
            // The logger category is the runtime type's namespace plus its name. The DAO and
            // validator are resolved once and shared by every call; an unregistered type leaves
            // its field null until the first use fails.
            logger = _servicioProveedor.GetService<ILoggerFactory>().CreateLogger(base.GetType().Namespace + "." + base.GetType().Name);
            prVacacionpagoDao = servicioProveedor.GetService<PrVacacionpagoDaoImpl> ();
			this.validar = servicioProveedor.GetService<PrVacacionpagoServicioValidar>();
        }
        public PrVacacionpago obtenerPorId(PrVacacionpagoPk id)
        {
            return prVacacionpagoDao.obtenerPorId(id);
        }
        public PrVacacionpago obtenerPorId(int? empleado, string companiasocio, int? numeroperiodo, int? secuencia, string periodo)
        {
            // The five parts are passed in the same order the key constructor takes them:
            // employee, partner company, period number, sequence, period.
            return prVacacionpagoDao.obtenerPorId(empleado, companiasocio, numeroperiodo, secuencia, periodo);
        }
        public List<PrVacacionpago> listarTodos()
        {
            return prVacacionpagoDao.listarTodos();
        }
        public PrVacacionpago coreInsertar(UsuarioActual usuarioActual, PrVacacionpago bean)
        {
            bean = this.validar.prepararInsertar(usuarioActual, bean);
            List<MensajeUsuario> listaMensajes = this.validar.coreInsertar(usuarioActual, bean);
            // One message is enough to reject. The UException carries the whole list, and the DAO
            // is not called.
            if(listaMensajes.Count > 0)
            {
                throw new UException(listaMensajes);
            }
            // Insert returns what registrar gives back, while update and annul return the prepared
            // bean.
            return prVacacionpagoDao.registrar(bean); 
        }
        public PrVacacionpago coreActualizar(UsuarioActual usuarioActual, PrVacacionpago bean)
        {
            bean = this.validar.prepararActualizar(usuarioActual, bean);
            List<MensajeUsuario> listaMensajes = this.validar.coreActualizar(usuarioActual, bean);
            if(listaMensajes.Count > 0)
            {
                throw new UException(listaMensajes);
            }
            prVacacionpagoDao.actualizar(bean);
            return bean; 
        } 

        public PrVacacionpago coreAnular(UsuarioActual usuarioActual, PrVacacionpago bean)
        {
            bean = this.validar.prepararAnular(usuarioActual, bean);
            List<MensajeUsuario> listaMensajes = this.validar.coreAnular(usuarioActual, bean);
            if(listaMensajes.Count > 0)
            {
                throw new UException(listaMensajes);
            }
            // Annulment is saved with actualizar, not eliminar; only coreEliminar removes through
            // the DAO.
            prVacacionpagoDao.actualizar(bean);
            return bean;
        }
        public PrVacacionpago coreAnular(UsuarioActual usuarioActual, PrVacacionpagoPk pk)
        {
            // Loads the stored record and sends it through the bean overload's prepare, check and
            // update. For a key that matches nothing, the outcome is left to the validator.
            PrVacacionpago bean = prVacacionpagoDao.obtenerPorId(pk);
            return coreAnular(usuarioActual, bean);
        }
        public PrVacacionpago coreAnular(UsuarioActual usuarioActual, int? empleado, string companiasocio, int? numeroperiodo, int? secuencia, string periodo)
        {
            // Builds the composite key from the five parts so this overload shares the
            // load-then-annul path.
            return coreAnular(usuarioActual, new PrVacacionpagoPk(empleado, companiasocio, numeroperiodo, secuencia, periodo));
        }
        public void coreEliminar(UsuarioActual usuarioActual, PrVacacionpago bean)
        {
            bean = this.validar.prepararEliminar(usuarioActual, bean);
            List<MensajeUsuario> listaMensajes = this.validar.coreEliminar(usuarioActual, bean);
            if(listaMensajes.Count > 0)
            {
                throw new UException(listaMensajes);
            }
            prVacacionpagoDao.eliminar(bean);
        }
        public void coreEliminar(UsuarioActual usuarioActual, PrVacacionpagoPk pk)
        {
            // Deleting by key reloads the record first, so the validator checks the stored values
            // rather than values supplied by the caller.
            PrVacacionpago bean = prVacacionpagoDao.obtenerPorId(pk);
            coreEliminar(usuarioActual, bean);
        }
        public void coreEliminar(UsuarioActual usuarioActual, int? empleado, string companiasocio, int? numeroperiodo, int? secuencia, string periodo)
        {
            coreEliminar(usuarioActual, new PrVacacionpagoPk(empleado, companiasocio, numeroperiodo, secuencia, periodo));
        }
        public ParametroPaginacionGenerico listarPaginado(UsuarioActual usuarioActual, ParametroPaginacionGenerico paginacion, FiltroTabla filtro)
        {
            return prVacacionpagoDao.listarPaginado(usuarioActual, paginacion, filtro);
        }
    }
}
