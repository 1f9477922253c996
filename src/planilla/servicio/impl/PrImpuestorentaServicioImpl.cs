/*
 * Builds a downloadable income-tax certificate report for one employee and lists the current
 * user's periods. generarFormato reads the certificate rows and a separate list of rate rows from
 * the DAO. It takes the first certificate row, works out the start and end dates of the covered
 * period, and turns the row into named report parameters, using the small public helpers below for
 * formatting. It adds a responsible person, logo and signature images, and numbered factor values,
 * then hands everything to the report service, which returns the report as a Base64 string. The
 * DAOs and the report service are resolved once in the constructor and shared by every method.
 */
using net.ralbezo.spring.framework.core;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.core.dominio.dto;
using net.ralbezo.spring.framework.constante;
using net.ralbezo.spring.framework.web.servicio.impl;
using net.ralbezo.spring.planilla.dao.impl;
using net.ralbezo.spring.rrhh.dao.impl;
using net.ralbezo.spring.sistema.constante;
using net.ralbezo.spring.sistema.dominio.dto;
using net.ralbezo.spring.sistema.servicio.impl;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using net.ralbezo.spring.planilla.dominio;
using net.ralbezo.spring.core.dominio.dto;
namespace net.ralbezo.spring.planilla.servicio.impl
{
    public class PrImpuestorentaServicioImpl : GenericoServicioImpl
	{
        private IServiceProvider servicioProveedor;
        /// <summary>
        /// Each dependency comes from GetService, which returns null when the type is not
        /// registered, so a missing registration only surfaces on first use.
        /// </summary>
        private PrImpuestorentaDaoImpl prImpuestorentaDao;
        private SyReporteServicioImpl syReporteServicio;
        private EmpleadomastDaoImpl empleadomastDao;
        private PrPlanillaempleadoDaoImpl prPlanillaempleadoDao;

        /// <summary>
        /// The same provider is also passed to the base class; the fields are assigned only here
        /// and are never replaced afterwards.
        /// </summary>
        public PrImpuestorentaServicioImpl(IServiceProvider _servicioProveedor, IHttpContextAccessor _httpContextAccessor) : base(_servicioProveedor, _httpContextAccessor)
        {
            servicioProveedor = _servicioProveedor;
            prImpuestorentaDao = servicioProveedor.GetService<PrImpuestorentaDaoImpl>();
            syReporteServicio = servicioProveedor.GetService<SyReporteServicioImpl>();
            empleadomastDao = servicioProveedor.GetService<EmpleadomastDaoImpl>();
            prPlanillaempleadoDao = servicioProveedor.GetService<PrPlanillaempleadoDaoImpl>();

        }

        /// <summary>
        /// The person code goes through Convert.ToInt32, so a non-numeric code throws and a null
        /// code becomes 0. The cast to UsuarioSeguridad throws InvalidCastException for any other
        /// UsuarioActual subtype.
        /// </summary>
        public List<DtoImpuestoRentaPeriodo> listarPeriodoPorEmpleado(UsuarioActual usuarioActual){
            int persona = Convert.ToInt32(usuarioActual.PersonaCodigo);
            string compañia = ((UsuarioSeguridad)usuarioActual).CompaniaCodigo;
            return prImpuestorentaDao.listarPeriodoPorEmpleado(persona, compañia);
        }

