/*
 * Service for PrVacacionutilizacion records. It resolves its DAO and validator from the service
 * provider and otherwise forwards calls to the DAO. Each write follows the same path: the
 * validator prepares the bean, then validates it, and only an empty message list lets the DAO call
 * run; otherwise it throws a UException carrying the messages. The anular and eliminar overloads
 * that take a key or loose key fields first load or build the key, then fall through to the bean
 * overload, so every path shares the same validation. Reads and list queries are direct
 * pass-throughs.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Http;
using net.ralbezo.spring.framework.web.servicio.impl;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.core.dominio.filtro;
using net.ralbezo.spring.framework.core;
using net.ralbezo.spring.planilla.dao.impl;
using net.ralbezo.spring.planilla.dto;
using net.ralbezo.spring.planilla.dominio;
using net.ralbezo.spring.planilla.servicio.validar;
using System.Collections.Generic;
namespace net.ralbezo.spring.planilla.servicio.impl
{
    public class PrVacacionutilizacionServicioImpl : GenericoServicioImpl
    {
        private PrVacacionutilizacionDaoImpl prVacacionutilizacionDao;

        private PrVacacionutilizacionServicioValidar validar;
        public PrVacacionutilizacionServicioImpl(IServiceProvider _servicioProveedor, IHttpContextAccessor _httpContextAccessor) : base(_servicioProveedor, _httpContextAccessor)
        {
            // The logger category is the namespace plus the type name, for example
            // net.ralbezo.spring.planilla.servicio.impl.PrVacacionutilizacionServicioImpl. Because
            // GetType is used, a subclass logs under its own name.
            this.logger = this.servicioProveedor.GetService<ILoggerFactory>().CreateLogger(this.GetType().Namespace + "." + this.GetType().Name);
            // GetService returns null when a type is not registered, so both the DAO and the
            // validator must be registered before this service is built.
            this.prVacacionutilizacionDao = this.servicioProveedor.GetService<PrVacacionutilizacionDaoImpl>();
            this.validar = this.servicioProveedor.GetService<PrVacacionutilizacionServicioValidar>();
        }

        public PrVacacionutilizacion obtenerPorId(PrVacacionutilizacionPk id)
        {
            return this.prVacacionutilizacionDao.obtenerPorId(id);
        }

        public PrVacacionutilizacion obtenerPorId(int? empleado, String companiasocio, int? numeroperiodo, int? secuencia)
        {
            return this.prVacacionutilizacionDao.obtenerPorId(empleado, companiasocio, numeroperiodo, secuencia);
        }

        public List<PrVacacionutilizacion> listarTodos()
        {
            return this.prVacacionutilizacionDao.listarTodos();
        }

        /// <summary>
        /// The prepared bean replaces the argument, so validation and saving both see what
        /// prepararInsertar returned. The result is the return value of the DAO's registrar.
        /// </summary>
        public PrVacacionutilizacion coreInsertar(UsuarioActual usuarioActual, PrVacacionutilizacion bean)
        {
            bean = this.validar.prepararInsertar(usuarioActual, bean);
            List<MensajeUsuario> mensajeValidacion = this.validar.coreInsertar(usuarioActual, bean);
            if (mensajeValidacion.Count != 0)
            {
                throw new UException(mensajeValidacion);
            }
            return this.prVacacionutilizacionDao.registrar(bean);
        }

        /// <summary>
        /// Unlike insertion, the returned value is the prepared bean itself, not a DAO result.
        /// </summary>
        public PrVacacionutilizacion coreActualizar(UsuarioActual usuarioActual, PrVacacionutilizacion bean)
        {
            bean = this.validar.prepararActualizar(usuarioActual, bean);
            List<MensajeUsuario> mensajeValidacion = this.validar.coreActualizar(usuarioActual, bean);
            if (mensajeValidacion.Count != 0)
            {
                throw new UException(mensajeValidacion);
            }
            this.prVacacionutilizacionDao.actualizar(bean);
            return bean;
        }

        /// <summary>
        /// Annulment is stored as an update through actualizar, not as a delete, so the row
        /// remains.
        /// </summary>
        public PrVacacionutilizacion coreAnular(UsuarioActual usuarioActual, PrVacacionutilizacion bean)
        {
            bean = this.validar.prepararAnular(usuarioActual, bean);
            List<MensajeUsuario> mensajeValidacion = this.validar.coreAnular(usuarioActual, bean);
            if (mensajeValidacion.Count != 0)
            {
                throw new UException(mensajeValidacion);
            }
            this.prVacacionutilizacionDao.actualizar(bean);
            return bean;
        }

        /// <summary>
        /// The bean is loaded by key and passed unchanged to the bean overload. What happens when
        /// no row matches depends on the DAO and the validator.
        /// </summary>
        public PrVacacionutilizacion coreAnular(UsuarioActual usuarioActual, PrVacacionutilizacionPk pk)
        {
            PrVacacionutilizacion bean = this.prVacacionutilizacionDao.obtenerPorId(pk);
            return coreAnular(usuarioActual, bean);
        }

        /// <summary>
        /// The fields are packed into a key in the order empleado, companiasocio, numeroperiodo,
        /// secuencia before delegating.
        /// </summary>
        public PrVacacionutilizacion coreAnular(UsuarioActual usuarioActual, int? empleado, String companiasocio, int? numeroperiodo, int? secuencia)
        {
            return coreAnular(usuarioActual, new PrVacacionutilizacionPk(empleado, companiasocio, numeroperiodo, secuencia));
        }

        /// <summary>
        /// Validation runs before eliminar, so a non-empty message list aborts the delete with a
        /// UException.
        /// </summary>
        public void coreEliminar(UsuarioActual usuarioActual, PrVacacionutilizacion bean)
        {
            bean = this.validar.prepararEliminar(usuarioActual, bean);
            List<MensajeUsuario> mensajeValidacion = this.validar.coreEliminar(usuarioActual, bean);
            if (mensajeValidacion.Count != 0)
            {
                throw new UException(mensajeValidacion);
            }
            this.prVacacionutilizacionDao.eliminar(bean);
        }

        /// <summary>
        /// The row is loaded by key first, so prepararEliminar and the validator work on the stored
        /// values.
        /// </summary>
        public void coreEliminar(UsuarioActual usuarioActual, PrVacacionutilizacionPk pk)
        {
            PrVacacionutilizacion bean = this.prVacacionutilizacionDao.obtenerPorId(pk);
            coreEliminar(usuarioActual, bean);
        }

        public void coreEliminar(UsuarioActual usuarioActual, int? empleado, String companiasocio, int? numeroperiodo, int? secuencia)
        {
            coreEliminar(usuarioActual, new PrVacacionutilizacionPk(empleado, companiasocio, numeroperiodo, secuencia));
        }

        /// <summary>
        /// Paging and filtering are decided in the DAO; the user is passed along unchanged.
        /// </summary>
        public ParametroPaginacionGenerico listarPaginado(UsuarioActual usuarioActual, ParametroPaginacionGenerico paginacion, FiltroTabla filtro)
        {
            return prVacacionutilizacionDao.listarPaginado(usuarioActual, paginacion, filtro);
        }
        /// <summary>
        /// Both list methods forward the same filter type to different DAO queries.
        /// </summary>
        public List<PrVacacionutilizacion> listarVacacionPeriodoPorEmpleado(FiltroVacacionUtilizacion filtro)
        {
            return prVacacionutilizacionDao.listarVacacionPeriodoPorEmpleado(filtro);
        }
        public List<PrVacacionutilizacion> listarEmpleadoNumeroPeriodo(FiltroVacacionUtilizacion filtro)
        {
            return prVacacionutilizacionDao.listarEmpleadoNumeroPeriodo(filtro);
        }

        /// <summary>
        /// Returns the DAO's string for the given company unchanged.
        /// </summary>
        public string obtenerCorreoVacacionesObservacion(string compania)
        {
            return prVacacionutilizacionDao.obtenerCorreoVacacionesObservacion(compania);
        }

    }

}
