using System.ComponentModel.DataAnnotations;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.web.servicio.validar;
using net.ralbezo.spring.planilla.dao.impl;
using net.ralbezo.spring.planilla.dominio;
using static net.ralbezo.spring.framework.core.dominio.MensajeUsuario;
using static net.ralbezo.spring.framework.web.ui.ConstanteUI;
using net.ralbezo.spring.framework.core.dominio.filtro;
using net.ralbezo.spring.framework.constante;
using net.ralbezo.spring.framework.core;

namespace net.ralbezo.spring.planilla.servicio.validar
{
    /// <summary>
    /// Implementa la logica de validacion para PrSolicitudvacacion.
    /// </summary>
    public class PrSolicitudvacacionServicioValidar : GenericoServicioValidar
    {
        private PrSolicitudvacacionDaoImpl prSolicitudvacacionDao;

        //Constructor e inicializacion de clases
        public PrSolicitudvacacionServicioValidar(IServiceProvider _servicioProveedor, IHttpContextAccessor _httpContextAccessor)
            : base(_servicioProveedor, _httpContextAccessor)
        {
            this.logger = _servicioProveedor.GetService<ILoggerFactory>().CreateLogger(this.GetType().Namespace + "." + this.GetType().Name);

            prSolicitudvacacionDao = _servicioProveedor.GetService<PrSolicitudvacacionDaoImpl>();
        }


        /// <summary>
        /// Implementa logica de preparacion de datos
        /// La idea es centralizar la logica que determina valores por defecto, autocalculados o 
        /// valores manejados automaticamente por el sistema.
        /// </summary>
        private PrSolicitudvacacion prepararBasico(UsuarioActual usuarioActual, PrSolicitudvacacion bean, bool flgInsertar)
        {
            // The default state applies only when Estado is empty. An existing state survives
            // updates and is not reset.
            if (UString.estaVacio(bean.Estado))
            {
                bean.Estado = PrSolicitudvacacion.ESTADO_SOLICITUD;
            };

            // A null user yields a null Ultimousuario rather than an exception. A non-null user
            // that is not a UsuarioSeguridad makes the explicit cast throw InvalidCastException.
            bean.Ultimousuario = ((UsuarioSeguridad) (usuarioActual))?.UsuarioLogin;
            // Stores the date only, with time 00:00, so several edits on one day carry the same
            // value.
            bean.Ultimafechamodif = DateTime.Today;

            return bean;
        }

        /// <summary>
        /// Implementa los valores por defecto, campos automaticos, etc.
        /// siguiendo la logica de negocio y especificamente para PrSolicitudvacacion
        /// </summary>       
        public PrSolicitudvacacion prepararInsertar(UsuarioActual usuarioActual, PrSolicitudvacacion bean)
        {
            if (bean == null) return bean;
            // Once AuxFlgPreparado is set, every prepare method returns the bean untouched. A bean
            // already prepared for insert will not get ESTADO_ANULADO from prepararAnular, nor a
            // new audit user or date.
            if (bean.AuxFlgPreparado) return bean; //ya esta preparado

            bean = prepararBasico(usuarioActual, bean, true);
            // The sequence is drawn only when no number was supplied. A caller-provided
            // Numerosolicitud is kept as is.
            if (bean.Numerosolicitud == null) bean.Numerosolicitud = prSolicitudvacacionDao.siguienteNumerosolicitud();

            bean.AuxFlgPreparado = true;
            return bean;

        }

        /// <summary>
        /// Transformacion y validaciones en los datos relacionadas al core o insertar
        /// *siguiendo la logica del negocio
        /// </summary>  
        public List<MensajeUsuario> coreInsertar(UsuarioActual usuarioActual, PrSolicitudvacacion bean)
        {
            // Preparation runs before validation, so the default state and the generated number
            // are present when the attributes are checked. A null bean passes through
            // prepararInsertar and is reported by coreBasico.
            bean = prepararInsertar(usuarioActual, bean);
            List<MensajeUsuario> listaMensaje = coreBasico(usuarioActual, bean);
            if (listaMensaje.Count > 0) return listaMensaje;

            return listaMensaje;
        }