        /// <summary>
        /// When the certificate query returns no rows, no parameters are added, but the report is
        /// still executed with only its code and output format set.
        /// </summary>
        public String generarFormato(UsuarioActual usuario, PrImpuestorentaPk pk, ConstanteReporte.FormatoSalia formatoSalida)
        {
            DtoReporteParametro reporteParametro = null;
            // Running suffix for the p_factor parameters; numbering starts at 1.
            int position=1;
            reporteParametro = new DtoReporteParametro(ConstanteReporte.APLICACION_CODIGO_SPRINGNET, ConstanteReporte.CODIGO_REPORTE_IMPUESTO);
            reporteParametro.FormatoSalida = formatoSalida;
            List<ParametroPersistenciaGenerico> listaParametro = new List<ParametroPersistenciaGenerico>();
            // The null-forgiving operator only silences the compiler; if pk.Empleado is null,
            // .Value throws InvalidOperationException before any query runs.
            List<DtoImpuestoRenta> listCertificado = prImpuestorentaDao.listarCertifiado(pk.Empleado!.Value, pk.Companiasocio, pk.Ejerciciofiscal);
            List<DtoImpuestoRenta> listCertificadoUIT = prImpuestorentaDao.listarCertifiadoUIT(pk.Empleado!.Value, pk.Companiasocio, pk.Ejerciciofiscal);

            DtoImpuestoRenta dto = null;
            // Only the first certificate row is used; any further rows are ignored.
            if (!UValidador.esListaVacia(listCertificado))
            {
                dto = listCertificado[0];
            }

            // These stay empty when there is no row, but they are only read inside the dto != null
            // block.
            string ejercicioInicio = "";
            string ejercicioFin = "";

            // Both bounds compare the year as text against ejercicioFiscal, so a padded or
            // non-four-digit value never matches and the year bounds are used. The "/" in the
            // dd/MM/yyyy pattern is the current culture's date separator.
            if (dto != null){
                // A hire date inside the fiscal year becomes the start; otherwise the start is the
                // first of January of that year.
                if(dto.fechaIngreso.Year.ToString()==dto.ejercicioFiscal){
                    ejercicioInicio = dto.fechaIngreso.ToString("dd/MM/yyyy");
                }
                else{
                    ejercicioInicio = "01/01/" + dto.ejercicioFiscal;
                }
                // The cease date is consulted only when estadoEmpleado is exactly "2" and the
                // cease year matches. Every other case ends the period on the thirty-first of
                // December.
                if(dto.estadoEmpleado == "2"){
                    if(dto.fechaCese.Year.ToString()==dto.ejercicioFiscal){
                        ejercicioFin = dto.fechaCese.ToString("dd/MM/yyyy");
                    }
                    else{
                        ejercicioFin = "31/12/" + dto.ejercicioFiscal;
                    }
                }
                else{
                    ejercicioFin = "31/12/" + dto.ejercicioFiscal;
                }
            }

            if (dto != null)
            {
                listaParametro.Add(new ParametroPersistenciaGenerico("p_ejercicio_gravable", ConstanteUtil.TipoDato.String, dto.ejercicioFiscal));
                listaParametro.Add(new ParametroPersistenciaGenerico("p_compania", ConstanteUtil.TipoDato.String, dto.empleador));
                listaParametro.Add(new ParametroPersistenciaGenerico("p_ruc", ConstanteUtil.TipoDato.String, dto.ruc));
                listaParametro.Add(new ParametroPersistenciaGenerico("p_direccion", ConstanteUtil.TipoDato.String, dto.direccion));
                listaParametro.Add(new ParametroPersistenciaGenerico("p_empleado_nombre", ConstanteUtil.TipoDato.String, dto.nombreCompleto));
                listaParametro.Add(new ParametroPersistenciaGenerico("p_docuemento", ConstanteUtil.TipoDato.String, dto.documentoIdentidad));
                listaParametro.Add(new ParametroPersistenciaGenerico("p_importe_pago", ConstanteUtil.TipoDato.Decimal, UDecimal.obtenerMonto2DecimalesDef0(dto.acumuladoRetencion)));
                listaParametro.Add(new ParametroPersistenciaGenerico("p_ejercicio_fiscal", ConstanteUtil.TipoDato.String, dto.ejercicioFiscal));
                listaParametro.Add(new ParametroPersistenciaGenerico("p_flag_domicilio", ConstanteUtil.TipoDato.String, dto.flagDomicilioDesc));
                // The "#,###,##0.00" pattern groups thousands and keeps two decimals, so 12345.6
                // prints as "12,345.60" under a culture that uses comma grouping. A null amount
                // prints as "0.00".
                listaParametro.Add(new ParametroPersistenciaGenerico("p_renta_bruta", ConstanteUtil.TipoDato.String, String.Format("{0:#,###,##0.00}", dto.acumuladoSueldo ?? 0)));
                listaParametro.Add(new ParametroPersistenciaGenerico("p_percibida_empleado", ConstanteUtil.TipoDato.Decimal, UDecimal.obtenerMonto2DecimalesDef0(dto.acumuladoSueldo)));
                listaParametro.Add(new ParametroPersistenciaGenerico("p_percibida_empleado_2", ConstanteUtil.TipoDato.Decimal, UDecimal.obtenerMonto2DecimalesDef0(dto.acumuladoSueldoExterno)));
                listaParametro.Add(new ParametroPersistenciaGenerico("p_deduccion", ConstanteUtil.TipoDato.String, UDecimal.obtenerMonto2Decimales(dto.estimadoRentaTrabajo)));
                if(dto.estimadoRentaTrabajo!=null){
                    string formatoRenta = "#,##0.00;(#,##0.00)";
                    decimal? rentaNeta = dto.acumuladoSueldo-dto.estimadoRentaTrabajo;
                    string rentaNetaImpuesto = Convert.ToDouble(rentaNeta).ToString(formatoRenta);
                    listaParametro.Add(new ParametroPersistenciaGenerico("p_renta_neta_impuesto", ConstanteUtil.TipoDato.String, rentaNetaImpuesto));
                }
                else{
                    listaParametro.Add(new ParametroPersistenciaGenerico("p_renta_neta_impuesto", ConstanteUtil.TipoDato.String, ""));
                }
                
                listaParametro.Add(new ParametroPersistenciaGenerico("p_ir", ConstanteUtil.TipoDato.String, String.Format("{0:#,###,##0.00}", dto.estimadoImpuestoAnual ?? 0)));
                listaParametro.Add(new ParametroPersistenciaGenerico("p_impuesto_renta_retenido", ConstanteUtil.TipoDato.String, String.Format("{0:#,###,##0.00}", dto.acumuladoRetencion ?? 0)));
                // A negative or null credit is shown as 0.00; see obtenerDevolucion.
                listaParametro.Add(new ParametroPersistenciaGenerico("p_devolucion", ConstanteUtil.TipoDato.String, String.Format("{0:#,###,##0.00}", obtenerDevolucion(dto.creditoFiscal))));
                listaParametro.Add(new ParametroPersistenciaGenerico("p_codigo_trabajador", ConstanteUtil.TipoDato.String, dto.empleado));


                string fechaActual = UFechaHora.obtenerFechaHoy();

                // Keeps today's date text from its first comma onward, comma included, and
                // prefixes the configured name. If the text has no comma, IndexOf returns -1 and
                // Substring throws ArgumentOutOfRangeException.
                listaParametro.Add(new ParametroPersistenciaGenerico("p_fecha_impuesto", ConstanteUtil.TipoDato.String, obtenerNombreDepartamento()+fechaActual.Substring(fechaActual.IndexOf(","),fechaActual.Length-fechaActual.IndexOf(","))));
                listaParametro.Add(new ParametroPersistenciaGenerico("p_responsable", ConstanteUtil.TipoDato.String, dto.responsable));
                listaParametro.Add(new ParametroPersistenciaGenerico("p_compania_pie", ConstanteUtil.TipoDato.String, dto.documento));
                listaParametro.Add(new ParametroPersistenciaGenerico("p_ruc_pie", ConstanteUtil.TipoDato.String, dto.puesto));
                listaParametro.Add(new ParametroPersistenciaGenerico("p_nombre_firma", ConstanteUtil.TipoDato.String, dto.nombreCompleto));
                listaParametro.Add(new ParametroPersistenciaGenerico("p_documento_firma", ConstanteUtil.TipoDato.String, dto.documento));
                listaParametro.Add(new ParametroPersistenciaGenerico("p_empleado_cargo", ConstanteUtil.TipoDato.String, dto.cargo));
                listaParametro.Add(new ParametroPersistenciaGenerico("p_empleado_direccion", ConstanteUtil.TipoDato.String, dto.direccionTrabajador));
                listaParametro.Add(new ParametroPersistenciaGenerico("p_ejercicio_inicio", ConstanteUtil.TipoDato.String, ejercicioInicio));
                listaParametro.Add(new ParametroPersistenciaGenerico("p_ejercicio_fin", ConstanteUtil.TipoDato.String, ejercicioFin));
                listaParametro.Add(new ParametroPersistenciaGenerico("p_flag_nacionalidad", ConstanteUtil.TipoDato.String,obtenerNacionalidad(dto.flagDomicilio,dto.nacionalidad)));
                // The parameter is looked up with the first six characters of the company code, so
                // a shorter code throws. When no value is found, the three p_*_responsable
                // parameters are not added at all. When a value is found but no employee matches
                // it, they are added as empty strings.
                int? responsable = (int?)prPlanillaempleadoDao.parametroObtenerValorInteger("RESPONSIR", "PR", ((UsuarioSeguridad)usuario).CompaniaCodigo.Substring(0,6));
                if (responsable.HasValue){
                    DtoEmpleadoBasico dtoEmpleado = prPlanillaempleadoDao.obtenerDatosBasicosDelResponsable(Convert.ToInt32(responsable), ((UsuarioSeguridad)usuario).CompaniaCodigo); 
                    if (dtoEmpleado != null){
                        listaParametro.Add(new ParametroPersistenciaGenerico("p_nombre_responsable", ConstanteUtil.TipoDato.String, dtoEmpleado.PersonaNombre));
                        listaParametro.Add(new ParametroPersistenciaGenerico("p_cargo_responsable", ConstanteUtil.TipoDato.String, dtoEmpleado.PuestoEmpresaNombre));
                        listaParametro.Add(new ParametroPersistenciaGenerico("p_doc_responsable", ConstanteUtil.TipoDato.String, dtoEmpleado.Documento));
                    }
                    else{
                        listaParametro.Add(new ParametroPersistenciaGenerico("p_nombre_responsable", ConstanteUtil.TipoDato.String, ""));
                        listaParametro.Add(new ParametroPersistenciaGenerico("p_cargo_responsable", ConstanteUtil.TipoDato.String, ""));
                        listaParametro.Add(new ParametroPersistenciaGenerico("p_doc_responsable", ConstanteUtil.TipoDato.String, ""));
                    }
                }
                // Both images are fetched for the company in pk, not for the logged-in user's
                // company.
                listaParametro.Add(new ParametroPersistenciaGenerico("p_url_logo", ConstanteUtil.TipoDato.String, syReporteServicio.obtenerImagenComoCadena(pk.Companiasocio, ConstanteReporte.TipoImagen.LOGO,null, ConstanteReporte.CODIGO_IMAGEN_FORMATO)));
                listaParametro.Add(new ParametroPersistenciaGenerico("p_url_firma", ConstanteUtil.TipoDato.String, syReporteServicio.obtenerImagenComoCadena(pk.Companiasocio, ConstanteReporte.TipoImagen.FIRMA,null, ConstanteReporte.CODIGO_FIRMA_QUINTA)));
                // Factor parameters follow the order of the rate rows, one per row, with no upper
                // limit. For example, three rows add p_factor1 to p_factor3 and nothing for 4 or
                // 5. Only an empty list adds the five fixed "0.00" entries.
                if(listCertificadoUIT.Count>0){
                    foreach(var elemento in listCertificadoUIT){
                        listaParametro.Add(new ParametroPersistenciaGenerico("p_factor"+position, ConstanteUtil.TipoDato.String, UDecimal.obtenerMonto2DecimalesDef0(elemento.impuesto)));
                        position+=1;
                    }
                }
                else{
                    listaParametro.Add(new ParametroPersistenciaGenerico("p_factor1", ConstanteUtil.TipoDato.String, "0.00"));
                    listaParametro.Add(new ParametroPersistenciaGenerico("p_factor2", ConstanteUtil.TipoDato.String, "0.00"));
                    listaParametro.Add(new ParametroPersistenciaGenerico("p_factor3", ConstanteUtil.TipoDato.String, "0.00"));
                    listaParametro.Add(new ParametroPersistenciaGenerico("p_factor4", ConstanteUtil.TipoDato.String, "0.00"));
                    listaParametro.Add(new ParametroPersistenciaGenerico("p_factor5", ConstanteUtil.TipoDato.String, "0.00"));
                }
                
            }

            // Runs the report with whatever parameters were collected and returns its content as a
            // Base64 string.
            return syReporteServicio.ejecutarReporteComoBase64(null, reporteParametro, listaParametro);
        }

