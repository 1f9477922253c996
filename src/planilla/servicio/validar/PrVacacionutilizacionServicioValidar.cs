/*
 * Validates vacation-usage records before they are saved, routing each requested action to an
 * insert, update, annul or delete path. Each prepare method stamps status and audit fields at most
 * once, guarded by the bean's AuxFlgPreparado flag. Insert and update then run coreBasico, which
 * reports a missing user or bean and any data-annotation rule the bean breaks. Annul and delete
 * can load the bean by key through the DAO and prepare it, but they return an empty message list.
 * core picks the path by comparing the action string with the UI constants.
 */
using System;
using System.Collections.Generic;
using net.ralbezo.spring.framework.constante;
using net.ralbezo.spring.framework.core;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.web.servicio.validar;
using net.ralbezo.spring.framework.web.ui;
using net.ralbezo.spring.planilla.dao.impl;
using net.ralbezo.spring.planilla.dominio;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace net.ralbezo.spring.planilla.servicio.validar;

public class PrVacacionutilizacionServicioValidar : GenericoServicioValidar
{
    private PrVacacionutilizacionDaoImpl prVacacionutilizacionDao;
    public PrVacacionutilizacionServicioValidar(IServiceProvider _servicioProveedor, IHttpContextAccessor _httpContextAccessor) : base(_servicioProveedor, _httpContextAccessor)
    {
        // The logger category is the namespace plus the class name. If no ILoggerFactory is
        // registered, GetService returns null and CreateLogger throws.
        this.logger = this.servicioProveedor.GetService<ILoggerFactory>().CreateLogger(this.GetType().Namespace + "." + this.GetType().Name);
        this.prVacacionutilizacionDao = this.servicioProveedor.GetService<PrVacacionutilizacionDaoImpl>();
    }

    /// <summary>
    /// flgInsertar is not read. Estado becomes ACTIVO only when it is empty. A null user leaves
    /// Ultimousuario null. DateTime.Today stores midnight, so only the date is kept.
    /// </summary>
    private PrVacacionutilizacion prepararBasico(UsuarioActual usuarioActual,
    PrVacacionutilizacion bean, bool flgInsertar)
    {

        if (UString.estaVacio(bean.Estado))
        {
            bean.Estado = ConstanteEstadoGenerico.ACTIVO;
        }

        bean.Ultimousuario = usuarioActual?.UsuarioLogin;
        bean.Ultimafechamodif = DateTime.Today;
        return bean;
    }

    public PrVacacionutilizacion prepararInsertar(UsuarioActual usuarioActual,
    PrVacacionutilizacion bean)
    {
        if (bean == null)
        {
            return bean;
        }
        // A bean already prepared, for example by a caller before coreInsertar, keeps its first
        // stamp and is not stamped again.
        if (bean.AuxFlgPreparado == true)
        {
            return bean;
        }

        bean = this.prepararBasico(usuarioActual, bean, true);
        bean.AuxFlgPreparado = true;
        return bean;
    }

    public List<MensajeUsuario> coreInsertar(UsuarioActual usuarioActual,
    PrVacacionutilizacion bean)
    {
        bean = this.prepararInsertar(usuarioActual, bean);
        // An empty list means the bean passed every check.
        List<MensajeUsuario> lstMensajeUsuario = this.coreBasico(usuarioActual, bean);
        if (lstMensajeUsuario.Count > 0)
        {
            return lstMensajeUsuario;
        }

        return lstMensajeUsuario;
    }

    public PrVacacionutilizacion prepararActualizar(UsuarioActual usuarioActual,
    PrVacacionutilizacion bean)
    {
        if (bean == null)
        {
            return bean;
        }
        if (bean.AuxFlgPreparado == true)
        {
            return bean;
        }

        bean = this.prepararBasico(usuarioActual, bean, false);
        bean.AuxFlgPreparado = true;
        return bean;
    }

    public List<MensajeUsuario> coreActualizar(UsuarioActual usuarioActual,
    PrVacacionutilizacion bean)
    {

        // Runs the same checks as insert; only the preparation step differs by name.
        bean = this.prepararActualizar(usuarioActual, bean);
        List<MensajeUsuario> lstMensajeUsuario = this.coreBasico(usuarioActual, bean);
        if (lstMensajeUsuario.Count > 0)
        {
            return lstMensajeUsuario;
        }

        return lstMensajeUsuario;
    }

    public PrVacacionutilizacion prepararAnular(UsuarioActual usuarioActual,
    PrVacacionutilizacion bean)
    {
        if (bean == null)
        {
            return bean;
        }

        // A bean already flagged, for instance by prepararActualizar, comes back without Estado
        // set to INACTIVO.
        if (bean.AuxFlgPreparado == true)
        {
            return bean;
        }

        bean = this.prepararBasico(usuarioActual, bean, false);
        // Set after prepararBasico so that the ACTIVO default there cannot leave the record
        // active.
        bean.Estado = ConstanteEstadoGenerico.INACTIVO;
        bean.AuxFlgPreparado = true;
        return bean;
    }

    public List<MensajeUsuario> coreAnular(UsuarioActual usuarioActual,
    PrVacacionutilizacion bean)
    {

        bean = this.prepararAnular(usuarioActual, bean);
        // No checks are run, so the result is empty even for a null bean.
        List<MensajeUsuario> lstMensajeUsuario = new List<MensajeUsuario>();

        return lstMensajeUsuario;
    }

