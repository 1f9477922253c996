/*
 * Produces the CTS certificate report and a few employee CTS queries. generarReporte reads the
 * certificate rows from PrCtsDaoImpl and turns each row into an HTML table row while keeping a
 * running total. The first row supplies the header fields. Everything is packed into named report
 * parameters that SyReporteServicioImpl renders and returns as a Base64 string. The listing
 * methods pass straight through to the DAO. obtenerDiasPendientes reads the time-to-pay string as
 * two-digit years, months and days at positions 0, 2 and 4, and generarReporte uses it for one of
 * those parameters.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using net.ralbezo.spring.framework.constante;
using net.ralbezo.spring.framework.core;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.core.dominio.dto;
using net.ralbezo.spring.framework.web.servicio.impl;
using net.ralbezo.spring.planilla.dao.impl;
using net.ralbezo.spring.planilla.dominio;
using net.ralbezo.spring.sistema.constante;
using net.ralbezo.spring.sistema.dao.impl;
using net.ralbezo.spring.sistema.dominio.dto;
using net.ralbezo.spring.sistema.servicio.impl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using net.ralbezo.spring.rrhh.dao.impl;


namespace net.ralbezo.spring.planilla.servicio.impl {
    public class PrCtsServicioImpl : GenericoServicioImpl {

        IServiceProvider servicioProveedor;
        PrCtsDaoImpl prCtsDao;
        SyReportearchivoDaoImpl syReportearchivoDao;
        SyReporteServicioImpl syReporteServicio;
        EmpleadomastDaoImpl empleadomastDao;
        PrPlanillaempleadoDaoImpl prPlanillaempleadoDao;

        /// <summary>
        /// Collaborators are resolved once here with GetService, which returns null for an
        /// unregistered type, so a missing registration only shows up when a method dereferences
        /// that field.
        /// </summary>
        public PrCtsServicioImpl(IServiceProvider _servicioProveedor, IHttpContextAccessor _httpContextAccessor) : base(_servicioProveedor, _httpContextAccessor) {
            this.servicioProveedor = _servicioProveedor;

            this.syReportearchivoDao = servicioProveedor.GetService<SyReportearchivoDaoImpl>();
            this.prCtsDao = servicioProveedor.GetService<PrCtsDaoImpl>();
            this.syReporteServicio = servicioProveedor.GetService<SyReporteServicioImpl>();
            this.empleadomastDao = servicioProveedor.GetService<EmpleadomastDaoImpl>(); 
            this.prPlanillaempleadoDao = servicioProveedor.GetService<PrPlanillaempleadoDaoImpl>();
        }

        /// <summary>
        /// Returns the rendered report as Base64. If the DAO returns no rows, dtoCts stays null, no
        /// parameters are added, and the report is still executed with an empty parameter list.
        /// </summary>
        public string generarReporte(UsuarioActual usuario, PrCtsPk pk, ConstanteReporte.FormatoSalia formatoSalida) {
            DtoReporteParametro reporteParametro = new DtoReporteParametro(ConstanteReporte.APLICACION_CODIGO_SPRINGNET, ConstanteReporte.CODIGO_REPORTE_CTS);
            reporteParametro.FormatoSalida = formatoSalida;
            List<ParametroPersistenciaGenerico> parametroList = new List<ParametroPersistenciaGenerico>();

            // The certificate is identified by its number, the employee and the company; each
            // returned row is one detail concept of the same certificate.
            List<DtoCts> cts = this.prCtsDao.listarCertificado(pk.Numerocts, pk.Empleado, pk.Companiasocio);

            DtoCts dtoCts = null;
            StringBuilder detalleConcepto = new StringBuilder("");
            decimal totalDetalle = 0;

            if (!UValidador.esListaVacia(cts)){
                foreach (var itemCts in cts){
                    // Each concept becomes a table row: the description cell spans four columns
                    // and the amount goes in a right-aligned last cell.
                    detalleConcepto.Append("<tr><td style='padding-top:5px' class='valor margenIzquierda soloBordeIzquierda' colspan='4'>").Append(itemCts.descripcion).Append("</td>");
                    detalleConcepto.Append("<td style='padding-top:5px' class='valor negrita sinBordes' colspan='1'>");
                    
                    // The pattern groups thousands and keeps two decimals; under a culture with
                    // comma grouping and dot decimals, 1234.5 becomes 1,234.50.
                    detalleConcepto.Append("<td style='padding-top:5px' class='valor textoDerecha soloBordeDerecha margenDerecha' colspan='1'>").Append(string.Format("{0:#,###,##0.00}", itemCts.detallemontolocal)).Append("</tr>");

                    // The sum of all detail amounts is sent separately as p_total_detalle,
                    // formatted with the same pattern.
                    totalDetalle += itemCts.detallemontolocal;
                }

                if (cts.Count > 0){
                    // Only the first row feeds the header fields; later rows contribute only their
                    // description and amount lines.
                    dtoCts = cts[0];
                }
            }

            String codigoCia = pk.Companiasocio.Substring(0, pk.Companiasocio.Length - 2);
            
            string nombreResponsable = "";

            //--------------DATOS RESPONSABLE CTS -------------
            nombreResponsable = null;

            string responsableNombreCts = "";
            string responsableCargoCts = "";
            if (nombreResponsable != null) {
                net.ralbezo.spring.core.dominio.dto.DtoEmpleadoBasico responsable;
                responsable = this.empleadomastDao.obtenerInformacionPorIdPersona(0, "0");
                if (responsable != null) {
                    responsableNombreCts = responsable.PersonaNombre;
                    responsableCargoCts = responsable.PuestoEmpresaNombre;
                }
            }


            // Every parameter below depends on dtoCts, so none of them is set when the certificate
            // has no rows.
            if (dtoCts != null) {
                parametroList.Add(new ParametroPersistenciaGenerico("p_empleador_nombre", ConstanteUtil.TipoDato.LETRAS, responsableNombreCts));
                parametroList.Add(new ParametroPersistenciaGenerico("p_empleador_cargo", ConstanteUtil.TipoDato.UPPERCASE, responsableCargoCts));
                parametroList.Add(new ParametroPersistenciaGenerico("p_empleador", ConstanteUtil.TipoDato.LETRAS, dtoCts.empleador));
                // Null dates become an empty string; otherwise the day and month are zero-padded.
                // The slash in the pattern is replaced by the current culture's date separator.
                parametroList.Add(new ParametroPersistenciaGenerico("p_fecha", ConstanteUtil.TipoDato.UPPERCASE, dtoCts.fechaPago == null ? "" : dtoCts.fechaPago.Value.ToString("dd/MM/yyyy")));
                parametroList.Add(new ParametroPersistenciaGenerico("p_direccion", ConstanteUtil.TipoDato.LETRAS, dtoCts.direccion));
                parametroList.Add(new ParametroPersistenciaGenerico("p_fecha_inicio", ConstanteUtil.TipoDato.LETRAS, dtoCts.fechaInicio == null ? "" : dtoCts.fechaInicio.Value.ToString("dd/MM/yyyy")));
                parametroList.Add(new ParametroPersistenciaGenerico("p_fecha_fin", ConstanteUtil.TipoDato.LETRAS, dtoCts.fechaFin == null ? "" : dtoCts.fechaFin.Value.ToString("dd/MM/yyyy")));
                parametroList.Add(new ParametroPersistenciaGenerico("p_banco_nombre", ConstanteUtil.TipoDato.LETRAS, dtoCts.bancoNombre));
                parametroList.Add(new ParametroPersistenciaGenerico("p_numero_cuenta", ConstanteUtil.TipoDato.LETRAS, dtoCts.numeroCuentaCts));
                parametroList.Add(new ParametroPersistenciaGenerico("p_fecha_ingreso", ConstanteUtil.TipoDato.LETRAS, dtoCts.fechaIngreso == null ? "" : dtoCts.fechaIngreso.Value.ToString("dd/MM/yyyy")));
                parametroList.Add(new ParametroPersistenciaGenerico("p_empleado", ConstanteUtil.TipoDato.NUMEROSNATURALES, dtoCts.empleado));
                parametroList.Add(new ParametroPersistenciaGenerico("p_nombre_completo", ConstanteUtil.TipoDato.LETRAS, dtoCts.nombreCompleto));
                parametroList.Add(new ParametroPersistenciaGenerico("p_fecha_cese", ConstanteUtil.TipoDato.LETRAS, dtoCts.fechaCese == null ? "" : dtoCts.fechaCese.Value.ToString("dd/MM/yyyy")));
                parametroList.Add(new ParametroPersistenciaGenerico("p_cargo", ConstanteUtil.TipoDato.LETRAS, dtoCts.cargo));

                // The raw time-to-pay code is shown with a days suffix, for example "000615 Días".
                parametroList.Add(new ParametroPersistenciaGenerico("p_tiempo_cancelar", ConstanteUtil.TipoDato.LETRAS, dtoCts.tiempoACancelar + " Días"));
                // The date parts are not padded, so the fifth day of the third month gives "5" and
                // "3".
                parametroList.Add(new ParametroPersistenciaGenerico("p_dia_inicio", ConstanteUtil.TipoDato.LETRAS, dtoCts.fechaInicio == null ? "" : dtoCts.fechaInicio.Value.Day.ToString()));
                parametroList.Add(new ParametroPersistenciaGenerico("p_mes_inicio", ConstanteUtil.TipoDato.LETRAS, dtoCts.fechaInicio == null ? "" : dtoCts.fechaInicio.Value.Month.ToString()));
                parametroList.Add(new ParametroPersistenciaGenerico("p_anio_inicio", ConstanteUtil.TipoDato.LETRAS, dtoCts.fechaInicio == null ? "" : dtoCts.fechaInicio.Value.Year.ToString()));
                parametroList.Add(new ParametroPersistenciaGenerico("p_dia_fin", ConstanteUtil.TipoDato.LETRAS, dtoCts.fechaFin == null ? "" : dtoCts.fechaFin.Value.Day.ToString()));
                parametroList.Add(new ParametroPersistenciaGenerico("p_mes_fin", ConstanteUtil.TipoDato.LETRAS, dtoCts.fechaFin == null ? "" : dtoCts.fechaFin.Value.Month.ToString()));
                parametroList.Add(new ParametroPersistenciaGenerico("p_anio_fin", ConstanteUtil.TipoDato.LETRAS, dtoCts.fechaFin == null ? "" : dtoCts.fechaFin.Value.Year.ToString()));
                parametroList.Add(new ParametroPersistenciaGenerico("p_dias_pendientes", ConstanteUtil.TipoDato.LETRAS, obtenerDiasPendientes(dtoCts.tiempoACancelar)));
                // For a code such as "010203", days come from positions 4–5 (3), months from 2–3
                // (2) and years from 0–1 (1). Convert.ToInt32 drops the leading zeros. An empty
                // code gives "". A code shorter than six characters, or with non-digits in these
                // positions, throws.
                parametroList.Add(new ParametroPersistenciaGenerico("p_total_dias", ConstanteUtil.TipoDato.LETRAS, UString.estaVacio(dtoCts.tiempoACancelar) ? "" : (Convert.ToInt32(dtoCts.tiempoACancelar.Substring(4, 2))).ToString()));
                parametroList.Add(new ParametroPersistenciaGenerico("p_total_meses", ConstanteUtil.TipoDato.LETRAS, UString.estaVacio(dtoCts.tiempoACancelar) ? "" : (Convert.ToInt32(dtoCts.tiempoACancelar.Substring(2, 2))).ToString()));
                parametroList.Add(new ParametroPersistenciaGenerico("p_total_anios", ConstanteUtil.TipoDato.LETRAS, UString.estaVacio(dtoCts.tiempoACancelar) ? "" : (Convert.ToInt32(dtoCts.tiempoACancelar.Substring(0, 2))).ToString()));

                parametroList.Add(new ParametroPersistenciaGenerico("p_moneda", ConstanteUtil.TipoDato.LETRAS, dtoCts.monedaCuentaCTS));

                parametroList.Add(new ParametroPersistenciaGenerico("moneda", ConstanteUtil.TipoDato.LETRAS, dtoCts.monedaDescripcionLargaCuentaCTS));
                // Null amounts are shown as 0.00 rather than left blank.
                parametroList.Add(new ParametroPersistenciaGenerico("p_remuneracion_computable", ConstanteUtil.TipoDato.LETRAS, string.Format("{0:#,###,##0.00}", dtoCts.indemnizacionAnual == null ? 0.0M : dtoCts.indemnizacionAnual)));
                parametroList.Add(new ParametroPersistenciaGenerico("p_monto_cts", ConstanteUtil.TipoDato.LETRAS, string.Format("{0:#,###,##0.00}", dtoCts.montoLocal == null ? 0.0M : dtoCts.montoLocal)));
                parametroList.Add(new ParametroPersistenciaGenerico("p_interes", ConstanteUtil.TipoDato.LETRAS, string.Format("{0:#,###,##0.00}", dtoCts.montoInteres == null ? 0.0M : dtoCts.montoInteres)));
                parametroList.Add(new ParametroPersistenciaGenerico("p_retencion_judicial", ConstanteUtil.TipoDato.LETRAS, string.Format("{0:#,###,##0.00}", dtoCts.retencionJudicial == null ? 0.0M : dtoCts.retencionJudicial)));
                parametroList.Add(new ParametroPersistenciaGenerico("p_monto_cancelar", ConstanteUtil.TipoDato.LETRAS, string.Format("{0:#,###,##0.00}", dtoCts.montoCancelar == null ? 0.0M : dtoCts.montoCancelar)));
                parametroList.Add(new ParametroPersistenciaGenerico("p_monto_depositar", ConstanteUtil.TipoDato.LETRAS, string.Format("{0:#,###,##0.00}", dtoCts.montoDepositar == null ? 0.0M : dtoCts.montoDepositar)));
                // The exchange rate is passed unformatted, unlike the other amounts.
                parametroList.Add(new ParametroPersistenciaGenerico("p_tipocambio", ConstanteUtil.TipoDato.DECIMALES, dtoCts.tipoCambio));
                parametroList.Add(new ParametroPersistenciaGenerico("p_monto_nombre", ConstanteUtil.TipoDato.LETRAS, ""));
                parametroList.Add(new ParametroPersistenciaGenerico("p_responsable_firma", ConstanteUtil.TipoDato.LETRAS, dtoCts.empleador));
                parametroList.Add(new ParametroPersistenciaGenerico("p_empleado_firma", ConstanteUtil.TipoDato.LETRAS, dtoCts.nombreCompleto));
                parametroList.Add(new ParametroPersistenciaGenerico("p_documento", ConstanteUtil.TipoDato.LETRAS, dtoCts.documento));
                parametroList.Add(new ParametroPersistenciaGenerico("p_ruc", ConstanteUtil.TipoDato.LETRAS, dtoCts.ruc));

                // This uses montoLocal, not montoDepositar, even though the parameter name
                // mentions depositing.
                parametroList.Add(new ParametroPersistenciaGenerico("p_monto_depositar_basico", ConstanteUtil.TipoDato.LETRAS, UDecimal.obtenerMonto2DecimalesDef0(dtoCts.montoLocal)));

                // The responsible employee's code comes from the parameter RESPONSCTS under "PR",
                // keyed by the first six characters of the user's company code. A company code
                // shorter than six characters makes Substring throw.
                int? codigoEncargadoPlanillas = (int?)this.prPlanillaempleadoDao.parametroObtenerValorInteger("RESPONSCTS", "PR", usuario.CompaniaCodigo.Substring(0,6));
                // When the parameter is missing, neither responsible parameter is added. When the
                // parameter exists but the employee is not found, both are added as empty strings.
                if (codigoEncargadoPlanillas != null) {
                    net.ralbezo.spring.core.dominio.dto.DtoEmpleadoBasico responsablePlanilla = this.prPlanillaempleadoDao.obtenerDatosBasicosDelResponsable(Convert.ToInt32(codigoEncargadoPlanillas), usuario.CompaniaCodigo);
                    if (responsablePlanilla != null) {
                        parametroList.Add(new ParametroPersistenciaGenerico("p_nombre_responsable", ConstanteUtil.TipoDato.LETRAS, responsablePlanilla.PersonaNombre));
                        parametroList.Add(new ParametroPersistenciaGenerico("p_cargo_responsable", ConstanteUtil.TipoDato.LETRAS, responsablePlanilla.PuestoEmpresaNombre));
                    }
                    else {
                        parametroList.Add(new ParametroPersistenciaGenerico("p_nombre_responsable", ConstanteUtil.TipoDato.LETRAS, ""));
                        parametroList.Add(new ParametroPersistenciaGenerico("p_cargo_responsable", ConstanteUtil.TipoDato.LETRAS, ""));
                    }
                }

                parametroList.Add(new ParametroPersistenciaGenerico("p_area", ConstanteUtil.TipoDato.LETRAS, dtoCts.unidadNegocioAsignada));

                // A null deposit amount is treated as zero before it is converted to its written
                // form.
                parametroList.Add(new ParametroPersistenciaGenerico("p_monto_depositar_s", ConstanteUtil.TipoDato.LETRAS, UString.obtenerNombreMonto(dtoCts.montoDepositar ?? 0.0M)));
                // The logo and the CTS signature images are fetched for the certificate's company,
                // not the current user's company.
                parametroList.Add(new ParametroPersistenciaGenerico("p_url_logo", ConstanteUtil.TipoDato.LETRAS, this.syReporteServicio.obtenerImagenComoCadena(pk.Companiasocio, ConstanteReporte.TipoImagen.LOGO, null, ConstanteReporte.CODIGO_IMAGEN_FORMATO)));
                parametroList.Add(new ParametroPersistenciaGenerico("p_url_firma", ConstanteUtil.TipoDato.LETRAS, this.syReporteServicio.obtenerImagenComoCadena(pk.Companiasocio, ConstanteReporte.TipoImagen.FIRMA, null, ConstanteReporte.CODIGO_FIRMA_CTS)));
                // The HTML rows built in the loop are passed as the StringBuilder itself.
                parametroList.Add(new ParametroPersistenciaGenerico("p_detalle_concepto", ConstanteUtil.TipoDato.LETRAS, detalleConcepto));
                parametroList.Add(new ParametroPersistenciaGenerico("p_total_detalle", ConstanteUtil.TipoDato.DECIMALES, string.Format("{0:#,###,##0.00}", totalDetalle)));
            }


            // The first argument is null and the report is selected by the application and report
            // codes set in reporteParametro.
            return this.syReporteServicio.ejecutarReporteComoBase64(null, reporteParametro, parametroList);

        }

        /// <summary>
        /// Lists the paid periods for the logged-in user, using their person code as the employee
        /// id and their company code. Convert.ToInt32 throws if the person code is not numeric.
        /// </summary>
        public  List<DtoTablaEntero> listarPeriodoPagadoPorEmpleado(UsuarioActual usuarioActual) {
            int idEmpleado = Convert.ToInt32(usuarioActual.PersonaCodigo);
            string codigoCiaSocio = usuarioActual.CompaniaCodigo;
            return prCtsDao.listarPeriodoPagadoPorEmpleado(idEmpleado, codigoCiaSocio);
        }

        /// <summary>
        /// Paging and filtering are done entirely by the DAO, which fills and returns the paging
        /// object.
        /// </summary>
        public ParametroPaginacionGenerico listarPorEmpleado(ParametroPaginacionGenerico paginacion, FiltroPaginacionCtsPorEmpleado filtro) {
            return this.prCtsDao.listarPorEmpleado(paginacion, filtro);
        }

        /// <summary>
        /// Returns the day count only when the month part is exactly 6 and the day part is
        /// positive; otherwise returns "0", and an empty input returns "". For example, "000615"
        /// gives "15", "000515" gives "0" and "000600" gives "0". The year part is never read.
        /// </summary>
        public String obtenerDiasPendientes(String tiempoCancelar) {
            string diasPendientes = "";
            if (!UString.estaVacio(tiempoCancelar)) {
                int mesCts = Convert.ToInt32(tiempoCancelar.Substring(2, 2));
                int diasCts = Convert.ToInt32(tiempoCancelar.Substring(4, 2));

                if (mesCts == 6 && diasCts > 0) {
                    diasPendientes = diasCts.ToString();
                }
                else {
                    diasPendientes = "0";
                }
            }
            return diasPendientes;
        }
       
    }
}