        /// <summary>
        /// Returns the explanation text of parameter DIRECERT in module PR, or an empty string when
        /// none exists, so the concatenation in generarFormato never sees null.
        /// </summary>
        public string obtenerNombreDepartamento(){
            string nombre = prPlanillaempleadoDao.parametroObtenerExplicacion("DIRECERT", "PR");
            if (nombre!=null){
                return nombre;
            }
            return "";
        }

        /// <summary>
        /// Adds the two amounts, treating null as 0; for example, 100 and null give 100.
        /// </summary>
        public decimal obtenerImpuestoRetenido(decimal? acumulado, decimal? retencion){
            decimal ac = acumulado == null ? 0 : (decimal)acumulado;
            decimal re = retencion == null ? 0 : (decimal)retencion;
            return ac + re;
        }

        /// <summary>
        /// Clamps the credit at zero: 250 stays 250, while -250 and null both give 0.
        /// </summary>
        public decimal obtenerDevolucion(decimal? retencion){
            decimal re = retencion == null ? 0 : (decimal)retencion;
            if (re >= 0){
                return re;
            }
            return 0;
        }

        /// <summary>
        /// Only flagDomicilio "2" produces text. The text starts with a comma and a space, followed
        /// by the nationality as given; a null nationality leaves the clause ending after
        /// "nacionalidad ". An empty flag or any other value yields an empty string.
        /// </summary>
        public string obtenerNacionalidad(string flagDomicilio,string nacionalidad){
            string nac = "";
            if(!UString.estaVacio(flagDomicilio)){
                if(flagDomicilio=="2"){
                    nac = ", de nacionalidad "+nacionalidad;
                }
            }
            return nac;
        }
    }
}
