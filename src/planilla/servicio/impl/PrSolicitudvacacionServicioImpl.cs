/*
 * Service layer for vacation request records. Reads and paged listing go straight to
 * PrSolicitudvacacionDaoImpl. Insert, update, annul and delete first let
 * PrSolicitudvacacionServicioValidar prepare the bean, then check it, and write only when the
 * check returns no messages. ejecutarAccion is a separate workflow path: it finds the request by
 * its process number and applies an approve, follow-up or reject action between the DAO's
 * transaction start, finish and cancel calls. obtenerMetadata uses the same process-number lookup
 * to build named string parameters, including a link back to the request's maintenance screen.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using net.ralbezo.spring.framework.constante;
using net.ralbezo.spring.framework.core;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.core.dominio.filtro;
using net.ralbezo.spring.framework.web.servicio.impl;
using net.ralbezo.spring.planilla.constante;
using net.ralbezo.spring.planilla.dao.impl;
using net.ralbezo.spring.planilla.dominio;
using net.ralbezo.spring.planilla.dto;
using net.ralbezo.spring.planilla.servicio.validar;
using System;
using System.Collections.Generic;

namespace net.ralbezo.spring.planilla.servicio.impl
{
    public class PrSolicitudvacacionServicioImpl : GenericoServicioImpl
    {
        /// <summary>
        /// Resolved once in the constructor. Every read, write and transaction call in this class
        /// uses this one instance, so ejecutarAccion's transaction calls and the updates in
        /// aprobar, seguimiento and rechazar are made on the same object.
        /// </summary>
        private PrSolicitudvacacionDaoImpl prSolicitudvacacionDao;
        /// <summary>
        /// Provides the prepare step, whose returned bean replaces the caller's, and the check that
        /// returns user messages for each core operation.
        /// </summary>
        private PrSolicitudvacacionServicioValidar validar;

        public PrSolicitudvacacionServicioImpl(IServiceProvider _servicioProveedor, IHttpContextAccessor _httpContextAccessor) : base(_servicioProveedor, _httpContextAccessor)
        {
            // The logger category is the runtime type's namespace and name joined by a dot.
            // GetService returns null for an unregistered type, so a missing registration shows up
            // only as a null reference at the first call that uses that field.
            logger = _servicioProveedor.GetService<ILoggerFactory>().CreateLogger(base.GetType().Namespace + "." + base.GetType().Name);
            prSolicitudvacacionDao = servicioProveedor.GetService<PrSolicitudvacacionDaoImpl> ();
			this.validar = servicioProveedor.GetService<PrSolicitudvacacionServicioValidar>();
        }
        public PrSolicitudvacacion obtenerPorId(PrSolicitudvacacionPk id)
        {
            return prSolicitudvacacionDao.obtenerPorId(id);
        }
        public PrSolicitudvacacion obtenerPorId(int? numerosolicitud)
        {
            return prSolicitudvacacionDao.obtenerPorId(numerosolicitud);
        }
        public List<PrSolicitudvacacion> listarTodos()
        {
            return prSolicitudvacacionDao.listarTodos();
        }
        public PrSolicitudvacacion coreInsertar(UsuarioActual usuarioActual, PrSolicitudvacacion bean)
        {
            // The bean returned by the validator, not the argument, is what gets checked and
            // saved.
            bean = this.validar.prepararInsertar(usuarioActual, bean);
            List<MensajeUsuario> listaMensajes = this.validar.coreInsertar(usuarioActual, bean);
            // A single message is enough to abort. The UException carries the whole list, and the
            // DAO is not called.
            if(listaMensajes.Count > 0)
            {
                throw new UException(listaMensajes);
            }
            // Insert returns whatever registrar gives back, while update and annul return the
            // prepared bean.
            return prSolicitudvacacionDao.registrar(bean); 
        }
        public PrSolicitudvacacion coreActualizar(UsuarioActual usuarioActual, PrSolicitudvacacion bean)
        {
            bean = this.validar.prepararActualizar(usuarioActual, bean);
            List<MensajeUsuario> listaMensajes = this.validar.coreActualizar(usuarioActual, bean);
            if(listaMensajes.Count > 0)
            {
                throw new UException(listaMensajes);
            }
            prSolicitudvacacionDao.actualizar(bean);
            return bean; 
        } 

        public PrSolicitudvacacion coreAnular(UsuarioActual usuarioActual, PrSolicitudvacacion bean)
        {
            bean = this.validar.prepararAnular(usuarioActual, bean);
            List<MensajeUsuario> listaMensajes = this.validar.coreAnular(usuarioActual, bean);
            if(listaMensajes.Count > 0)
            {
                throw new UException(listaMensajes);
            }
            // Annulment is saved with actualizar, not eliminar; only coreEliminar calls the DAO's
            // eliminar.
            prSolicitudvacacionDao.actualizar(bean);
            return bean;
        }
        public PrSolicitudvacacion coreAnular(UsuarioActual usuarioActual, PrSolicitudvacacionPk pk)
        {
            // Loads the stored record by key and sends it through the bean overload's prepare,
            // check and update. If the key matches nothing, whatever obtenerPorId returns goes
            // straight to the validator.
            PrSolicitudvacacion bean = prSolicitudvacacionDao.obtenerPorId(pk);
            return coreAnular(usuarioActual, bean);
        }
        public PrSolicitudvacacion coreAnular(UsuarioActual usuarioActual, int? numerosolicitud)
        {
            // Wraps the request number in a key so this overload shares the load-then-annul path.
            return coreAnular(usuarioActual, new PrSolicitudvacacionPk(numerosolicitud));
        }
        public void coreEliminar(UsuarioActual usuarioActual, PrSolicitudvacacion bean)
        {
            bean = this.validar.prepararEliminar(usuarioActual, bean);
            List<MensajeUsuario> listaMensajes = this.validar.coreEliminar(usuarioActual, bean);
            if(listaMensajes.Count > 0)
            {
                throw new UException(listaMensajes);
            }
            prSolicitudvacacionDao.eliminar(bean);
        }
        public void coreEliminar(UsuarioActual usuarioActual, PrSolicitudvacacionPk pk)
        {
            PrSolicitudvacacion bean = prSolicitudvacacionDao.obtenerPorId(pk);
            coreEliminar(usuarioActual, bean);
        }
        public void coreEliminar(UsuarioActual usuarioActual, int? numerosolicitud)
        {
            coreEliminar(usuarioActual, new PrSolicitudvacacionPk(numerosolicitud));
        }
        public ParametroPaginacionGenerico listarPaginado(UsuarioActual usuarioActual, ParametroPaginacionGenerico paginacion, FiltroTabla filtro)
        {
            return prSolicitudvacacionDao.listarPaginado(usuarioActual, paginacion, filtro);
        }
        
        public DtoSolicitudVacacionValidacion generarHistorial(PrSolicitudvacacion prSolicitudvacacion, DtoSolicitudVacacionValidacion dto)
        {
            
            return prSolicitudvacacionDao.generarHistorial(prSolicitudvacacion, dto);
        }

        /// <summary>
        /// The action string decides the change: approve sets the approved state, follow-up changes
        /// only the level, and reject sets the rejected state. Each uses NivelAprobar as the new
        /// level. The checks are independent ifs, so an action that matches none of the constants
        /// changes nothing but still reaches transaccionFinalizar.
        /// </summary>
        public DtoSolicitud ejecutarAccion(UsuarioActual usuarioActual, DtoSolicitud solicitud)
        {
            // The object returned by transaccionIniciar is disposed when the block exits, whether
            // by the return or by the rethrown exception.
            using (prSolicitudvacacionDao.transaccionIniciar())
            {
                try
                {
                    // A null accion throws here, which falls into the catch and cancels the
                    // transaction.
                    if (solicitud.accion.Equals(ConstanteAprobacion.SOLICITUD_ACCION_APROBAR))
                    {
                        aprobar(usuarioActual, solicitud, solicitud.ObservacionAccion, solicitud.NivelAprobar);
                    }
                    if (solicitud.accion.Equals(ConstanteAprobacion.SOLICITUD_ACCION_SEGUIMIENTO))
                    {
                        seguimiento(usuarioActual, solicitud, solicitud.ObservacionAccion, solicitud.NivelAprobar);
                    }
                    if (solicitud.accion.Equals(ConstanteAprobacion.SOLICITUD_ACCION_RECHAZAR))
                    {
                        rechazar(usuarioActual, solicitud, solicitud.ObservacionAccion, solicitud.NivelAprobar);
                    }
                    prSolicitudvacacionDao.transaccionFinalizar();
                    return solicitud;
                }
                catch (Exception ex)
                {
                    // Any failure cancels the transaction first. This includes a null ProcesoNro
                    // or a current user that is not a UsuarioSeguridad. The message, source and
                    // stack trace are then logged as three separate error entries, and the
                    // exception is rethrown.
                    prSolicitudvacacionDao.transaccionCancelar();
                    logger.LogError(ex.Message);
                    logger.LogError(ex.Source);
                    logger.LogError(ex.StackTrace);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Returns an empty list for a null request. Otherwise it loads the entity by process
        /// number, so ProcesoNro must have a value.
        /// </summary>
        public List<ParametroPersistenciaGenerico> obtenerMetadata(DtoSolicitud solicitud)
        {
            PrSolicitudvacacion entidad = null;
            List<ParametroPersistenciaGenerico> metadata = new List<ParametroPersistenciaGenerico>();

            if (solicitud == null)
            {
                return metadata;
            }
            entidad = prSolicitudvacacionDao.obtenerPorNumeroProceso(solicitud.ProcesoNro.Value);
            // Side effect: the state description found here is also written back into the caller's
            // DTO.
            solicitud.EstadoNombre = prSolicitudvacacionDao.obtenerMiscelaneoDescripcion("PR", ConstanteSolicitudVacacion.MISCELANEO_ESTADO_SOLICITUDVACACION, entidad.Estado);
            string urlRedireccion = "/spring/solicitudvacaciones-mantenimiento?";            
            // The query part is three values joined by '|': employee, request number, company
            // owner. If the employee call yields 15, the request number is 3 and the owner is C1,
            // the link is /spring/solicitudvacaciones-mantenimiento?15|3|C1. A null request number
            // gives an empty segment, because ToString on an empty nullable returns an empty
            // string.
            urlRedireccion += UInteger.obtenerValorEnteroSinNulo(entidad.Empleado).ToString();
            urlRedireccion += "|"+entidad.Numerosolicitud.ToString();
            urlRedireccion += "|"+entidad.Companyowner.ToString();

            metadata.Add(new ParametroPersistenciaGenerico("p_estado_nombre", ConstanteUtil.TipoDato.STRING, solicitud.EstadoNombre));
            metadata.Add(new ParametroPersistenciaGenerico("p_proceso_nro", ConstanteUtil.TipoDato.STRING, Convert.ToString(solicitud.ProcesoNro)));
            metadata.Add(new ParametroPersistenciaGenerico("p_solicitante_id", ConstanteUtil.TipoDato.STRING, Convert.ToString(solicitud.SolicitanteId)));
            // All three dates use the same date format constant, so registration, start and end
            // dates share one text format.
            metadata.Add(new ParametroPersistenciaGenerico("p_fecha_solicitud", ConstanteUtil.TipoDato.STRING, UFechaHora.convertirFechaCadena(entidad.Fecharegistro, ConstanteUtil.UFECHAHORA_FORMATO_FECHA)));
            metadata.Add(new ParametroPersistenciaGenerico("p_fecha_inicio", ConstanteUtil.TipoDato.STRING, UFechaHora.convertirFechaCadena(entidad.Fechainicio, ConstanteUtil.UFECHAHORA_FORMATO_FECHA)));
            metadata.Add(new ParametroPersistenciaGenerico("p_fecha_fin", ConstanteUtil.TipoDato.STRING, UFechaHora.convertirFechaCadena(entidad.Fechafin, ConstanteUtil.UFECHAHORA_FORMATO_FECHA)));
            metadata.Add(new ParametroPersistenciaGenerico(ConstanteCorreo.PARAMETRO_SYSTEM_URL_REDIRECCION, ConstanteUtil.TipoDato.STRING, urlRedireccion));
            // The rejection-reason slot always carries ObservacionAccion, whatever the action was;
            // the subject slot carries the requester's name.
            metadata.Add(new ParametroPersistenciaGenerico(ConstanteCorreo.PARAMETRO_MOTIVO_RECHAZO, ConstanteUtil.TipoDato.STRING, solicitud.ObservacionAccion));
            metadata.Add(new ParametroPersistenciaGenerico(ConstanteCorreo.PARAMETRO_ASUNTO, ConstanteUtil.TipoDato.STRING, solicitud.SolicitanteNombre));
            return metadata;
        }
  
        /// <summary>
        /// Lets the DAO's solicitudAprobar act on the entity first. It then stamps the level, the
        /// approved state, today's date without a time part and the user's login before saving.
        /// </summary>
        private void aprobar(UsuarioActual usuarioActual, DtoSolicitud solicitud, string comentarios, int? nivelAprobacion)
        {
            PrSolicitudvacacion entidad = prSolicitudvacacionDao.obtenerPorNumeroProceso(solicitud.ProcesoNro.Value);
            prSolicitudvacacionDao.solicitudAprobar(usuarioActual, entidad);
            entidad.Nivelaprobacion = nivelAprobacion;
            entidad.Estado = PrSolicitudvacacion.ESTADO_APROBADO;
            entidad.Ultimafechamodif = DateTime.Today;
            // The cast requires the current user to be a UsuarioSeguridad; any other subtype
            // throws InvalidCastException.
            entidad.Ultimousuario = ((UsuarioSeguridad)usuarioActual).UsuarioLogin;
            prSolicitudvacacionDao.actualizar(entidad);
        }

        /// <summary>
        /// Changes only the approval level and the audit fields; Estado keeps whatever value it
        /// already had.
        /// </summary>
        private void seguimiento(UsuarioActual usuarioActual, DtoSolicitud solicitud, string comentarios, int? nivelAprobacion)
        {
            PrSolicitudvacacion entidad = prSolicitudvacacionDao.obtenerPorNumeroProceso(solicitud.ProcesoNro.Value);            
            entidad.Nivelaprobacion = nivelAprobacion;            
            entidad.Ultimafechamodif = DateTime.Today;
            entidad.Ultimousuario = ((UsuarioSeguridad)usuarioActual).UsuarioLogin;
            prSolicitudvacacionDao.actualizar(entidad);
        }

        /// <summary>
        /// Same steps as seguimiento, plus setting the rejected state. Unlike aprobar, no DAO call
        /// comes before the update.
        /// </summary>
        private void rechazar(UsuarioActual usuarioActual, DtoSolicitud solicitud, string comentarios, int? nivelAprobacion)
        {
            PrSolicitudvacacion entidad = prSolicitudvacacionDao.obtenerPorNumeroProceso(solicitud.ProcesoNro.Value);
            entidad.Nivelaprobacion = nivelAprobacion;
            entidad.Estado = PrSolicitudvacacion.ESTADO_RECHAZADO;            
            entidad.Ultimafechamodif = DateTime.Today;
            entidad.Ultimousuario = ((UsuarioSeguridad)usuarioActual).UsuarioLogin;
            prSolicitudvacacionDao.actualizar(entidad);
        }
    }
}