        /// <summary>
        /// Implementa los valores por defecto, campos automaticos, etc.
        /// siguiendo la logica de negocio y especificamente para PrSolicitudvacacion
        /// </summary>       
        public PrSolicitudvacacion prepararActualizar(UsuarioActual usuarioActual, PrSolicitudvacacion bean)
        {
            if (bean == null) return bean;
            if (bean.AuxFlgPreparado) return bean; //ya esta preparado

            bean = prepararBasico(usuarioActual, bean, false);

            bean.AuxFlgPreparado = true;
            return bean;
        }


        /// <summary>
        /// Transformacion y validaciones en los datos relacionadas al core o actualizar
        /// *siguiendo la logica del negocio
        /// </summary>        
        public List<MensajeUsuario> coreActualizar(UsuarioActual usuarioActual, PrSolicitudvacacion bean)
        {
            bean = prepararActualizar(usuarioActual, bean);
            List<MensajeUsuario> listaMensaje = coreBasico(usuarioActual, bean);
            if (listaMensaje.Count > 0) return listaMensaje;

            return listaMensaje;
        }

        /// <summary>
        /// Implementa los valores por defecto, campos automaticos, etc.
        /// siguiendo la logica de negocio y especificamente para PrSolicitudvacacion
        /// </summary>       
        public PrSolicitudvacacion prepararAnular(UsuarioActual usuarioActual, PrSolicitudvacacion bean)
        {
            if (bean == null) return bean;
            if (bean.AuxFlgPreparado) return bean; //ya esta preparado

            bean = prepararBasico(usuarioActual, bean, false);

            // Assigned after prepararBasico, so it overrides whatever state that method defaulted.
            bean.Estado = PrSolicitudvacacion.ESTADO_ANULADO;

            bean.AuxFlgPreparado = true;
            return bean;
        }

        /// <summary>
        /// Transformacion y validaciones en los datos relacionadas al core o anular
        /// *siguiendo la logica del negocio
        /// </summary>   
        public List<MensajeUsuario> coreAnular(UsuarioActual usuarioActual, PrSolicitudvacacion bean)
        {
            bean = prepararAnular(usuarioActual, bean);
            List<MensajeUsuario> listaMensaje = new List<MensajeUsuario>();
            return listaMensaje;
        }

        /// <summary>
        /// Anula (cambia el estado a anulado) por PK
        /// </summary>   
        public List<MensajeUsuario> coreAnular(UsuarioActual usuarioActual, PrSolicitudvacacionPk pk)
        {
            // If no row matches the key, a null bean reaches coreAnular, and prepararAnular
            // returns it unchanged.
            PrSolicitudvacacion bean = prSolicitudvacacionDao.obtenerPorId(pk);
            return coreAnular(usuarioActual, bean);
        }

        /// <summary>
        /// Anula (cambia el estado a anulado) por una columna que es PK
        /// </summary>   
        public List<MensajeUsuario> coreAnular(UsuarioActual usuarioActual, int? numerosolicitud)
        {
            return coreAnular(usuarioActual, new PrSolicitudvacacionPk(numerosolicitud));
        }


        /// <summary>
        /// Prepara la eliminacion
        /// </summary>       
        public PrSolicitudvacacion prepararEliminar(UsuarioActual usuarioActual, PrSolicitudvacacion bean)
        {
            if (bean == null) return bean;
            if (bean.AuxFlgPreparado) return bean; //ya esta preparado                

            // Deletion needs no defaults. It only marks the bean as prepared so later prepare
            // calls leave it alone.
            bean.AuxFlgPreparado = true;

            return bean;
        }

