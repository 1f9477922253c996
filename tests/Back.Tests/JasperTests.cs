/*
 * Runs JasperServicioImpl, resolved from the application's service container in a new scope per
 * test, and reads back the PDF that each print call writes. Every test passes the same single
 * integer parameter. Each test then checks that the file exists, that it has the PDF header and
 * end marker, and that it holds text lines echoing the report path and the parameters the runner
 * received. Expected report paths sit under the report folder of the working directory. Output
 * written without a destination lands under wwwroot in Archivos/Temporales.
 */
using System.Text;
using Microsoft.Extensions.DependencyInjection;
using net.ralbezo.spring.contabilidad.dominio;
using net.ralbezo.spring.contabilidad.servicio.impl;
using Xunit;

namespace Back.Tests
{
    /// <summary>
    /// JasperServicioImpl from the program's own container, running the stand-in report runner
    /// (stubs/reporter, built by tests/run into src/report and copied to the working directory).
    /// </summary>
    [Collection("app")]
    public class JasperTests
    {
        /// <summary>
        /// Fixture shared by every class in the "app" collection, so all tests here use one running
        /// application.
        /// </summary>
        private readonly Aplicacion app;
        /// <summary>
        /// Captured once when the type is first used; every expected path in the assertions is
        /// built on it.
        /// </summary>
        private static readonly string directorio = Directory.GetCurrentDirectory();

        public JasperTests(Aplicacion app)
        {
            this.app = app;
            // The returned client is not kept; only the call's effect on app matters before the
            // tests reach app.Services.
            app.CreateClient();
        }

        private static List<Parametro> Parametros()
        {
            // Every test asserts the echoed line "P_IDPERSONA = 1001 (INTEGER)", so changing the
            // name, value or type here means changing those assertions too.
            return new List<Parametro> { new Parametro { nombre = "P_IDPERSONA", valor = 1001, tipo = Parametro.TIPO.INTEGER } };
        }

        /// <summary>
        /// The text of the PDF at the answered path (relative paths are under wwwroot), with the
        /// PDF string escapes undone.
        /// </summary>
        private static string LeerPdf(string ruta)
        {
            // A relative answer such as "Archivos/Temporales/x.pdf" is joined under
            // directorio/wwwroot; a rooted answer, returned when a destination is given, is used
            // as it is.
            string archivo = Path.IsPathRooted(ruta) ? ruta : Path.Combine(directorio, "wwwroot", ruta);
            Assert.True(File.Exists(archivo), "no PDF at " + archivo);
            // Latin1 maps each byte to exactly one char, so binary PDF content decodes without
            // loss or exceptions and ASCII text can still be searched.
            string texto = Encoding.Latin1.GetString(File.ReadAllBytes(archivo));
            Assert.StartsWith("%PDF-", texto);
            Assert.Contains("%%EOF", texto);
            // PDF literal strings escape parentheses and backslashes, so an echoed "\(INTEGER\)"
            // becomes "(INTEGER)" and a doubled backslash in a path becomes a single one.
            return texto.Replace("\\(", "(").Replace("\\)", ")").Replace("\\\\", "\\");
        }

        private static string Reporte(params string[] partes)
        {
            // For example, Reporte("BancoDeHoras", "reporteBancoHoras.jasper") gives "P_REPORTE =
            // <directorio>/report/BancoDeHoras/reporteBancoHoras.jasper (STRING)", using the
            // platform separator.
            return "P_REPORTE = " + Path.Combine(new[] { directorio, "report" }.Concat(partes).ToArray()) + " (STRING)";
        }

        [Fact]
        public void ImprimirEscribeElPdfDelBancoDeHoras()
        {
            using var scope = app.Services.CreateScope();
            // GetService returns null when the type is not registered, and the call on the next
            // line then fails the test.
            var jasper = scope.ServiceProvider.GetService<JasperServicioImpl>();
            string ruta = jasper.imprimir("reporteBancoHoras.jasper", Parametros());
            // Without a destination, the answer is relative to wwwroot.
            Assert.StartsWith("Archivos/Temporales/", ruta);
            string pdf = LeerPdf(ruta);
            Assert.Contains(Reporte("BancoDeHoras", "reporteBancoHoras.jasper"), pdf);
            Assert.Contains("P_IDPERSONA = 1001 (INTEGER)", pdf);
            // The database connection is also passed to the runner as a STRING parameter.
            Assert.Contains("P_DB = jdbc:postgresql://127.0.0.1/springrrhh (STRING)", pdf);
        }

