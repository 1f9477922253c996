/*
 * Builds an employee's pay slip as a base64 report and serves a set of payroll lookups that mostly
 * pass straight through to the payroll DAO. generarFormato is the main path. It reads one general
 * row for the slip key, then the concept detail and time rows. It turns income and deduction
 * concepts into an HTML table string, collects employer contributions into four fixed slots plus a
 * total, and fills a long list of named report parameters before handing them to the report
 * service. enviarObservacion posts the user's observation as an email to an external mail API
 * using the caller's bearer token. The birthday and anniversary searches move their date filters
 * into one fixed year before querying.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using net.ralbezo.spring.core.dominio;
using net.ralbezo.spring.core.dominio.dto;
using net.ralbezo.spring.core.dominio.filtro;
using net.ralbezo.spring.core.dominio.Response;
using net.ralbezo.spring.framework.constante;
using net.ralbezo.spring.framework.core;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.core.dominio.dto;
using net.ralbezo.spring.framework.web.dto;
using net.ralbezo.spring.framework.web.servicio.impl;
using net.ralbezo.spring.planilla.dao.impl;
using net.ralbezo.spring.planilla.dominio;
using net.ralbezo.spring.planilla.dominio.dto;
using net.ralbezo.spring.planilla.dominio.filtro;
using net.ralbezo.spring.planilla.dto;
using net.ralbezo.spring.rrhh.dao.impl;
using net.ralbezo.spring.sistema.constante;
using net.ralbezo.spring.sistema.dominio;
using net.ralbezo.spring.sistema.dominio.dto;
using net.ralbezo.spring.sistema.servicio.impl;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace net.ralbezo.spring.planilla.servicio.impl
{
    /// <summary>
    /// The DAO and service instances are fetched once in the constructor and shared by every
    /// method. The class keeps no other state between calls.
    /// </summary>
    public class PrPlanillaempleadoServicioImpl : GenericoServicioImpl
    {
        /// <summary>
        /// The main data source: periods, slip header, detail and time rows, configuration
        /// parameters, and the plain listings.
        /// </summary>
        private PrPlanillaempleadoDaoImpl prPlanillaempleadoDao;
        private SyReporteServicioImpl syReporteServicio;
        private PrProcesoperiodoDaoImpl procesoperiodoDao;
        private EmpleadomastDaoImpl empleadomastDao;
        private PrPlanillaempleadoconceptoDaoImpl prPlanillaempleadoconceptoDao;
        private PrVacacionutilizacionDaoImpl prVacacionutilizacionDao;
        /// <summary>
        /// Read only by enviarObservacion, to get the base address of the mail API.
        /// </summary>
        private IConfiguration configuration;
        /// <summary>
        /// Each dependency is resolved with GetService, which returns null for an unregistered
        /// type. A missing registration therefore does not fail here; it fails later in whichever
        /// method first uses that field.
        /// </summary>
        public PrPlanillaempleadoServicioImpl(IConfiguration configuration,IServiceProvider _servicioProveedor, IHttpContextAccessor _httpContextAccessor) : base(_servicioProveedor, _httpContextAccessor)
        {
            // The logger category is the namespace plus the class name, which gives the same text
            // as the type's full name.
            logger = _servicioProveedor.GetService<ILoggerFactory>().CreateLogger(this.GetType().Namespace + "." + this.GetType().Name);
            prPlanillaempleadoDao = _servicioProveedor.GetService<PrPlanillaempleadoDaoImpl>();
            syReporteServicio = _servicioProveedor.GetService<SyReporteServicioImpl>();
            procesoperiodoDao = _servicioProveedor.GetService<PrProcesoperiodoDaoImpl>();
            empleadomastDao = _servicioProveedor.GetService<EmpleadomastDaoImpl>();
            prPlanillaempleadoconceptoDao = _servicioProveedor.GetService<PrPlanillaempleadoconceptoDaoImpl>();
            prVacacionutilizacionDao = _servicioProveedor.GetService<PrVacacionutilizacionDaoImpl>();
            this.configuration = configuration;
        }
        /// <summary>
        /// Plain pass-throughs to the DAO; the variants differ only in which query filters the
        /// employee's periods.
        /// </summary>
        public List<DtoTabla> listarPeriodoPorEmpleado(int idEmpleado)
        {
            return prPlanillaempleadoDao.listarPeriodoPorEmpleado(idEmpleado);
        }
        public List<DtoTabla> listarPeriodoPorEmpleadoProcesado(int idEmpleado)
        {
            return prPlanillaempleadoDao.listarPeriodoPorEmpleadoProcesado(idEmpleado);
        }
        public List<DtoTabla> listarPeriodoPorEmpleadoProcesadoAprobado(int idEmpleado)
        {
            return prPlanillaempleadoDao.listarPeriodoPorEmpleadoProcesadoAprobado(idEmpleado);
        }
        public List<DtoTabla> listarPeriodoPorEmpleadoProcesadoAprobadoParametroAnio(int idEmpleado)
        {
            // A string configuration parameter is read by its two keys and forwarded unchanged
            // with the employee id. The service does not check or parse it, so its format is
            // whatever the DAO expects.
            string anioInicio = prPlanillaempleadoDao.parametroObtenerValorCadena("PERINIBOLE", "PR");
            return prPlanillaempleadoDao.listarPeriodoPorEmpleadoProcesadoAprobadoParametroAnio(idEmpleado, anioInicio);
        }
        public List<DtoPlanillaEmpleado> listarPlanilla(FiltroPlanillaEmpleado filtro)
        {
            return prPlanillaempleadoDao.listarPlanilla(filtro);
        }

        /// <summary>
        /// Returns the slip rendered by the report service as a base64 string. The slip key must
        /// carry Periodo with at least six characters, year first then month. Example: "202403"
        /// gives p_fecha "03-2024". A shorter value throws ArgumentOutOfRangeException from
        /// Substring.
        /// </summary>
        public string generarFormato(PrPlanillaempleadoPk pk, ConstanteReporte.FormatoSalia formatoSalida, UsuarioActual usuario)
        {
            // The report is identified by application and report code. The requested output format
            // is stored on the same parameter object that is passed to the report call at the end.
            DtoReporteParametro reporteParametro = new DtoReporteParametro(ConstanteReporte.APLICACION_CODIGO_SPRINGNET, ConstanteReporte.CODIGO_REPORTE_BOLETA);
            reporteParametro.FormatoSalida = formatoSalida;

            List<ParametroPersistenciaGenerico> parametroPersistenciaGenerico = new List<ParametroPersistenciaGenerico>();
            // Only the first general row is used. If there is none, the method skips every slip
            // parameter and sends only p_dso.
            List <DtoBoletaEmpleado> dtoBoletaEmpleadoGeneral= prPlanillaempleadoDao.listarBoletaGeneral(pk);
            List<DtoBoletaEmpleado> dtoBoletaEmpleadoDetalle = new List<DtoBoletaEmpleado>();
            List<DtoBoletaEmpleado> dtoBoletaEmpleadoTiempo = new List<DtoBoletaEmpleado>();
            List<DtoBoletaEmpleado> dtoBoletaEmpleadoAporta = new List<DtoBoletaEmpleado>();
            DtoBoletaEmpleado dtoBoletaEmpleado = null;
            StringBuilder htmlConceptos = new StringBuilder("");
            StringBuilder htmlConceptosIngresos = new StringBuilder("<td valign='top' style='width: 50%;'><table style='font-size: 11px; width:100%'>");
            StringBuilder htmlConceptosEgresos = new StringBuilder("<td valign='top' style='width: 50%;'><table style='font-size: 11px; width:100%'>");
            StringBuilder htmlConceptosAportes = new StringBuilder("<td valign='top' style='width: 50%;'><table style='font-size: 11px; width:100%'>");
          

            int incrementoConceptosAportaPatron = 0;
            int incrementoConceptosAportaEmpleado = 0;

            // Sum of every employer-contribution amount, with a null amount counted as 0. It
            // becomes p_aporta_monto_5 even when more than four contributions exist.
            decimal totalAportePatronal = 0;

            if (dtoBoletaEmpleadoGeneral.Count > 0)
            {
                dtoBoletaEmpleado = dtoBoletaEmpleadoGeneral[0];
                // Detail rows are requested in the payment currency taken from the general row, so
                // amounts shown in the table match that currency.
                dtoBoletaEmpleadoDetalle = prPlanillaempleadoDao.listarBoletaDetalle(pk,dtoBoletaEmpleado.monedaPago);
                dtoBoletaEmpleadoTiempo = prPlanillaempleadoDao.listarBoletaTiempo(pk);

                if (dtoBoletaEmpleadoDetalle.Count > 0)
                {
                   
                    // Each detail row is routed by its type code. "IN" and "DE" rows become table
                    // rows, "PA" rows become contributions, and rows with any other code are
                    // ignored. The three codes are distinct, so a row takes at most one branch.
                    foreach (DtoBoletaEmpleado dtoBoletaEmpleadoDet in dtoBoletaEmpleadoDetalle)
                    {
                      
                        ///CONCEPTOS DE TIPO INGRESO
                        if (dtoBoletaEmpleadoDet.descConceptoIdTipo == "IN")
                        {
                            // An income row has five cells: name, quantity, amount in the income
                            // column, an empty deduction column, and balance. Quantity and amount
                            // are both formatted to two decimals.
                            htmlConceptos.Append("<tr style ='border : 0px; text-align : right' >");
                            htmlConceptos.Append("<td style ='padding-left:5px;padding-top: 5px;border : 0px; width:30%; text-align : left'>").Append(dtoBoletaEmpleadoDet.descConceptoNombre).Append("</td>");
                            htmlConceptos.Append("<td style ='padding-top: 5px;border : 0px; width:15%;'>").Append(UDecimal.obtenerMonto2Decimales(dtoBoletaEmpleadoDet.descCantidad)).Append("</td>");
                            htmlConceptos.Append("<td style ='padding-top: 5px;border : 0px; width:15%;'>").Append(UDecimal.obtenerMonto2Decimales(dtoBoletaEmpleadoDet.descMonto)).Append("</td>");
                            htmlConceptos.Append("<td style ='padding-top: 5px;border : 0px; width:15%;'></td>");
                            // The balance cell is filled only for a positive balance. A null, zero
                            // or negative balance leaves the cell empty, which keeps the row at
                            // five cells.
                            if (dtoBoletaEmpleadoDet.descSaldo > 0 && dtoBoletaEmpleadoDet.descSaldo != null)
                            {
                                htmlConceptos.Append("<td style ='padding-top: 5px;border : 0px; width:15%;'>").Append(UDecimal.obtenerMonto2Decimales(dtoBoletaEmpleadoDet.descSaldo)).Append("</td>");
                            }else
                            {
                                htmlConceptos.Append("<td style ='padding-top: 5px;border : 0px; width:15%;'>").Append("</td>");
                            }
                        }
                        ///CONCEPTOS DE TIPO EGRESO
                        if (dtoBoletaEmpleadoDet.descConceptoIdTipo == "DE")
                        {
                            // A deduction with a null or zero amount produces no row at all. A
                            // nonzero one puts its amount in the fourth cell, under the deduction
                            // column, leaving quantity and income empty.
                            if (dtoBoletaEmpleadoDet.descMonto != null && dtoBoletaEmpleadoDet.descMonto != 0)
                            {
                                htmlConceptos.Append("<tr style ='padding-top: 5px;border : 0px; text-align : right' >");
                                htmlConceptos.Append("<td style ='padding-left:5px;padding-top: 5px;border : 0px; width:30%; text-align : left'>").Append(dtoBoletaEmpleadoDet.descConceptoNombre).Append("</td>");
                                htmlConceptos.Append("<td style ='padding-top: 5px;border : 0px; width:15%;'></td>");
                                htmlConceptos.Append("<td style ='padding-top: 5px;border : 0px; width:15%;'></td>");
                                htmlConceptos.Append("<td style ='padding-top: 5px;border : 0px; width:15%;'>").Append(UDecimal.obtenerMonto2Decimales(dtoBoletaEmpleadoDet.descMonto)).Append("</td>");
                                if (dtoBoletaEmpleadoDet.descSaldo > 0 && dtoBoletaEmpleadoDet.descSaldo != null)
                                {
                                    htmlConceptos.Append("<td style ='padding-top: 5px;border : 0px; width:15%;'>").Append(UDecimal.obtenerMonto2Decimales(dtoBoletaEmpleadoDet.descSaldo)).Append("</td>");
                                }
                                else
                                {
                                    htmlConceptos.Append("<td style ='padding-top: 5px;border : 0px; width:15%;'>").Append("</td>");
                                }
                            }
                        }
                        ///CONCEPTOS DE PATRONAL
                        if (dtoBoletaEmpleadoDet.descConceptoIdTipo == "PA")
                        {
                            // Only the name and amount are copied into a new object for the
                            // contribution slots filled further down.
                            DtoBoletaEmpleado det = new DtoBoletaEmpleado();
                            det.descConceptoNombre = dtoBoletaEmpleadoDet.descConceptoNombre;
                            det.descMonto = dtoBoletaEmpleadoDet.descMonto;
                            // For example, contributions of 120.50, null and 30.00 give a total of
                            // 150.50.
                            totalAportePatronal= totalAportePatronal+(dtoBoletaEmpleadoDet.descMonto ?? 0);
                            dtoBoletaEmpleadoAporta.Add(det);
                        }
                    }
                }
                if(dtoBoletaEmpleado != null)
                {
                    //DETALLE GENERAL
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_banco", ConstanteUtil.TipoDato.CADENA, UString.estaVacio(dtoBoletaEmpleado.desbanco) ? "&nbsp;" : dtoBoletaEmpleado.desbanco));
                    // The account line gets a "Cta Abono " prefix when an account exists.
                    // Otherwise it is a non-breaking space, like an empty bank name, so the cell
                    // still renders.
                    if (!UString.estaVacio(dtoBoletaEmpleado.cuenta))
                    {
                        parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_cuenta", ConstanteUtil.TipoDato.CADENA, "Cta Abono " + dtoBoletaEmpleado.cuenta));
                    }else
                    {
                        parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_cuenta", ConstanteUtil.TipoDato.CADENA, "&nbsp;"));
                    }
                    // Month and year are swapped from the period: "202403" becomes "03-2024".
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_fecha", ConstanteUtil.TipoDato.CADENA, pk.Periodo.Substring(4, 2) + "-" + pk.Periodo.Substring(0, 4)));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_nacionalidad", ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleado.nacionalidad));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_departamento", ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleado.departamento));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_provincia", ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleado.provincia));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_distrito", ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleado.distrito));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_compania", ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleado.compania));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_direccion", ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleado.direccioncomun));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_direccion_adicional", ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleado.direccionadicional));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_ruc", ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleado.documentofiscal));
                    // The period title combines a month name, the year and the DAO's period text.
                    // See obtenerPeriodoBoleta.
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_titulo_periodo", ConstanteUtil.TipoDato.CADENA, obtenerPeriodoBoleta(pk.Tipoproceso, pk.Periodo,pk.Companiasocio)));
                    // The week text is never null, because obtenerPeriodoSemana turns null into
                    // "". The "Semana : " label below is sent only when that text is non-empty, so
                    // an empty week shows no label.
                    string periodoSemana=obtenerPeriodoSemana(pk.Tipoproceso, pk.Periodo, pk.Tipoplanilla);
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_titulo_periodo_semana", ConstanteUtil.TipoDato.CADENA, periodoSemana));
                    if (!UString.estaVacio(periodoSemana))
                    {
                        parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_titulo_periodo_semana_2", ConstanteUtil.TipoDato.CADENA, "Semana : "));
                    }
                    else
                    {
                        parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_titulo_periodo_semana_2", ConstanteUtil.TipoDato.CADENA, ""));
                    }
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_eps", ConstanteUtil.TipoDato.CADENA, UDecimal.obtenerMonto2DecimalesDef0(dtoBoletaEmpleado.epsempresa)));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_essaluld", ConstanteUtil.TipoDato.CADENA, UDecimal.obtenerMonto2DecimalesDef0(dtoBoletaEmpleado.essalud)));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_DiasNoTrabNoSub", ConstanteUtil.TipoDato.CADENA, UDecimal.obtenerMonto2DecimalesDef0(dtoBoletaEmpleado.DiasNoTrabNoSub)));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_empleado", ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleado.empleado));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_nombre_completo", ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleado.nombreCompleto));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_tipo_planilla", ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleado.tipoPlanillaNombre));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_documento", ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleado.documento));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_cargo", ConstanteUtil.TipoDato.HTML, dtoBoletaEmpleado.puestoDescripcion));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_flag_confianza", ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleado.flagConfianza));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_sede", ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleado.sucursal));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_sueldo_jornal", ConstanteUtil.TipoDato.CADENA, UDecimal.obtenerMonto2Decimales(dtoBoletaEmpleado.sueldoBasicoLocal)));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_centro_costo", ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleado.centroCostodescripcion));
                    // A missing entry date is sent as "00/00/0000", while a missing cease date or
                    // vacation date is sent as an empty string.
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_fecha_ingreso", ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleado.fechaIngresoBoleta.HasValue? dtoBoletaEmpleado.fechaIngresoBoleta.Value.ToString("dd/MM/yyyy") : "00/00/0000"));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_fecha_cese", ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleado.fechaCeseBoleta.HasValue ? dtoBoletaEmpleado.fechaCeseBoleta.Value.ToString("dd/MM/yyyy") : ""));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_monto_empresa", ConstanteUtil.TipoDato.CADENA, UDecimal.obtenerMonto2Decimales(dtoBoletaEmpleado.epsempresa)));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_monto_essalud", ConstanteUtil.TipoDato.CADENA, UDecimal.obtenerMonto2Decimales(dtoBoletaEmpleado.essalud)));
                    // The pattern groups thousands and keeps two decimals, so 1234.5 becomes
                    // "1,234.50" with the current culture's separators. A null count is replaced
                    // by 0 first and prints "0.00".
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_dia_subsidiados", ConstanteUtil.TipoDato.CADENA, string.Format("{0:#,###,##0.00}", dtoBoletaEmpleado.diasSubsidiados == null ? 0 : dtoBoletaEmpleado.diasSubsidiados)));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_dias_trabajados", ConstanteUtil.TipoDato.CADENA, string.Format("{0:#,###,##0.00}", dtoBoletaEmpleado.diasTrabajados == null ? 0:dtoBoletaEmpleado.diasTrabajados)));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_horas_trabajadas", ConstanteUtil.TipoDato.CADENA, !UInteger.esCeroOrNulo(dtoBoletaEmpleado.horasTrabajadas) ? dtoBoletaEmpleado.horasTrabajadas.ToString() : ""));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_tipo_contrato", ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleado.tipoContratoNombre));
                    // The pension fund name is looked up by code through the employee DAO rather
                    // than read from the general row.
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_afp", ConstanteUtil.TipoDato.CADENA, empleadomastDao.obtenerAfp(dtoBoletaEmpleado.codigoAfp)));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_numero_afp", ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleado.numeroAfp));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_tipo_actividad", ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleado.tipoActividad));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_vacaciones_desde", ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleado.vacacionDesde.HasValue ? dtoBoletaEmpleado.vacacionDesde.Value.ToString("dd/MM/yyyy") : ""));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_vacaciones_hasta", ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleado.vacacionHasta.HasValue ? dtoBoletaEmpleado.vacacionHasta.Value.ToString("dd/MM/yyyy") : ""));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_periodo_vacacion", ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleado.periodoinicio + " - " + dtoBoletaEmpleado.periodofin));
  
                    // The responsible person's employee code is an integer parameter looked up
                    // with the first six characters of the user's company code. That code must
                    // therefore have at least six characters, and the user must be a
                    // UsuarioSeguridad, or the cast throws.
                    decimal? codigoResponsable = prPlanillaempleadoDao.parametroObtenerValorInteger("RESPONSBOL", "PR", ((UsuarioSeguridad)usuario).CompaniaCodigo.Substring(0, 6));
                    // When the parameter is null, neither p_nombre_responsable nor
                    // p_cargo_responsable is added. When the parameter exists but no employee
                    // matches it, both are added as empty strings.
                    if (codigoResponsable != null)
                    {
                        DtoEmpleadoBasico responsable = prPlanillaempleadoDao.obtenerDatosBasicosDelResponsable(Convert.ToInt32(codigoResponsable), ((UsuarioSeguridad)usuario).CompaniaCodigo);
                        if (responsable != null)
                        {
                            parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_nombre_responsable", ConstanteUtil.TipoDato.CADENA, responsable.PersonaNombre));
                            parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_cargo_responsable", ConstanteUtil.TipoDato.CADENA, responsable.PuestoEmpresaNombre));
                        }
                        else
                        {
                            parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_nombre_responsable", ConstanteUtil.TipoDato.CADENA, ""));
                            parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_cargo_responsable", ConstanteUtil.TipoDato.CADENA, ""));
                        }


                    }
                    // The signature block repeats the company, tax document, employee name and
                    // document already sent above, under separate parameter names.
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_compania_firma", ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleado.compania));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_ruc_firma", ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleado.documentofiscal));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_nombre_firma", ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleado.nombreCompleto));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_documento_firma", ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleado.documento));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_total_ingresos", ConstanteUtil.TipoDato.CADENA, UDecimal.obtenerMonto2DecimalesDef0(dtoBoletaEmpleado.totalIngresos)));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_total_egresos", ConstanteUtil.TipoDato.CADENA, UDecimal.obtenerMonto2DecimalesDef0(dtoBoletaEmpleado.totalEgresos)));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_total_neto", ConstanteUtil.TipoDato.CADENA, UDecimal.obtenerMonto2DecimalesDef0(dtoBoletaEmpleado.totalNeto)));
                    // The amount in words is built from the net total followed directly by the
                    // currency name. The net total is cast to decimal here, so it must have a
                    // value.
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_nombre_monto", ConstanteUtil.TipoDato.CADENA, UString.obtenerNombreMonto((decimal)dtoBoletaEmpleado.totalNeto) + dtoBoletaEmpleado.monedaNombre));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_empleado_cargo", ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleado.puestoDescripcion));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_empleado_direccion", ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleado.direccion));
                    // The first six characters of the period select the month whose signature
                    // image is requested.
                    string mesBoleta=pk.Periodo.Substring(0, 6);
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_url_logo", ConstanteUtil.TipoDato.CADENA, syReporteServicio.obtenerImagenComoCadena(pk.Companiasocio, ConstanteReporte.TipoImagen.LOGO, null, ConstanteReporte.CODIGO_IMAGEN_FORMATO)));
                    // Only process type "NO0" gets a signature image. Every other process type
                    // sends an empty p_url_firma.
                    if (pk.Tipoproceso.Equals("NO0"))
                    {
                        parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_url_firma", ConstanteUtil.TipoDato.CADENA, syReporteServicio.obtenerImagenComoCadena(pk.Companiasocio, ConstanteReporte.TipoImagen.FIRMA,mesBoleta, ConstanteReporte.CODIGO_FIRMA_BOLETA)));
                    }
                    else
                    {
                        parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_url_firma", ConstanteUtil.TipoDato.CADENA, ""));
                    }
                    // Slot 5 holds the total of all contributions, not a fifth concept.
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_aporta_monto_5", ConstanteUtil.TipoDato.CADENA,string.Format("{0:#,###,##0.00}", totalAportePatronal)));
                    parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_conceptos", ConstanteUtil.TipoDato.CADENA, htmlConceptos));

                    // The template has exactly four contribution slots. With two contributions,
                    // slots 1–2 are filled and slots 3–4 get empty strings. With six, only the
                    // first four are shown, yet the slot-5 total still includes all six.
                    if (dtoBoletaEmpleadoAporta.Count > 0)
                    {
                        for (int i = 0; i < 4 ; i++)
                        {
                            if (dtoBoletaEmpleadoAporta.Count < i + 1)
                            {
                                parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_aporta_concepto_" + (i + 1), ConstanteUtil.TipoDato.CADENA, ""));
                                parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_aporta_monto_" + (i + 1), ConstanteUtil.TipoDato.CADENA, ""));
                            }
                            else
                            {
                                parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_aporta_concepto_" + (i + 1), ConstanteUtil.TipoDato.CADENA, dtoBoletaEmpleadoAporta[i].descConceptoNombre));
                                parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_aporta_monto_" + (i + 1), ConstanteUtil.TipoDato.CADENA, UDecimal.obtenerMonto2Decimales(dtoBoletaEmpleadoAporta[i].descMonto)));
                            }
                        }

                    }
                    else
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_aporta_concepto_" + (i + 1), ConstanteUtil.TipoDato.CADENA, ""));
                            parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_aporta_monto_" + (i + 1), ConstanteUtil.TipoDato.CADENA, ""));
                        }
                    }
                    // Each time row whose concept id matches one of the listed codes becomes its
                    // named parameter, holding the quantity formatted to two decimals. Ids that
                    // match no code are ignored. A repeated id adds a second entry with the same
                    // name.
                    if (dtoBoletaEmpleadoTiempo.Count > 0)
                    {
                        foreach (DtoBoletaEmpleado dtoEmpleadoTiempo in dtoBoletaEmpleadoTiempo)
                        {
                            if (dtoEmpleadoTiempo.descConceptoId == "0050")
                            {
                                parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_extra_25", ConstanteUtil.TipoDato.ENTERO, UDecimal.obtenerMonto2Decimales(dtoEmpleadoTiempo.descCantidad)));
                            }
                            if (dtoEmpleadoTiempo.descConceptoId == "0080")
                            {
                                parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_extra_50", ConstanteUtil.TipoDato.ENTERO, UDecimal.obtenerMonto2Decimales(dtoEmpleadoTiempo.descCantidad)));
                            }
                            if (dtoEmpleadoTiempo.descConceptoId == "0060")
                            {
                                parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_extra_35", ConstanteUtil.TipoDato.ENTERO, UDecimal.obtenerMonto2Decimales(dtoEmpleadoTiempo.descCantidad)));
                            }
                            if (dtoEmpleadoTiempo.descConceptoId == "0070")
                            {
                                parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_extra_100", ConstanteUtil.TipoDato.ENTERO, UDecimal.obtenerMonto2Decimales(dtoEmpleadoTiempo.descCantidad)));
                            }
                            if (dtoEmpleadoTiempo.descConceptoId == "FALT")
                            {
                                parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_falta", ConstanteUtil.TipoDato.ENTERO, UDecimal.obtenerMonto2Decimales(dtoEmpleadoTiempo.descCantidad)));
                            }
                            if (dtoEmpleadoTiempo.descConceptoId == "SUSP")
                            {
                                parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_suspension", ConstanteUtil.TipoDato.ENTERO, UDecimal.obtenerMonto2Decimales(dtoEmpleadoTiempo.descCantidad)));
                            }
                            if (dtoEmpleadoTiempo.descConceptoId == "PERM")
                            {
                                parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_permiso", ConstanteUtil.TipoDato.ENTERO, UDecimal.obtenerMonto2Decimales(dtoEmpleadoTiempo.descCantidad)));
                            }
                            if (dtoEmpleadoTiempo.descConceptoId == "LICE")
                            {
                                parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_licencias", ConstanteUtil.TipoDato.ENTERO, UDecimal.obtenerMonto2Decimales(dtoEmpleadoTiempo.descCantidad)));
                            }
                            if (dtoEmpleadoTiempo.descConceptoId == "TARD")
                            {
                                parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_tard", ConstanteUtil.TipoDato.ENTERO, UDecimal.obtenerMonto2Decimales(dtoEmpleadoTiempo.descCantidad)));
                            }
                            if (dtoEmpleadoTiempo.descConceptoId == "2951")
                            {
                                parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_btt", ConstanteUtil.TipoDato.ENTERO, UDecimal.obtenerMonto2Decimales(dtoEmpleadoTiempo.descCantidad)));
                            }
                            if (dtoEmpleadoTiempo.descConceptoId == "2950")
                            {
                                parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_bta", ConstanteUtil.TipoDato.ENTERO, UDecimal.obtenerMonto2Decimales(dtoEmpleadoTiempo.descCantidad)));
                            }
                            if (dtoEmpleadoTiempo.descConceptoId == "2970")
                            {
                                parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_feriado", ConstanteUtil.TipoDato.ENTERO, UDecimal.obtenerMonto2Decimales(dtoEmpleadoTiempo.descCantidad)));
                            }
                            
                        }
                        // After the mapping, each of the twelve time parameters that was not
                        // produced gets a null entry. The report therefore always receives all
                        // twelve names, whether or not time rows exist.
                        List<string> tiempos = new List<string>() { "p_extra_25", "p_extra_50", "p_extra_35", "p_extra_100", "p_falta", "p_suspension", "p_permiso", "p_licencias", "p_tard", "p_btt", "p_feriado", "p_bta" };

                        foreach (string item in tiempos)
                        {
                            // Find returns the first entry with that name, so a name already added
                            // by the mapping is not added again as null.
                            ParametroPersistenciaGenerico ParametroPersistenciaGenericoConcepto = parametroPersistenciaGenerico.Find(param => param.Campo == item);
                            if (ParametroPersistenciaGenericoConcepto == null)
                            {
                                parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico(item, ConstanteUtil.TipoDato.ENTERO, null));
                            }
                        }
                    }
                    else
                    {
                        // With no time rows, all twelve time parameters are sent as null, the same
                        // result the fill-in loop gives when nothing matches.
                        parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_extra_25", ConstanteUtil.TipoDato.ENTERO, null));
                        parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_extra_50", ConstanteUtil.TipoDato.ENTERO, null));
                        parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_extra_35", ConstanteUtil.TipoDato.ENTERO, null));
                        parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_extra_100", ConstanteUtil.TipoDato.ENTERO, null));
                        parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_falta", ConstanteUtil.TipoDato.ENTERO, null));
                        parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_suspension", ConstanteUtil.TipoDato.ENTERO, null));
                        parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_permiso", ConstanteUtil.TipoDato.ENTERO, null));
                        parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_licencias", ConstanteUtil.TipoDato.ENTERO, null));
                        parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_tard", ConstanteUtil.TipoDato.ENTERO, null));
                        parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_btt", ConstanteUtil.TipoDato.ENTERO, null));
                        parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_bta", ConstanteUtil.TipoDato.ENTERO, null));
                        parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_feriado", ConstanteUtil.TipoDato.ENTERO, null));
                    }
                }
            }
            // p_dso is added on every path, including when no general row was found. It is the
            // quantity of concept "2905" for the slip's employee, period and process.
            parametroPersistenciaGenerico.Add(new ParametroPersistenciaGenerico("p_dso", ConstanteUtil.TipoDato.CADENA, UDecimal.obtenerMonto2Decimales(obtenerDSO(pk.Empleado, pk.Periodo, pk.Tipoproceso, "2905", usuario))));
            // The first argument to the report call is null; all input travels in the report
            // descriptor and the parameter list.
            return syReporteServicio.ejecutarReporteComoBase64(null, reporteParametro, parametroPersistenciaGenerico);
            
        }
        /// <summary>
        /// Looks up one concept row for the employee in the user's company, with the payroll type
        /// fixed to "EM". Returns null when no row exists, 0.00 when the row has no quantity, and
        /// otherwise the quantity converted to decimal through its string form.
        /// </summary>
        private decimal? obtenerDSO(int? empleado, string periodo, string tipoproceso, string concepto, UsuarioActual usuario)
        {
            PrPlanillaempleadoconceptoPk pkcc = new PrPlanillaempleadoconceptoPk();
            pkcc.Periodo = periodo;
            pkcc.Empleado = empleado;
            pkcc.Tipoproceso = tipoproceso;
            pkcc.Companiasocio = ((UsuarioSeguridad)usuario).CompaniaCodigo;
            pkcc.Concepto = concepto;
            // The payroll type is fixed here and not taken from the caller's slip key, so the
            // lookup always uses "EM".
            pkcc.Tipoplanilla = "EM";
            PrPlanillaempleadoconcepto dtoConcepto = new PrPlanillaempleadoconcepto();
            dtoConcepto = prPlanillaempleadoconceptoDao.obtenerPorId(pkcc);
            if (dtoConcepto != null)
            {
                // A row with no quantity gives 0.00, which is different from the null returned
                // when the row itself is missing.
                return dtoConcepto.Cantidad == null ? 0.00m : decimal.Parse(dtoConcepto.Cantidad.Value.ToString());
            }
            return null;
        }
        public List<DtoPlanillaEmpleado> listarDetalle(PrPlanillaempleadoPk pk)
        {
            return prPlanillaempleadoDao.listarDetalle(pk);
        }


        /// <summary>
        /// Builds the title from the period's month and year. "202403" gives the month name for 3,
        /// then " 2024 del ", then the DAO's period text. A month part that is not numeric throws
        /// FormatException from int.Parse.
        /// </summary>
        public string obtenerPeriodoBoleta(string tipoproceso, string periodo, string companiasocio)
        {
         return UFechaHora.obtenerMesString(int.Parse(periodo.Substring(4, 2)))+" "+ periodo.Substring(0, 4)+" del"+" "+ procesoperiodoDao.listarPeriodosBoleta(tipoproceso, periodo,companiasocio);
        }
        /// <summary>
        /// A null week from the DAO becomes "", so callers can test for emptiness without a null
        /// check.
        /// </summary>
        public string obtenerPeriodoSemana(string tipoproceso, string periodo, string planilla)
        {
            return procesoperiodoDao.obtenerSemana(tipoproceso, periodo, planilla) ?? "";
        }

        public PrPlanillaempleado obtenerTipoPlanilla(string periodo, int idEmpleado)
        {
            return prPlanillaempleadoDao.obtenerTipoPlanilla(periodo, idEmpleado);
        }

        public List<DtoTabla> listarPeriodoParaBoleta(int idEmpleado)
        {
            return prPlanillaempleadoDao.listarPeriodoParaBoleta(idEmpleado);
        }

        /// <summary>
        /// Sends the observation text as an email and reports the outcome by overwriting
        /// dto.Observaciones. The same object is returned, so the caller's original text is
        /// replaced by a status message.
        /// </summary>
        public DtoSolicitud enviarObservacion(UsuarioActual usuarioActual, DtoSolicitud dto)
        {
            // PersonaCodigo must be numeric, because int.Parse runs before anything else; a
            // non-numeric code throws FormatException before any email work starts.
            int idPersona = int.Parse(usuarioActual.PersonaCodigo);
            string idCompania = ((UsuarioSeguridad)usuarioActual).CompaniaCodigo;
            using (var clientSecondary = new HttpClient())
            {
              
                HttpResponseMessage respuestaSecondary = null;
  
                SpringToken springToken = new SpringToken();
                springToken.Token = ((UsuarioSeguridad)usuarioActual).TokenCliente;

                // The mail API is called with the user's own client token as a bearer credential,
                // so the request carries that user's identity.
                clientSecondary.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", springToken.Token);
                List<DtoEmail> lstDtoEmail = new List<DtoEmail>();

                DtoEmail emailData = new DtoEmail();

                string tipo = "SN", parametro = "CORRE";
                // The destination address comes from report configuration under type "SN" and
                // parameter "CORRE", trimmed of spaces. A null value stays null after the trim.
                string destino = syReporteServicio.obtenerCorreoReporte(tipo, parametro);
                destino = destino?.Trim();
                string email = destino;
                // With no configured address, no HTTP request is made. The caller gets the
                // not-configured message in Observaciones.
                if (UString.estaVacio(email))
                {
                    dto.Observaciones = "No se tiene configurado el correo";
                    return dto;
                }
                // The single recipient is added as a TO destination, and the subject combines the
                // concept with the user's full name.
                emailData.ListaCorreoDestino.Add(new EmailDestino() { CorreoDestino = email, Destino = EmailDestino.tipo_destino.TO });
             
                emailData.Asunto = "OBS. BOLETA - CONCEPTO: "+dto.Concepto +" - "+ usuarioActual.PersonaNombreCompleto;
                // The body is sent as the byte form of the observation text. It is read here,
                // before Observaciones is overwritten at the end.
                emailData.CuerpoCorreo = UByte.convertirByte(dto.Observaciones);

                lstDtoEmail.Add(emailData);

                // The configured base address is joined directly to "enviarCorreo", so the
                // configured value must end with a path separator. The call waits synchronously on
                // the task.
                respuestaSecondary = clientSecondary.PostAsJsonAsync<List<DtoEmail>>(configuration["Security:Api.Correo"] + "enviarCorreo", lstDtoEmail).Result;
                String msg = respuestaSecondary.Content.ReadAsStringAsync().Result;
                // Only the HTTP status decides the message. The response body read just above does
                // not affect it.
                dto.Observaciones = respuestaSecondary.IsSuccessStatusCode ? "Se ha enviado el mensaje" : "No se ha podido enviar el mensaje";
            }
            return dto;
        }

        public List<DtoPlanillaEmpleadoConcepto> listarConceptosPorBoleta(PrPlanillaempleadoPk pk)
        {
            return prPlanillaempleadoDao.listarConceptosPorBoleta(pk);
        }

        public List<DtoTabla> listarProcesosPorPeriodo(FiltroPlanillaEmpleado filtro)
        {
            return prPlanillaempleadoDao.listarProcesosPorPeriodo(filtro);
        }

        public List<DtoTabla> listarProcesadosPorPeriodo(FiltroPlanillaEmpleado filtro)
        {
            return prPlanillaempleadoDao.listarProcesadosPorPeriodo(filtro);
        }
        public List<DtoTabla> listarProcesoParaBoleta(UsuarioActual usuarioActual)
        {
            // Convert.ToInt32 returns 0 for a null PersonaCodigo and throws for non-numeric text.
            // The company code requires the user to be a UsuarioSeguridad.
            int idEmpleado = Convert.ToInt32(usuarioActual.PersonaCodigo);
           string idCompania= ((UsuarioSeguridad)usuarioActual).CompaniaCodigo;
            return prPlanillaempleadoDao.listarProcesoParaBoleta(idEmpleado, idCompania);
        }

        public List<DtoTabla> listarPlanillasActivas()
        {
            return prPlanillaempleadoDao.listarPlanillasActivas();
        }

        /// <summary>
        /// Returns one entry per day, numbered 1 to the month's length. Only Id is set.
        /// </summary>
        public List<DtoTablaEntero> obtenerDiasPorMes(int nroMes)
        {
            List<DtoTablaEntero> resultado = new List<DtoTablaEntero>();
            // The current year decides February's length: 28 or 29 depending on whether today's
            // year is a leap year. A month outside 1–12 throws ArgumentOutOfRangeException.
            var numeroDias = DateTime.DaysInMonth(DateTime.Today.Year, nroMes);
            for (int i = 1; i <= numeroDias; i++)
            {
                DtoTablaEntero tmpDto= new DtoTablaEntero();
                tmpDto.Id = i;
                resultado.Add(tmpDto);
            }
            return resultado;
        }

        /// <summary>
        /// Before the DAO query, the filter's start and end dates are moved into 2016 while keeping
        /// month and day. The caller's filter object is changed in place.
        /// </summary>
        public ParametroPaginacionGenerico listarCumpleanios(ParametroPaginacionGenerico paginacion, FiltroPaginacionCumpleanio filtro)
        {
            if (filtro.FechaInicio != null)
            {
                // Example: 2023-03-15 becomes 2016-03-15. Because 2016 is a leap year, a 29
                // February input keeps its day. A null date is left as it is.
                filtro.FechaInicio = filtro.FechaInicio.Value.AddYears(2016-filtro.FechaInicio.Value.Year);
            }
            if (filtro.FechaFin != null)
            {
                filtro.FechaFin = filtro.FechaFin.Value.AddYears(2016 - filtro.FechaFin.Value.Year);
            }
            return prPlanillaempleadoDao.listarCumpleanios(paginacion, filtro);
        }

        /// <summary>
        /// Uses the same move into 2016 as listarCumpleanios, then calls the DAO's divided-filter
        /// anniversary query.
        /// </summary>
        public ParametroPaginacionGenerico listarAniversarios(ParametroPaginacionGenerico paginacion, FiltroPaginacionAniversario filtro)
        {
            if (filtro.FechaInicio != null)
            {
                filtro.FechaInicio = filtro.FechaInicio.Value.AddYears(2016 - filtro.FechaInicio.Value.Year);
            }
            if (filtro.FechaFin != null)
            {
                // Both dates are shifted before the single DAO call, so the query always receives
                // them in the same year.
                filtro.FechaFin = filtro.FechaFin.Value.AddYears(2016 - filtro.FechaFin.Value.Year);
            }            return prPlanillaempleadoDao.listarAniversariosFiltroDividido(paginacion, filtro);
        }
    }
}