    public List<MensajeUsuario> coreAnular(UsuarioActual usuarioActual,
    PrVacacionutilizacionPk pk)
    {
        // prepararAnular returns a null bean unchanged, so whatever the DAO returns passes through
        // without error here.
        PrVacacionutilizacion bean = this.prVacacionutilizacionDao.obtenerPorId(pk);
        return this.coreAnular(usuarioActual, bean);
    }

    public List<MensajeUsuario> coreAnular(UsuarioActual usuarioActual,
    int? empleado, string companiasocio, int? numeroperiodo, int? secuencia)
    {
        return this.coreAnular(usuarioActual, new PrVacacionutilizacionPk(empleado, companiasocio, numeroperiodo, secuencia));
    }

    public PrVacacionutilizacion prepararEliminar(UsuarioActual usuarioActual,
PrVacacionutilizacion bean)
    {
        if (bean == null)
        {
            return bean;
        }
        if (bean.AuxFlgPreparado == true)
        {
            return bean;
        }
        // Unlike the other prepare methods, no status or audit fields are stamped.
        bean.AuxFlgPreparado = true;
        return bean;
    }

    public List<MensajeUsuario> coreEliminar(UsuarioActual usuarioActual,
    PrVacacionutilizacion bean)
    {

        bean = this.prepararEliminar(usuarioActual, bean);
        List<MensajeUsuario> lstMensajeUsuario = new List<MensajeUsuario>();

        return lstMensajeUsuario;
    }

    public List<MensajeUsuario> coreEliminar(UsuarioActual usuarioActual,
    PrVacacionutilizacionPk pk)
    {
        PrVacacionutilizacion bean = this.prVacacionutilizacionDao.obtenerPorId(pk);
        return this.coreEliminar(usuarioActual, bean);
    }

    public List<MensajeUsuario> coreEliminar(UsuarioActual usuarioActual,
    int? empleado, string companiasocio, int? numeroperiodo, int? secuencia)
    {
        return this.coreEliminar(usuarioActual, new PrVacacionutilizacionPk(empleado, companiasocio, numeroperiodo, secuencia));
    }

    /// <summary>
    /// The user and bean checks both run before returning, so a call with both null reports two
    /// errors. Annotations are checked only when both are present.
    /// </summary>
    private List<MensajeUsuario> coreBasico(UsuarioActual usuarioActual,
    PrVacacionutilizacion bean)
    {

        List<MensajeUsuario> lstMensajeUsuario = new List<MensajeUsuario>();
        if (usuarioActual == null)
        {
            lstMensajeUsuario.Add(new MensajeUsuario(MensajeUsuario.tipo_mensaje.ERROR
            , UsuarioActual.MSG_VACIO));
        }

        if (bean == null)
        {
            lstMensajeUsuario.Add(new MensajeUsuario(MensajeUsuario.tipo_mensaje.ERROR
            , PrVacacionutilizacion.MSG_VACIO));
        }
        if (lstMensajeUsuario.Count > 0)
        {
            return lstMensajeUsuario;
        }

        List<System.ComponentModel.DataAnnotations.ValidationResult> resultadosValidacion = new List<System.ComponentModel.DataAnnotations.ValidationResult>();
        // With validateAllProperties set to true, TryValidateObject checks the range and length
        // rules as well as the Required attributes.
        var resultadoValidacionGeneral = System.ComponentModel.DataAnnotations.Validator.TryValidateObject(bean, new System.ComponentModel.DataAnnotations.ValidationContext(bean, null, null), resultadosValidacion, true);

        // Each broken rule becomes one error message. The boolean result is not needed, because
        // the list is empty exactly when validation passes.
        foreach (System.ComponentModel.DataAnnotations.ValidationResult item in resultadosValidacion)
        {
            lstMensajeUsuario.Add(new MensajeUsuario(MensajeUsuario.tipo_mensaje.ERROR
            , item.ErrorMessage));
        }

        return lstMensajeUsuario;
    }

    /// <summary>
    /// A null accion throws on Equals, and an unknown action returns an empty list. The bean is
    /// used only for new and edit; the key values are used only for annul and delete.
    /// </summary>
    public List<MensajeUsuario> core(UsuarioActual usuarioActual,
    string accion, PrVacacionutilizacion bean, int? empleado, string companiasocio, int? numeroperiodo, int? secuencia)
    {

        List<MensajeUsuario> lstMensajeUsuario = new List<MensajeUsuario>();

        if (accion.Equals(ConstanteUI.ACCION_SOLICITADA_NUEVO))
        {
            return this.coreInsertar(usuarioActual, bean);
        }

        if (accion.Equals(ConstanteUI.ACCION_SOLICITADA_EDITAR))
        {
            return this.coreActualizar(usuarioActual, bean);
        }

        if (accion.Equals(ConstanteUI.ACCION_SOLICITADA_ANULAR))
        {
            // The key comes from the loose parameters, not from the bean, so those parameters must
            // be filled for annul and delete.
            PrVacacionutilizacionPk pkAnular = new PrVacacionutilizacionPk(empleado, companiasocio, numeroperiodo, secuencia);
            return this.coreAnular(usuarioActual, pkAnular);
        }

        if (accion.Equals(ConstanteUI.ACCION_SOLICITADA_ELIMINAR))
        {
            PrVacacionutilizacionPk pkEliminar = new PrVacacionutilizacionPk(empleado, companiasocio, numeroperiodo, secuencia);
            return this.coreEliminar(usuarioActual, pkEliminar);
        }

        return lstMensajeUsuario;
    }
}