        /// <summary>
        /// Transformacion y validaciones en los datos relacionadas al core o eliminar
        /// *siguiendo la logica del negocio
        /// </summary>        
        public List<MensajeUsuario> coreEliminar(UsuarioActual usuarioActual, PrSolicitudvacacion bean)
        {
            bean = prepararEliminar(usuarioActual, bean);
            List<MensajeUsuario> listaMensaje = new List<MensajeUsuario>();
            return listaMensaje;
        }

        /// <summary>
        /// Elimina por pk
        /// </summary> 
        public List<MensajeUsuario> coreEliminar(UsuarioActual usuarioActual, PrSolicitudvacacionPk pk)
        {
            PrSolicitudvacacion bean = prSolicitudvacacionDao.obtenerPorId(pk);
            return coreEliminar(usuarioActual, bean);
        }

        /// <summary>
        /// Eliminar por numerosolicitud - soporte por defecto de llave persona
        /// </summary>
        public List<MensajeUsuario> coreEliminar(UsuarioActual usuarioActual, int? numerosolicitud)
        {
            return coreEliminar(usuarioActual, new PrSolicitudvacacionPk(numerosolicitud));
        }


        /// <summary>
        /// Implementa la validacion de BD
        /// </summary>   
        private List<MensajeUsuario> coreBasico(UsuarioActual usuarioActual, PrSolicitudvacacion bean)
        {
            List<MensajeUsuario> listaMensaje = new List<MensajeUsuario>();

            // Both null checks run before returning, so a caller passing neither user nor bean
            // gets two messages. The early return is required because ValidationContext throws
            // ArgumentNullException for a null instance.
            if (usuarioActual == null) listaMensaje.Add(new MensajeUsuario(tipo_mensaje.error, UsuarioActual.MSG_VACIO));
            if (bean == null) listaMensaje.Add(new MensajeUsuario(tipo_mensaje.error, PrSolicitudvacacion.MSG_VACIO));
            if (listaMensaje.Count > 0) return listaMensaje;

            List<ValidationResult> errores = new List<ValidationResult>();
            // With validateAllProperties set to true, every validation attribute is checked, not
            // only Required. The outcome is carried by the message list, one entry per
            // ValidationResult.
            bool esModeloValido = Validator.TryValidateObject(bean, new ValidationContext(bean), errores, true);

            foreach (ValidationResult res in errores)
            {
                listaMensaje.Add(new MensajeUsuario(tipo_mensaje.error, res.ErrorMessage));
            }

            return listaMensaje;
        }

        /// <summary>
        /// Implementa la llamada al core segun acciones de interface de usuario
        /// </summary>  
        public List<MensajeUsuario> core(UsuarioActual usuarioActual, string accion, PrSolicitudvacacion bean, int? numerosolicitud)
        {
            List<MensajeUsuario> listaMensaje = new List<MensajeUsuario>();

            // A null accion throws NullReferenceException here. An action matching none of the
            // four branches returns an empty list.
            if (accion.Equals(ACCION_SOLICITADA_NUEVO))
            {

                return coreInsertar(usuarioActual, bean);

            }
            if (accion.Equals(ACCION_SOLICITADA_EDITAR))
            {
                return coreActualizar(usuarioActual, bean);
            }
            if (accion.Equals(ACCION_SOLICITADA_ANULAR))
            {
                // For anular and eliminar, only numerosolicitud is used. The bean argument is
                // ignored and the row is reloaded by key.
                PrSolicitudvacacionPk pk = new PrSolicitudvacacionPk(numerosolicitud);
                return coreAnular(usuarioActual, pk);
            }
            if (accion.Equals(ACCION_SOLICITADA_ELIMINAR))
            {
                PrSolicitudvacacionPk pk = new PrSolicitudvacacionPk(numerosolicitud);
                return coreEliminar(usuarioActual, pk);
            }

            return listaMensaje;

        }
    }
}
