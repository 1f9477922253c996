/*
 * Checks and stamps vacation payment records before the program's insert, update, void and delete
 * actions. core picks a path from the requested action. Insert and update run a prepare step and
 * then coreBasico, which reports a missing user or record and the record's data-annotation errors.
 * Void and delete by key load the record through the DAO, prepare it and return an empty list.
 * Each prepare step sets AuxFlgPreparado, so a record is prepared at most once and later prepare
 * calls of any kind return it unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using ConstanteEstadoGenerico = net.ralbezo.spring.framework.constante.ConstanteEstadoGenerico;
using IHttpContextAccessor = Microsoft.AspNetCore.Http.IHttpContextAccessor;
using UString = net.ralbezo.spring.framework.core.UString;
using GenericoServicioValidar = net.ralbezo.spring.framework.web.servicio.validar.GenericoServicioValidar;
using MensajeUsuario = net.ralbezo.spring.framework.core.dominio.MensajeUsuario;
using UsuarioActual = net.ralbezo.spring.framework.core.dominio.UsuarioActual;
using UsuarioSeguridad = net.ralbezo.spring.framework.core.dominio.UsuarioSeguridad;
using PrVacacionpago = net.ralbezo.spring.planilla.dominio.PrVacacionpago;
using PrVacacionpagoPk = net.ralbezo.spring.planilla.dominio.PrVacacionpagoPk;
using PrVacacionpagoDaoImpl = net.ralbezo.spring.planilla.dao.impl.PrVacacionpagoDaoImpl;
using ConstanteUI = net.ralbezo.spring.framework.web.ui.ConstanteUI;

namespace net.ralbezo.spring.planilla.servicio.validar
{
	public class PrVacacionpagoServicioValidar : GenericoServicioValidar
	{
		/// <summary>
		/// Used only by the key-based void and delete overloads, to fetch the record.
		/// </summary>
		private PrVacacionpagoDaoImpl prVacacionpagoDao;
		
		public PrVacacionpagoServicioValidar(IServiceProvider _servicioProveedor, IHttpContextAccessor _httpContextAccessor) : base(_servicioProveedor, _httpContextAccessor)
		{
			// The category is the runtime type's full name, for example
			// net.ralbezo.spring.planilla.servicio.validar.PrVacacionpagoServicioValidar for this
			// class.
			logger = _servicioProveedor.GetService<ILoggerFactory>().CreateLogger(this.GetType().Namespace + "." + this.GetType().Name);
			// GetService gives null when this DAO type is not registered, and the key-based
			// overloads would then throw on the lookup.
			prVacacionpagoDao = servicioProveedor.GetService<PrVacacionpagoDaoImpl>();
		}

		/// <summary>
		/// Fills an empty status with the active value and stamps the login user and today's date,
		/// time part dropped. The insert flag is never read here, so all three paths stamp alike.
		/// The cast throws when the current user is not a UsuarioSeguridad; a null user stamps no
		/// login and is reported by coreBasico.
		/// </summary>
		private PrVacacionpago prepararBasico(UsuarioActual usuarioActual, PrVacacionpago bean, Boolean flgInsertar){
			if(UString.estaVacio(bean.Estado)){
				bean.Estado = ConstanteEstadoGenerico.ACTIVO;
			}
			
			bean.Ultimousuario = ((UsuarioSeguridad)usuarioActual)?.UsuarioLogin;
			bean.Ultimafechamodif = DateTime.Today;
			
			return bean;
		}
		
		/// <summary>
		/// A null record comes back null so that coreBasico can report it. A record already flagged
		/// as prepared comes back untouched, so calling this before coreInsertar stamps it only
		/// once.
		/// </summary>
		public PrVacacionpago prepararInsertar(UsuarioActual usuarioActual, PrVacacionpago bean){
			if(bean == null){ return bean; }
			if(bean.AuxFlgPreparado){ return bean; }

			bean = prepararBasico(usuarioActual, bean, true);

			bean.AuxFlgPreparado = true;
			return bean;
		}
		
		public List<MensajeUsuario> coreInsertar(UsuarioActual usuarioActual, PrVacacionpago bean){
			bean = prepararInsertar(usuarioActual, bean);
			List<MensajeUsuario> mensajes = coreBasico(usuarioActual, bean);
			return mensajes;
		}
		
		public PrVacacionpago prepararActualizar(UsuarioActual usuarioActual, PrVacacionpago bean){
			if(bean == null){ return bean; }
			if(bean.AuxFlgPreparado){ return bean; }

			bean = prepararBasico(usuarioActual, bean, false);

			bean.AuxFlgPreparado = true;
			return bean;
		}
		
		public List<MensajeUsuario> coreActualizar(UsuarioActual usuarioActual, PrVacacionpago bean){
			bean = prepararActualizar(usuarioActual, bean);
			List<MensajeUsuario> mensajes = coreBasico(usuarioActual, bean);
			return mensajes;
		}
		
		/// <summary>
		/// The status is forced to inactive after prepararBasico, since prepararBasico only fills
		/// an empty status with active. A record already prepared, for example by prepararInsertar,
		/// keeps its status because the flag check returns it first.
		/// </summary>
		public PrVacacionpago prepararAnular(UsuarioActual usuarioActual, PrVacacionpago bean){
			if(bean == null){ return bean; }
			if(bean.AuxFlgPreparado){ return bean; }
			
			bean = prepararBasico(usuarioActual, bean, false);
			bean.Estado = ConstanteEstadoGenerico.INACTIVO;
			
			bean.AuxFlgPreparado = true;
			return bean;
		}
		
		/// <summary>
		/// Prepares the record and returns an empty list. No field rules run, and a null record
		/// raises no message.
		/// </summary>
		public List<MensajeUsuario> coreAnular(UsuarioActual usuarioActual, PrVacacionpago bean){
			bean = prepararAnular(usuarioActual, bean);
			List<MensajeUsuario> mensajes = new List<MensajeUsuario>();
			return mensajes;
		}
		
		/// <summary>
		/// When the lookup gives null, prepararAnular passes the null through and the result is
		/// still an empty list.
		/// </summary>
		public List<MensajeUsuario> coreAnular(UsuarioActual usuarioActual, PrVacacionpagoPk pk){
			PrVacacionpago bean = prVacacionpagoDao.obtenerPorId(pk);
			return coreAnular(usuarioActual, bean);
		}
		
		public List<MensajeUsuario> coreAnular(UsuarioActual usuarioActual, int? empleado, String companiasocio, int? numeroperiodo, int? secuencia, String periodo){
			return coreAnular(usuarioActual, new PrVacacionpagoPk(empleado, companiasocio, numeroperiodo, secuencia, periodo));
		}
		
		/// <summary>
		/// Unlike the other prepare steps, this one stamps nothing and leaves the status alone; it
		/// only sets the flag.
		/// </summary>
		public PrVacacionpago prepararEliminar(UsuarioActual usuarioActual, PrVacacionpago bean){
			if(bean == null){ return bean; }
			if(bean.AuxFlgPreparado){ return bean; }
			
			bean.AuxFlgPreparado = true;
			return bean;
		}
		
		public List<MensajeUsuario> coreEliminar(UsuarioActual usuarioActual, PrVacacionpago bean){
			bean = prepararEliminar(usuarioActual, bean);
			List<MensajeUsuario> mensajes = new List<MensajeUsuario>();
			return mensajes;
		}
		
		public List<MensajeUsuario> coreEliminar(UsuarioActual usuarioActual, PrVacacionpagoPk pk){
			PrVacacionpago bean = prVacacionpagoDao.obtenerPorId(pk);
			return coreEliminar(usuarioActual, bean);
		}
		
		public List<MensajeUsuario> coreEliminar(UsuarioActual usuarioActual, int? empleado, String companiasocio, int? numeroperiodo, int? secuencia, String periodo){
			return coreEliminar(usuarioActual, new PrVacacionpagoPk(empleado, companiasocio, numeroperiodo, secuencia, periodo));
		}

		/// <summary>
		/// Both null checks run before the early return, so a null user together with a null record
		/// gives two messages. The early return is needed because ValidationContext throws
		/// ArgumentNullException on a null instance.
		/// </summary>
		private List<MensajeUsuario> coreBasico(UsuarioActual usuarioActual, PrVacacionpago bean){
			List<MensajeUsuario> mensajes = new List<MensajeUsuario>();
			if(usuarioActual == null){
				mensajes.Add(new MensajeUsuario(MensajeUsuario.tipo_mensaje.ERROR, UsuarioActual.MSG_VACIO));
			}
			if(bean == null){
				mensajes.Add(new MensajeUsuario(MensajeUsuario.tipo_mensaje.ERROR, PrVacacionpago.MSG_VACIO));
			}
			
			if(mensajes.Count > 0){
				return mensajes;
			}
			List<ValidationResult> results = new List<ValidationResult>();
			// validateAllProperties runs every declared field rule (required, length and the
			// rest). The bool result is ignored, and any result becomes an error message.
			bool valido = Validator.TryValidateObject(bean, new ValidationContext(bean), results, true);
			foreach (ValidationResult atributo in results){
				mensajes.Add(new MensajeUsuario(MensajeUsuario.tipo_mensaje.ERROR, atributo.ErrorMessage));
			}
			return mensajes;
		}
		
		/// <summary>
		/// accion calls Equals on itself, so a null action throws NullReferenceException. An action
		/// that matches none of the four constants falls through to an empty list. Only new and
		/// edit use bean, and only void and delete use the five key values.
		/// </summary>
		public List<MensajeUsuario> core(UsuarioActual usuarioActual, String accion, PrVacacionpago bean, int? empleado, String companiasocio, int? numeroperiodo, int? secuencia, String periodo){
			List<MensajeUsuario> mensajes = new List<MensajeUsuario>();
			
			if(accion.Equals(ConstanteUI.ACCION_SOLICITADA_NUEVO)){
				return coreInsertar(usuarioActual, bean);
			}else if(accion.Equals(ConstanteUI.ACCION_SOLICITADA_EDITAR)){
				return coreActualizar(usuarioActual, bean);
			}else if(accion.Equals(ConstanteUI.ACCION_SOLICITADA_ANULAR)){
				PrVacacionpagoPk pk = new PrVacacionpagoPk(empleado, companiasocio, numeroperiodo, secuencia, periodo);
				return coreAnular(usuarioActual, pk);
			}else if(accion.Equals(ConstanteUI.ACCION_SOLICITADA_ELIMINAR)){
				PrVacacionpagoPk pk = new PrVacacionpagoPk(empleado, companiasocio, numeroperiodo, secuencia, periodo);
				return coreEliminar(usuarioActual, pk);
			}	
			return mensajes;
		}
	}
}
