/*
 * Prepares and validates vacation period records for the program's new, edit, void and delete
 * actions, with core choosing the path from the action text. New and edit stamp the record and
 * then run coreBasico, which reports a missing user or record and every data-annotation failure.
 * Void and delete accept a record, a key object or the three key values, fetch the record through
 * the DAO when needed, prepare it and return no messages. AuxFlgPreparado on the record limits
 * preparation to the first prepare call of any kind.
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
using PrVacacionperiodo = net.ralbezo.spring.planilla.dominio.PrVacacionperiodo;
using PrVacacionperiodoPk = net.ralbezo.spring.planilla.dominio.PrVacacionperiodoPk;
using PrVacacionperiodoDaoImpl = net.ralbezo.spring.planilla.dao.impl.PrVacacionperiodoDaoImpl;
using ConstanteUI = net.ralbezo.spring.framework.web.ui.ConstanteUI;

namespace net.ralbezo.spring.planilla.servicio.validar
{
	public class PrVacacionperiodoServicioValidar : GenericoServicioValidar
	{
		/// <summary>
		/// Read only by the key-based void and delete overloads.
		/// </summary>
		private PrVacacionperiodoDaoImpl prVacacionperiodoDao;
		
		public PrVacacionperiodoServicioValidar(IServiceProvider _servicioProveedor, IHttpContextAccessor _httpContextAccessor) : base(_servicioProveedor, _httpContextAccessor)
		{
			// Named after the runtime type, so this class logs under
			// net.ralbezo.spring.planilla.servicio.validar.PrVacacionperiodoServicioValidar.
			logger = _servicioProveedor.GetService<ILoggerFactory>().CreateLogger(this.GetType().Namespace + "." + this.GetType().Name);
			// GetService yields null if this DAO type has no registration, and the key-based
			// overloads would then throw.
			prVacacionperiodoDao = servicioProveedor.GetService<PrVacacionperiodoDaoImpl>();
		}

		/// <summary>
		/// Sets an empty status to active and stamps the login user and the date with no time. The
		/// insert flag has no effect. A user that is not a UsuarioSeguridad throws on the cast; a
		/// null user stamps no login and is flagged by coreBasico.
		/// </summary>
		private PrVacacionperiodo prepararBasico(UsuarioActual usuarioActual, PrVacacionperiodo bean, Boolean flgInsertar){
			if(UString.estaVacio(bean.Estado)){
				bean.Estado = ConstanteEstadoGenerico.ACTIVO;
			}
			
			bean.Ultimousuario = ((UsuarioSeguridad)usuarioActual)?.UsuarioLogin;
			bean.Ultimafechamodif = DateTime.Today;
			
			return bean;
		}
		
		/// <summary>
		/// Returns a null record unchanged for coreBasico to flag. A record already prepared
		/// returns as is, so its stamps come from the first prepare call only.
		/// </summary>
		public PrVacacionperiodo prepararInsertar(UsuarioActual usuarioActual, PrVacacionperiodo bean){
			if(bean == null){ return bean; }
			if(bean.AuxFlgPreparado){ return bean; }

			bean = prepararBasico(usuarioActual, bean, true);

			bean.AuxFlgPreparado = true;
			return bean;
		}
		
		public List<MensajeUsuario> coreInsertar(UsuarioActual usuarioActual, PrVacacionperiodo bean){
			bean = prepararInsertar(usuarioActual, bean);
			List<MensajeUsuario> mensajes = coreBasico(usuarioActual, bean);
			return mensajes;
		}
		
		public PrVacacionperiodo prepararActualizar(UsuarioActual usuarioActual, PrVacacionperiodo bean){
			if(bean == null){ return bean; }
			if(bean.AuxFlgPreparado){ return bean; }

			bean = prepararBasico(usuarioActual, bean, false);

			bean.AuxFlgPreparado = true;
			return bean;
		}
		
		public List<MensajeUsuario> coreActualizar(UsuarioActual usuarioActual, PrVacacionperiodo bean){
			bean = prepararActualizar(usuarioActual, bean);
			List<MensajeUsuario> mensajes = coreBasico(usuarioActual, bean);
			return mensajes;
		}
		
		/// <summary>
		/// Inactive is set after prepararBasico, which would otherwise leave a filled status as it
		/// is or fill an empty one with active. A record already prepared skips this, so its status
		/// does not change.
		/// </summary>
		public PrVacacionperiodo prepararAnular(UsuarioActual usuarioActual, PrVacacionperiodo bean){
			if(bean == null){ return bean; }
			if(bean.AuxFlgPreparado){ return bean; }
			
			bean = prepararBasico(usuarioActual, bean, false);
			bean.Estado = ConstanteEstadoGenerico.INACTIVO;
			
			bean.AuxFlgPreparado = true;
			return bean;
		}
		
		/// <summary>
		/// Always returns an empty list, including when the record is null; no validation runs on
		/// this path.
		/// </summary>
		public List<MensajeUsuario> coreAnular(UsuarioActual usuarioActual, PrVacacionperiodo bean){
			bean = prepararAnular(usuarioActual, bean);
			List<MensajeUsuario> mensajes = new List<MensajeUsuario>();
			return mensajes;
		}
		
		/// <summary>
		/// When no record comes back, the null travels through prepararAnular and the result is an
		/// empty list.
		/// </summary>
		public List<MensajeUsuario> coreAnular(UsuarioActual usuarioActual, PrVacacionperiodoPk pk){
			PrVacacionperiodo bean = prVacacionperiodoDao.obtenerPorId(pk);
			return coreAnular(usuarioActual, bean);
		}
		
		public List<MensajeUsuario> coreAnular(UsuarioActual usuarioActual, int? empleado, String companiasocio, int? numeroperiodo){
			return coreAnular(usuarioActual, new PrVacacionperiodoPk(empleado, companiasocio, numeroperiodo));
		}
		
		/// <summary>
		/// No stamps and no status change; the record is only marked as prepared.
		/// </summary>
		public PrVacacionperiodo prepararEliminar(UsuarioActual usuarioActual, PrVacacionperiodo bean){
			if(bean == null){ return bean; }
			if(bean.AuxFlgPreparado){ return bean; }
			
			bean.AuxFlgPreparado = true;
			return bean;
		}
		
		/// <summary>
		/// Always returns an empty list, whether or not a record was found.
		/// </summary>
		public List<MensajeUsuario> coreEliminar(UsuarioActual usuarioActual, PrVacacionperiodo bean){
			bean = prepararEliminar(usuarioActual, bean);
			List<MensajeUsuario> mensajes = new List<MensajeUsuario>();
			return mensajes;
		}
		
		public List<MensajeUsuario> coreEliminar(UsuarioActual usuarioActual, PrVacacionperiodoPk pk){
			PrVacacionperiodo bean = prVacacionperiodoDao.obtenerPorId(pk);
			return coreEliminar(usuarioActual, bean);
		}
		
		public List<MensajeUsuario> coreEliminar(UsuarioActual usuarioActual, int? empleado, String companiasocio, int? numeroperiodo){
			return coreEliminar(usuarioActual, new PrVacacionperiodoPk(empleado, companiasocio, numeroperiodo));
		}

		/// <summary>
		/// Collecting both missing-input messages before returning lets a call with a null user and
		/// a null record report two errors. Validation is skipped then, because ValidationContext
		/// throws ArgumentNullException on a null instance.
		/// </summary>
		private List<MensajeUsuario> coreBasico(UsuarioActual usuarioActual, PrVacacionperiodo bean){
			List<MensajeUsuario> mensajes = new List<MensajeUsuario>();
			if(usuarioActual == null){
				mensajes.Add(new MensajeUsuario(MensajeUsuario.tipo_mensaje.ERROR, UsuarioActual.MSG_VACIO));
			}
			if(bean == null){
				mensajes.Add(new MensajeUsuario(MensajeUsuario.tipo_mensaje.ERROR, PrVacacionperiodo.MSG_VACIO));
			}
			
			if(mensajes.Count > 0){
				return mensajes;
			}
			List<ValidationResult> results = new List<ValidationResult>();
			// validateAllProperties runs every declared field rule, not only the required ones.
			// Every returned result is reported as an error.
			bool valido = Validator.TryValidateObject(bean, new ValidationContext(bean), results, true);
			foreach (ValidationResult atributo in results){
				mensajes.Add(new MensajeUsuario(MensajeUsuario.tipo_mensaje.ERROR, atributo.ErrorMessage));
			}
			return mensajes;
		}
		
		/// <summary>
		/// Equals is called on accion, so a null action throws NullReferenceException; an unknown
		/// action returns the empty list. The three key values matter only for void and delete, and
		/// bean only for new and edit.
		/// </summary>
		public List<MensajeUsuario> core(UsuarioActual usuarioActual, String accion, PrVacacionperiodo bean, int? empleado, String companiasocio, int? numeroperiodo){
			List<MensajeUsuario> mensajes = new List<MensajeUsuario>();
			
			if(accion.Equals(ConstanteUI.ACCION_SOLICITADA_NUEVO)){
				return coreInsertar(usuarioActual, bean);
			}else if(accion.Equals(ConstanteUI.ACCION_SOLICITADA_EDITAR)){
				return coreActualizar(usuarioActual, bean);
			}else if(accion.Equals(ConstanteUI.ACCION_SOLICITADA_ANULAR)){
				PrVacacionperiodoPk pk = new PrVacacionperiodoPk(empleado, companiasocio, numeroperiodo);
				return coreAnular(usuarioActual, pk);
			}else if(accion.Equals(ConstanteUI.ACCION_SOLICITADA_ELIMINAR)){
				PrVacacionperiodoPk pk = new PrVacacionperiodoPk(empleado, companiasocio, numeroperiodo);
				return coreEliminar(usuarioActual, pk);
			}	
			return mensajes;
		}
	}
}
