using System.Globalization;
using System.Text;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using net.ralbezo.spring.core.dao.impl;
using net.ralbezo.spring.core.dominio;
using net.ralbezo.spring.framework.constante;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.web.servicio.impl;
using net.ralbezo.spring.rrhh.dao.impl;
using net.ralbezo.spring.sistema.constante;
using net.ralbezo.spring.sistema.dao.impl;
using net.ralbezo.spring.sistema.dominio;
using net.ralbezo.spring.sistema.dominio.dto;

namespace net.ralbezo.spring.sistema.servicio.impl
{
    /// <summary>
    /// The report engine: a report is the HTML template that SY_REPORTE names for an application and
    /// report code (a file under the reportes folder), with every {{p_name}} replaced by the value
    /// of that parameter, formatted by its TipoDato.
    /// </summary>
    public class SyReporteServicioImpl : GenericoServicioImpl
    {
        private static readonly CultureInfo FORMATO = CultureInfo.InvariantCulture;
        private static readonly string CARPETA = Path.Combine(AppContext.BaseDirectory, "reportes");

        private SyReporteDaoImpl syReporteDao;
        private SyReportearchivoDaoImpl syReportearchivoDao;
        private CompanyownerrecursoDaoImpl companyownerrecursoDao;
        private EmpleadomastDaoImpl empleadomastDao;

        public SyReporteServicioImpl(IServiceProvider _servicioProveedor, IHttpContextAccessor _httpContextAccessor) : base(_servicioProveedor, _httpContextAccessor)
        {
            syReporteDao = servicioProveedor.GetService<SyReporteDaoImpl>();
            syReportearchivoDao = servicioProveedor.GetService<SyReportearchivoDaoImpl>();
            companyownerrecursoDao = servicioProveedor.GetService<CompanyownerrecursoDaoImpl>();
            empleadomastDao = servicioProveedor.GetService<EmpleadomastDaoImpl>();
        }

        /// <summary>
        /// The filled report in Base64. The first argument is not used: every caller passes null.
        /// </summary>
        public string ejecutarReporteComoBase64(object opcional, DtoReporteParametro parametro, List<ParametroPersistenciaGenerico> parametros)
        {
            SyReporte reporte = syReporteDao.obtenerPorId(new object[] { parametro.AplicacionCodigo, parametro.ReporteCodigo });
            if (reporte == null)
            {
                throw new FileNotFoundException("No existe el reporte " + parametro.AplicacionCodigo + "/" + parametro.ReporteCodigo);
            }
            StringBuilder html = new StringBuilder(File.ReadAllText(Path.Combine(CARPETA, reporte.Archivo)));
            foreach (ParametroPersistenciaGenerico p in parametros.OrderByDescending(p => p.Campo.Length))
            {
                html.Replace("{{" + p.Campo + "}}", formatear(p));
            }
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(html.ToString()));
        }

        private static string formatear(ParametroPersistenciaGenerico p)
        {
            object valor = p.Valor;
            switch (valor)
            {
                case null: return "";
                case DateTime fecha: return fecha.ToString(ConstanteUtil.UFECHAHORA_FORMATO_FECHA, FORMATO);
                case decimal or double or float when p.Tipo == ConstanteUtil.TipoDato.ENTERO || p.Tipo == ConstanteUtil.TipoDato.NUMEROSNATURALES:
                    return Convert.ToDecimal(valor).ToString("#,##0", FORMATO);
                case decimal or double or float: return Convert.ToDecimal(valor).ToString("#,##0.00", FORMATO);
            }
            string texto = Convert.ToString(valor, FORMATO);
            return p.Tipo == ConstanteUtil.TipoDato.UPPERCASE ? texto.ToUpperInvariant() : texto;
        }

        /// <summary>
        /// The image of a company owner (first six characters of the company) for that code, as a data
        /// URL; a blank image when none is configured. The third argument (the month of the document)
        /// does not change the image.
        /// </summary>
        public string obtenerImagenComoCadena(string companiaSocio, ConstanteReporte.TipoImagen tipo, string mes, string codigo)
        {
            string companyowner = companiaSocio?.Length > 6 ? companiaSocio.Substring(0, 6) : companiaSocio;
            Companyownerrecurso recurso = companyownerrecursoDao.obtenerPorId(new object[] { companyowner, codigo });
            string ruta = recurso == null ? null : Path.Combine(CARPETA, "imagenes", Path.GetFileName(recurso.Archivo));
            if (ruta == null || !File.Exists(ruta))
            {
                ruta = Path.Combine(CARPETA, "imagenes", "blanco.png");
            }
            return "data:image/png;base64," + Convert.ToBase64String(File.ReadAllBytes(ruta));
        }

        /// <summary>
        /// The mail address kept as the text of parameter "parametro" of application "tipo", or null.
        /// </summary>
        public string obtenerCorreoReporte(string tipo, string parametro)
        {
            return empleadomastDao.obtenerParametroValorCadena(parametro, tipo);
        }

        /// <summary>
        /// Removes the report file written at that URL, and its record.
        /// </summary>
        public void eliminarReporteUrl(string urlArchivo)
        {
            SyReportearchivo archivo = syReportearchivoDao.obtenerPorId(new object[] { urlArchivo });
            if (archivo != null)
            {
                File.Delete(archivo.Archivo);
                syReportearchivoDao.eliminar(archivo);
            }
        }
    }
}
