/*
 * Builds two payroll documents and returns each as a Base64 string from the report service. The
 * settlement report wraps each text row stored for an employee and settlement date in its own pre
 * block and passes the result as a single parameter. The profit-sharing statement combines the
 * employee's profit row, amounts derived from it, company logo and signature images, an optional
 * responsible signer and the current date. Listing and period lookups pass straight to the
 * settlement DAO. obtenerAnioEjercicio derives the fiscal year shown on the profit statement from
 * the period id.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using net.ralbezo.spring.core.dominio.dto;
using net.ralbezo.spring.framework.constante;
using net.ralbezo.spring.framework.core;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.core.dominio.dto;
using net.ralbezo.spring.framework.web.servicio.impl;
using net.ralbezo.spring.planilla.dao.impl;
using net.ralbezo.spring.planilla.dominio;
using net.ralbezo.spring.rrhh.dao.impl;
using net.ralbezo.spring.sistema.constante;
using net.ralbezo.spring.sistema.dominio.dto;
using net.ralbezo.spring.sistema.servicio.impl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static net.ralbezo.spring.sistema.constante.ConstanteReporte;

namespace net.ralbezo.spring.planilla.servicio.impl
{
    /// <summary>
    /// Service for employee settlements and profit sharing; report rendering is left to
    /// SyReporteServicioImpl.
    /// </summary>
    public class PrLiquidacionempleadoServicioImpl : GenericoServicioImpl
    {

        private IServiceProvider servicioProveedor;
        private SyReporteServicioImpl syReporteServicio;
        private PrLiquidacionempleadoDaoImpl prLiquidacionempleadoDao;
        private EmpleadomastDaoImpl empleadomastDao;
        private PrPlanillaempleadoDaoImpl prPlanillaempleadoDao;

        public PrLiquidacionempleadoServicioImpl(IServiceProvider _servicioProveedor,
                                                            Microsoft.AspNetCore.Http.IHttpContextAccessor _httpContextAccessor) : base(_servicioProveedor, _httpContextAccessor)
        {
            logger = _servicioProveedor.GetService<ILoggerFactory>().CreateLogger(this.GetType().Namespace + "." + this.GetType().Name);
            servicioProveedor = _servicioProveedor;
            // GetService returns null for an unregistered type, so a missing registration only
            // shows up when the field is first used.
            prLiquidacionempleadoDao = servicioProveedor.GetService<PrLiquidacionempleadoDaoImpl>();
            syReporteServicio = servicioProveedor.GetService<SyReporteServicioImpl>();
            empleadomastDao = servicioProveedor.GetService<EmpleadomastDaoImpl>();
            prPlanillaempleadoDao = servicioProveedor.GetService<PrPlanillaempleadoDaoImpl>();
        }

        /// <summary>
        /// Paging and filtering are done entirely by the DAO, which fills and returns the
        /// pagination object.
        /// </summary>
        public ParametroPaginacionGenerico listar(ParametroPaginacionGenerico paginacion, FiltroPaginacionLiquidacion filtro)
        {
            return prLiquidacionempleadoDao.listar(paginacion, filtro);
        }

        /// <summary>
        /// The key must carry the employee, company partner and settlement date; these select the
        /// stored report text.
        /// </summary>
        public string generarFormato(PrLiquidacionempleadoPk pk, FormatoSalia formatoSalida)
        {

            DtoReporteParametro reporteParametro = new DtoReporteParametro(ConstanteReporte.APLICACION_CODIGO_SPRINGNET, ConstanteReporte.CODIGO_REPORTE_LIQUIDACION);
            reporteParametro.FormatoSalida = formatoSalida;

            StringBuilder sb = new StringBuilder("");

            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();

            List<DtoLiquidacionEmpleado> liquidacionemp = prLiquidacionempleadoDao.listarReporte(pk.Empleado.Value, pk.Companiasocio, pk.Fechaliquidacion.Value);

            // Each row is wrapped in its own pre block so its spacing survives. With no rows the
            // parameter is an empty string, and the report still runs.
            if (liquidacionemp.Count > 0)
            {
                foreach (DtoLiquidacionEmpleado reporte in liquidacionemp)
                {
                    sb.Append("<pre>");
                    sb.Append(reporte.textoReporte);
                    sb.Append("</pre>");
                }
            }

            parametros.Add(new ParametroPersistenciaGenerico("p_reporte", ConstanteUtil.TipoDato.CLC, sb.ToString()));

            // The report is rendered in the output format set on reporteParametro above.
            return syReporteServicio.ejecutarReporteComoBase64(null, reporteParametro, parametros);
        }

        /// <summary>
        /// Returns null when no profit row exists for the user's company, person and period.
        /// Otherwise it renders the profit statement.
        /// </summary>
        public string generarFormatoUtilidad(UsuarioActual usuarioActual, FiltroPaginacionLiquidacion filtro, FormatoSalia formatoSalida)
        {

            const int CONSTANTE_100 = 100;
            const int CONSTANTE_2 = 2;

            DtoReporteParametro reporteParametro = new DtoReporteParametro(ConstanteReporte.APLICACION_CODIGO_SPRINGNET, ConstanteReporte.CODIGO_REPORTE_UTILIDAD);
            reporteParametro.FormatoSalida = formatoSalida;

            StringBuilder sb = new StringBuilder("");

            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();

            DtoUtilidad utilidad = prLiquidacionempleadoDao.obtenerUtilidad(usuarioActual.CompaniaCodigo, Convert.ToInt32(usuarioActual.PersonaCodigo), filtro.idPeriodo);

            if (utilidad == null)
            {
                return null;
            }

            // The Spanish culture drives the month abbreviation in fechaStr below and stays on
            // this thread after the method returns.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-ES");

            DateTime fechaHoy = DateTime.Today;
            // Gives "Lima, " followed by a two-digit day, the abbreviated Spanish month name and
            // the four-digit year.
            String fechaStr = "Lima, " + fechaHoy.ToString("dd") + " de " + fechaHoy.ToString("MMM") + " del " + fechaHoy.Year;

            parametros.Add(new ParametroPersistenciaGenerico("p_url_logo", ConstanteUtil.TipoDato.CLC, syReporteServicio.obtenerImagenComoCadena(usuarioActual.CompaniaCodigo, TipoImagen.LOGO, null, ConstanteReporte.CODIGO_IMAGEN_FORMATO)));
            parametros.Add(new ParametroPersistenciaGenerico("p_url_firma", ConstanteUtil.TipoDato.CLC, syReporteServicio.obtenerImagenComoCadena(usuarioActual.CompaniaCodigo, TipoImagen.FIRMA, null, ConstanteReporte.CODIGO_FIRMA_UTILIDADES)));
            parametros.Add(new ParametroPersistenciaGenerico("p_compania", ConstanteUtil.TipoDato.CLC, utilidad.companiaNombre));
            parametros.Add(new ParametroPersistenciaGenerico("p_ruc", ConstanteUtil.TipoDato.CLC, utilidad.companiaRuc));
            parametros.Add(new ParametroPersistenciaGenerico("p_direccion", ConstanteUtil.TipoDato.CLC, utilidad.companiaDireccion));
            parametros.Add(new ParametroPersistenciaGenerico("p_responsable", ConstanteUtil.TipoDato.CLC, utilidad.encargadoNombre));
            // The fiscal year is the year before the period's year; see obtenerAnioEjercicio.
            parametros.Add(new ParametroPersistenciaGenerico("p_anio", ConstanteUtil.TipoDato.CLC, obtenerAnioEjercicio(filtro.idPeriodo)));
            parametros.Add(new ParametroPersistenciaGenerico("p_nombreempleado", ConstanteUtil.TipoDato.CLC, utilidad.nombreEmpleado));
            // These amounts come straight from the profit row. The ones below are recomputed here.
            parametros.Add(new ParametroPersistenciaGenerico("p_renta_anual", ConstanteUtil.TipoDato.CLC, UDecimal.obtenerMonto2DecimalesDef0(utilidad.rentaNeta)));
            parametros.Add(new ParametroPersistenciaGenerico("p_renta_anual_2", ConstanteUtil.TipoDato.CLC, UDecimal.obtenerMonto2DecimalesDef0(utilidad.montoDist)));
            parametros.Add(new ParametroPersistenciaGenerico("p_tasa", ConstanteUtil.TipoDato.CLC, UDecimal.obtenerMonto2DecimalesDef0(utilidad.porcentaje)));
            parametros.Add(new ParametroPersistenciaGenerico("p_monto_11", ConstanteUtil.TipoDato.CLC, UDecimal.obtenerMonto2DecimalesDef0(utilidad.diasTra)));
            parametros.Add(new ParametroPersistenciaGenerico("p_monto_12", ConstanteUtil.TipoDato.CLC, UDecimal.obtenerMonto2DecimalesDef0(utilidad.totalDias)));
            parametros.Add(new ParametroPersistenciaGenerico("p_monto_21", ConstanteUtil.TipoDato.CLC, UDecimal.obtenerMonto2DecimalesDef0(utilidad.sueldoTrab)));
            parametros.Add(new ParametroPersistenciaGenerico("p_monto_22", ConstanteUtil.TipoDato.CLC, UDecimal.obtenerMonto2DecimalesDef0(utilidad.totalRemun)));
            parametros.Add(new ParametroPersistenciaGenerico("p_monto_31", ConstanteUtil.TipoDato.CLC, UDecimal.obtenerMonto2DecimalesDef0(utilidad.dias)));
            parametros.Add(new ParametroPersistenciaGenerico("p_monto_32", ConstanteUtil.TipoDato.CLC, UDecimal.obtenerMonto2DecimalesDef0(utilidad.sueldo)));
            parametros.Add(new ParametroPersistenciaGenerico("p_monto_33", ConstanteUtil.TipoDato.CLC, UDecimal.obtenerMonto2DecimalesDef0(utilidad.utilidad)));

            // Example: rentaNeta 100000 at porcentaje 10 gives montoOriginal 10000 and montoDist
            // 5000. With totalDias 360, montoMeses is about 13.89; with totalRemun 50000,
            // montoRemune is 0.1. A zero totalDias or totalRemun makes the decimal division throw.
            decimal? montoOriginal = (utilidad.rentaNeta * (decimal)utilidad.porcentaje.Value) / CONSTANTE_100;
            decimal? montoDist = montoOriginal / CONSTANTE_2;
            decimal? montoMeses = montoDist / (decimal)utilidad.totalDias.Value;
            decimal? montoRemune = montoDist / (decimal)utilidad.totalRemun.Value;

            // p_monto_distr receives the full montoOriginal. The halved montoDist only feeds the
            // per-day and per-remuneration figures.
            parametros.Add(new ParametroPersistenciaGenerico("p_monto_distr", ConstanteUtil.TipoDato.CLC, UDecimal.obtenerMonto2DecimalesDef0(montoOriginal)));
            parametros.Add(new ParametroPersistenciaGenerico("p_monto_dias", ConstanteUtil.TipoDato.CLC, UDecimal.obtenerMonto2DecimalesDef0(montoMeses)));
            parametros.Add(new ParametroPersistenciaGenerico("p_monto_remun", ConstanteUtil.TipoDato.CLC, UDecimal.obtenerMonto2DecimalesDef0(montoRemune)));

            // The responsible signer's id is read from the PR parameter RESPONSUTI. It is keyed by
            // the first six characters of the company code, so a shorter code makes Substring
            // throw.
            decimal? responUti = prPlanillaempleadoDao.parametroObtenerValorInteger("RESPONSUTI", "PR", usuarioActual.CompaniaCodigo.Substring(0, 6));

            // When the parameter is missing, neither responsible parameter is added. When the
            // parameter exists but no employee matches, both are sent as empty strings.
            if (responUti != null)
            {
                DtoEmpleadoBasico responsable = prPlanillaempleadoDao.obtenerDatosBasicosDelResponsable(Convert.ToInt32(responUti), usuarioActual.CompaniaCodigo);

                if (responsable != null)
                {
                    parametros.Add(new ParametroPersistenciaGenerico("p_nombre_responsable", ConstanteUtil.TipoDato.CLC, responsable.PersonaNombre));
                    parametros.Add(new ParametroPersistenciaGenerico("p_cargo_responsable", ConstanteUtil.TipoDato.CLC, responsable.PuestoEmpresaNombre));
                }
                else
                {
                    parametros.Add(new ParametroPersistenciaGenerico("p_nombre_responsable", ConstanteUtil.TipoDato.CLC, ""));
                    parametros.Add(new ParametroPersistenciaGenerico("p_cargo_responsable", ConstanteUtil.TipoDato.CLC, ""));
                }

            }

            // The date text was built under the Spanish culture set earlier in this method.
            parametros.Add(new ParametroPersistenciaGenerico("p_fecha", ConstanteUtil.TipoDato.CLC, fechaStr));

            return syReporteServicio.ejecutarReporteComoBase64(null, reporteParametro, parametros);
        }

        /// <summary>
        /// Periods are looked up by the current user's person code alone, converted to an integer.
        /// </summary>
        public List<DtoTabla> obtenerUtilidadPeriodo(UsuarioActual usuarioActual)
        {
            return prLiquidacionempleadoDao.obtenerUtilidadPeriodo(Convert.ToInt32(usuarioActual.PersonaCodigo));
        }

        /// <summary>
        /// Returns an empty string when UString.estaVacio reports the id empty. Otherwise it takes
        /// the first four characters as the year and returns the year before it. For example,
        /// "202403" gives "2023". Ids shorter than four characters or with a non-numeric prefix
        /// throw.
        /// </summary>
        public string obtenerAnioEjercicio(String idPeriodo)
        {
            if (UString.estaVacio(idPeriodo))
            {
                return "";
            }

            int anioPlanilla = Convert.ToInt32(idPeriodo.Substring(0, 4));

            return (anioPlanilla - 1).ToString();
        }

    }

}
