/*
 * Checks the audit and vacation listings and their Excel exports against rows each test seeds for
 * employee 1007. Every call goes through Post with employee 1007's token and the filter that
 * Filtro builds. The seeded data gives three audit entries of process AUDTEST7, two under F1 and
 * one under F2. It also gives three vacation requests, of which only 700701 and 700702 are
 * approved and charged to vacation periods. Assertions compare counts, row order, joined display
 * names, date filters and paging against those rows.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using OfficeOpenXml;
using Xunit;

namespace Back.Tests
{
    /// <summary>
    /// Audit log jobs of api/proceso/BpAuditoria on rows of employee 1007: audit entries of the
    /// process AUDTEST7 and approved vacation requests 700701-700703.
    /// </summary>
    [Collection("app")]
    public class AuditoriaTests
    {
        private const string Ruta = "api/proceso/BpAuditoria/";
        private readonly Aplicacion app;

        /// <summary>
        /// xUnit creates a new instance for every test, so this constructor runs before each test.
        /// </summary>
        public AuditoriaTests(Aplicacion app)
        {
            this.app = app;
            // Each test therefore starts from the same rows. Rows are deleted before they are
            // inserted so reruns do not collide with leftovers, and child tables such as usage,
            // periods and audit entries are cleared before the employee and person rows they point
            // to.
            Aplicacion.Sql(@"
DELETE FROM bp_auditoria WHERE id_proceso = 'AUDTEST7';
DELETE FROM bp_funcionalidad WHERE id_proceso = 'AUDTEST7';
DELETE FROM bp_proceso WHERE id_proceso = 'AUDTEST7';
DELETE FROM pr_vacacionutilizacion WHERE empleado = 1007;
DELETE FROM pr_vacacionperiodo WHERE empleado = 1007;
DELETE FROM pr_solicitudvacacion WHERE numerosolicitud IN (700701, 700702, 700703);
DELETE FROM pr_procesoperiodo WHERE periodo = '207001';
DELETE FROM empleadomast WHERE empleado = 1007;
DELETE FROM personamast WHERE persona = 1007;
INSERT INTO personamast (persona, nombrecompleto) VALUES (1007, 'QUISPE ROJAS, ANA');
INSERT INTO empleadomast (empleado, companiasocio, tipoplanilla, sucursal, estadoempleado, flageducacioncompletaiep) VALUES (1007, '00100001', 'EM', 'LIMA', 'A', 'N');
INSERT INTO pr_procesoperiodo (companiasocio, periodo, tipoplanilla, tipoproceso) VALUES ('00100001', '207001', 'EM', 'NO0');
INSERT INTO bp_proceso VALUES ('AUDTEST7', 'PROCESO PRUEBA 7');
INSERT INTO bp_funcionalidad VALUES ('AUDTEST7', 'F1', 'FUNCION UNO'), ('AUDTEST7', 'F2', 'FUNCION DOS');
INSERT INTO bp_auditoria (id_proceso, id_funcionalidad, id_persona, id_secuencia, id_periodo, id_tipoplanilla, id_sucursal, id_companiasocio, creacion_fecha) VALUES
 ('AUDTEST7', 'F1', 1007, 1, '207001', 'EM', 'LIMA', '00100001', '2070-01-10 09:00'),
 ('AUDTEST7', 'F1', 1007, 2, '207001', 'EM', 'LIMA', '00100001', '2070-01-11 10:00'),
 ('AUDTEST7', 'F2', 1007, 1, '207001', 'EM', 'LIMA', '00100001', '2070-01-12 11:00');
INSERT INTO pr_solicitudvacacion (numerosolicitud, empleado, fechainicio, fechafin, dias, estado, ultimafechaactualizacion, companyowner) VALUES
 (700701, 1007, '2070-02-01', '2070-02-07', 7, 'A', '2070-01-20', '00100001'),
 (700702, 1007, '2070-03-01', '2070-03-15', 15, 'A', '2070-01-25', '00100001'),
 (700703, 1007, '2070-04-01', '2070-04-05', 5, 'S', '2070-01-26', '00100001');
INSERT INTO pr_vacacionperiodo (empleado, companiasocio, numeroperiodo, ano) VALUES (1007, '00100001', 1, '2069'), (1007, '00100001', 2, '2070');
INSERT INTO pr_vacacionutilizacion (empleado, companiasocio, numeroperiodo, secuencia, numerosolicitud, numeroproceso) VALUES
 (1007, '00100001', 1, 1, 700701, 700701), (1007, '00100001', 2, 1, 700702, 700702);");
        }

        /// <summary>
        /// Builds the filter body for process AUDTEST7 and person 1007. Null function or dates
        /// leave that filter unset, and paging defaults to the first 10 rows, which covers all
        /// three seeded entries.
        /// </summary>
        private static object Filtro(string funcionalidad = null, string desde = null, string hasta = null, int inicio = 0, int cantidad = 10)
        {
            return new
            {
                idProceso = "AUDTEST7", idPersona = 1007, idFuncionalidad = funcionalidad, fechaInicio = desde, fechaFin = hasta,
                paginacion = new { registroInicio = inicio, cantidadRegistrosDevolver = cantidad }
            };
        }

        /// <summary>
        /// Fails with the response body as the message when the status is not 200, so a server
        /// error shows its text, then parses the reply as JSON.
        /// </summary>
        private async Task<JsonElement> Post(string accion, object cuerpo)
        {
            HttpResponseMessage respuesta = await app.Cliente("token-empleado-1007").PostAsJsonAsync(Ruta + accion, cuerpo);
            Assert.True(respuesta.StatusCode == HttpStatusCode.OK, await respuesta.Content.ReadAsStringAsync());
            return JsonDocument.Parse(await respuesta.Content.ReadAsStringAsync()).RootElement;
        }

        private static string Texto(JsonElement fila, string campo) => fila.GetProperty(campo).GetString();

        [Fact]
        public async Task ListarMuestraLasEntradasConSusNombres()
        {
            // Three entries match. The first row is the F2 entry of 2070-01-12 11:00, the newest
            // one, so the list comes newest first. Its names are resolved from the company,
            // process, function, payroll type EM and person rows.
            JsonElement pagina = await Post("listar", Filtro());
            Assert.Equal(3, pagina.GetProperty("registroEncontrados").GetInt32());
            JsonElement fila = pagina.GetProperty("listaResultado")[0];
            Assert.Equal("EMPRESA DEMO S.A.", Texto(fila, "companiaSocioNombre"));
            Assert.Equal("PROCESO PRUEBA 7", Texto(fila, "procesoNombre"));
            Assert.Equal("FUNCION DOS", Texto(fila, "funcionalidadNombre"));
            Assert.Equal("207001", Texto(fila, "periodo"));
            Assert.Equal("EMPLEADOS", Texto(fila, "planillaNombre"));
            Assert.Equal("QUISPE ROJAS, ANA", Texto(fila, "empleadoNombre"));
            Assert.Equal(new DateTime(2070, 1, 12, 11, 0, 0), fila.GetProperty("fecha").GetDateTime());
        }

        [Fact]
        public async Task ExportarAuditoriaDevuelveElLibro()
        {
            // The export is returned as the response body with the xlsx media type, not as a saved
            // file.
            HttpResponseMessage respuesta = await app.Cliente("token-empleado-1007").PostAsJsonAsync(Ruta + "ExportarAuditoria", Filtro());
            Assert.Equal(HttpStatusCode.OK, respuesta.StatusCode);
            Assert.Equal("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", respuesta.Content.Headers.ContentType.MediaType);
            using ExcelPackage libro = new ExcelPackage(new MemoryStream(await respuesta.Content.ReadAsByteArrayAsync()));
            ExcelWorksheet hoja = libro.Workbook.Worksheets["Hoja 1"];
            Assert.Equal(new object[] { "Compañia", "Proceso", "Funcionalidad", "Periodo", "Planilla", "Empleado", "Fecha" },
                Enumerable.Range(1, 7).Select(c => hoja.Cells[1, c].Value));
            Assert.Equal(new object[] { "EMPRESA DEMO S.A.", "PROCESO PRUEBA 7", "FUNCION DOS", "207001", "EMPLEADOS", "QUISPE ROJAS, ANA" },
                Enumerable.Range(1, 6).Select(c => hoja.Cells[2, c].Value));
            // Row 1 holds the headers and rows 2 to 4 the three entries, so row 5 must be empty;
            // the first data row is again the newest entry.
            Assert.Null(hoja.Cells[5, 1].Value);
        }

        [Fact]
        public async Task ListarVacacionesMuestraSoloLasAprobadas()
        {
            // Request 700703 has state S and is left out, so two rows remain. The first is 700702,
            // approved 2070-01-25, ahead of 700701, approved 2070-01-20, so the newest approval
            // comes first.
            JsonElement pagina = await Post("listarVacaciones", Filtro());
            Assert.Equal(2, pagina.GetProperty("registroEncontrados").GetInt32());
            JsonElement filas = pagina.GetProperty("listaResultado");
            Assert.Equal(2, filas.GetArrayLength());
            JsonElement fila = filas[0];
            Assert.Equal("EMPRESA DEMO S.A.", Texto(fila, "companiaSocioNombre"));
            Assert.Equal("QUISPE ROJAS, ANA", Texto(fila, "empleadoNombre"));
            Assert.Equal("EMPLEADOS", Texto(fila, "planillaNombre"));
            Assert.Equal(new DateTime(2070, 1, 25), fila.GetProperty("fecha").GetDateTime());
            Assert.Equal(new DateTime(2070, 3, 1), fila.GetProperty("fechaVacInicio").GetDateTime());
            Assert.Equal(new DateTime(2070, 3, 15), fila.GetProperty("fechaVacFin").GetDateTime());
            // Charged to the latest period: an advance; the older request, to the first period, is not.
            Assert.Equal("SI", Texto(fila, "adelvacaciones"));
            Assert.Equal("NO", Texto(filas[1], "adelvacaciones"));
        }

        [Fact]
        public async Task ExportarVacacionesGuardaElLibroEnLaRutaQueResponde()
        {
            // This export saves the workbook on disk and answers with its relative path in
            // respuestaEnvio.
            JsonElement respuesta = await Post("ExportarVacaciones", Filtro());
            string ruta = Texto(respuesta, "respuestaEnvio");
            Assert.StartsWith("Archivos/Excel/Reporte de Vacaciones", ruta);
            // The app runs in this process, so the relative path resolves against the same working
            // directory the server wrote to.
            FileInfo archivo = new FileInfo(ruta);
            Assert.True(archivo.Exists);
            using ExcelPackage libro = new ExcelPackage(archivo);
            ExcelWorksheet hoja = libro.Workbook.Worksheets["Hoja 1"];
            Assert.Equal(new object[] { "Compañia", "Empleado", "Planilla", "Fecha Aprobación", "Fecha Inicio", "Fecha Fin", "¿Adelanto?" },
                Enumerable.Range(1, 7).Select(c => hoja.Cells[1, c].Value));
            Assert.Equal(new object[] { "EMPRESA DEMO S.A.", "QUISPE ROJAS, ANA", "EMPLEADOS" }, Enumerable.Range(1, 3).Select(c => hoja.Cells[2, c].Value));
            // Columns 5 to 7 hold the start and end dates as dd/MM/yyyy text and the advance flag.
            // The approval date in column 4 is not checked.
            Assert.Equal(new object[] { "01/03/2070", "15/03/2070", "SI" }, Enumerable.Range(5, 3).Select(c => hoja.Cells[2, c].Value));
        }

        [Fact]
        public async Task ConsultasDeLasPantallasDeAuditoria()
        {
            // These lookups are compared as raw JSON text, so the checks depend on the camelCase
            // names and on each code being the first property of its object.
            HttpClient cliente = app.Cliente("token-empleado-1007");
            string periodos = await cliente.GetStringAsync(Ruta + "listarPeriodoBoleta");
            Assert.Contains("{\"codigo\":\"207001\"", periodos);
            Assert.Contains("\"codigo\":\"00100001\"", await cliente.GetStringAsync(Ruta + "listarCompaniasActivas"));
            Assert.Contains("{\"tipoplanilla\":\"EM\"", await cliente.GetStringAsync(Ruta + "listarPlanillas"));
            Assert.Contains("{\"sucursal\":\"LIMA\",\"descripcionlocal\":\"SEDE LIMA\"", await cliente.GetStringAsync(Ruta + "listarSucursales"));
        }

        [Fact]
        public async Task LosFiltrosAcotanElRegistro()
        {
            Assert.Equal(2, (await Post("listar", Filtro("F1"))).GetProperty("registroEncontrados").GetInt32());
            // The end day counts whole: the entry of 2070-01-11 10:00 is inside.
            JsonElement pagina = await Post("listar", Filtro(null, "2070-01-11", "2070-01-11"));
            Assert.Equal(1, pagina.GetProperty("registroEncontrados").GetInt32());
            Assert.Equal("FUNCION UNO", Texto(pagina.GetProperty("listaResultado")[0], "funcionalidadNombre"));
            // Both approvals fall in January, yet one request matches a February range: the filter
            // goes by the vacation dates, and only 700701 (2070-02-01 to 02-07) falls in February.
            Assert.Equal(1, (await Post("listarVacaciones", Filtro(null, "2070-02-01", "2070-02-28"))).GetProperty("registroEncontrados").GetInt32());
        }

        [Fact]
        public async Task LaPaginaYElTotalConcuerdan()
        {
            // Pages of two rows: the first takes rows 0 and 1 and the second starts at row 2,
            // leaving only the third of the three entries.
            JsonElement primera = await Post("listar", Filtro(cantidad: 2));
            JsonElement segunda = await Post("listar", Filtro(inicio: 2, cantidad: 2));
            Assert.Equal(3, primera.GetProperty("registroEncontrados").GetInt32());
            Assert.Equal(3, segunda.GetProperty("registroEncontrados").GetInt32());
            Assert.Equal(2, primera.GetProperty("listaResultado").GetArrayLength());
            Assert.Equal(1, segunda.GetProperty("listaResultado").GetArrayLength());
            // The last row of the newest-first order is the oldest entry, 2070-01-10 09:00.
            Assert.Equal(new DateTime(2070, 1, 10, 9, 0, 0), segunda.GetProperty("listaResultado")[0].GetProperty("fecha").GetDateTime());
        }
    }
}