        [Fact]
        public void ImprimirPrestamoEscribeSusTresReportes()
        {
            using var scope = app.Services.CreateScope();
            var jasper = scope.ServiceProvider.GetService<JasperServicioImpl>();
            // Each row holds a report file name and the subfolder under report where
            // imprimirPrestamo is expected to find it.
            string[,] reportes = {
                { "reportePrestamos.jasper", "ReportePrestamo" },
                { "reportePrestamosContratoCompraVenta.jasper", "ReportePrestamoContratoCompraVenta" },
                { "reporteSolicitudPrestamos.jasper", "ReporteSolicitudPrestamo" } };
            for (int i = 0; i < reportes.GetLength(0); i++)
            {
                string pdf = LeerPdf(jasper.imprimirPrestamo(reportes[i, 0], Parametros()));
                Assert.Contains(Reporte(reportes[i, 1], reportes[i, 0]), pdf);
                Assert.Contains("P_IDPERSONA = 1001 (INTEGER)", pdf);
            }
        }

        [Fact]
        public void ImprimirVacacionesEscribeElPdfConElLogo()
        {
            using var scope = app.Services.CreateScope();
            var jasper = scope.ServiceProvider.GetService<JasperServicioImpl>();
            string pdf = LeerPdf(jasper.imprimirVacaciones("reporteVacaciones.jasper", Parametros()));
            Assert.Contains(Reporte("ReporteVacaciones", "reporteVacaciones.jasper"), pdf);
            // The vacation print adds a P_LOGO parameter pointing into report/Shared.
            Assert.Contains("P_LOGO = " + Path.Combine(directorio, "report", "Shared", "logo_dorravel.png") + " (STRING)", pdf);
            Assert.Contains("P_IDPERSONA = 1001 (INTEGER)", pdf);
        }

        [Fact]
        public void DestinoDadoDevuelveLaRutaCompletaYSinDestinoLaCarpetaTemporal()
        {
            using var scope = app.Services.CreateScope();
            var jasper = scope.ServiceProvider.GetService<JasperServicioImpl>();
            // A unique folder ending in a separator, so the answered full path can be checked with
            // StartsWith.
            string destino = Path.Combine(Path.GetTempPath(), "jasper-i10-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(destino);
            try
            {
                string ruta = jasper.imprimir("reporteBancoHoras.jasper", Parametros(), destino);
                Assert.StartsWith(destino, ruta);
                Assert.EndsWith(".pdf", ruta);
                // The runner receives the full answered path as P_RUTAESCRITURA.
                Assert.Contains("P_RUTAESCRITURA = " + ruta + " (STRING)", LeerPdf(ruta));
            }
            finally
            {
                // Recursive delete in finally removes the folder and its PDF even when an
                // assertion above fails.
                Directory.Delete(destino, true);
            }
            // An empty destination behaves like none: the answer is again a relative temporary
            // path.
            string temporal = jasper.imprimir("reporteBancoHoras.jasper", Parametros(), "");
            Assert.StartsWith("Archivos/Temporales/", temporal);
            // Here the write path is wwwroot joined to the relative answer with a literal "/", not
            // the platform separator.
            Assert.Contains("P_RUTAESCRITURA = " + Path.Combine(directorio, "wwwroot") + "/" + temporal + " (STRING)", LeerPdf(temporal));
        }

        [Fact]
        public void ImprimirPrestamoConNombreDesconocidoDejaLaCarpetaSola()
        {
            using var scope = app.Services.CreateScope();
            var jasper = scope.ServiceProvider.GetService<JasperServicioImpl>();
            string pdf = LeerPdf(jasper.imprimirPrestamo("otroReporte.jasper", Parametros()));
            // For a name it does not know, imprimirPrestamo passes only directorio as P_REPORTE,
            // with no subfolder and no file name.
            Assert.Contains("P_REPORTE = " + directorio + " (STRING)", pdf);
            Assert.DoesNotContain("otroReporte", pdf);
        }
    }
}
