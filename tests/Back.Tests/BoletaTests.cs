/*
 * Exercises the pay-slip endpoints for employee 1001, with 1002 as the signer. The seeded periods
 * are 209101 (processed, not approved), 209102 (NO0, weekly and GR0 processes) and 209103 (NO0
 * with concept lines). Seeding runs once per test run, guarded by a static flag. Requests go
 * through Get and Post with the default token of employee 1001 and pass through Json, which
 * requires status 200. Tests that change shared parameters or add rows undo them in finally
 * blocks, so later tests see the seeded state. The audit assertions read the newest entry or count
 * relative to a value taken before the call, because other tests also add audit entries.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Xunit;

namespace Back.Tests
{
    /// <summary>
    /// Pay-slip jobs of PrPlanillaempleadoController on employees 1001 and 1002 (1002 signs the slips):
    /// periods 209101 (processed, not approved), 209102 (NO0 and weekly processes) and 209103 (NO0 with
    /// its concept lines), cost centre I3CC, positions 9301/9302.
    /// </summary>
    [Collection("app")]
    public class BoletaTests
    {
        private const string RUTA = "api/planilla/PrPlanillaempleado/";
        /// <summary>
        /// xUnit builds a new instance per test, so a static flag keeps Preparar to one run per
        /// test run. The lock makes the check-and-set atomic if two constructors run at once.
        /// </summary>
        private static readonly object candado = new object();
        private static bool preparado;
        private readonly Aplicacion app;

        public BoletaTests(Aplicacion app)
        {
            this.app = app;
            lock (candado)
            {
                if (!preparado)
                {
                    Preparar();
                    preparado = true;
                }
            }
        }

        private static void Preparar()
        {
            // Deletes before inserting so a rerun starts from the same rows. Children go first:
            // concept lines before payroll rows, and employees before their persons, positions and
            // cost centre. Employee 1001 has seven payroll rows: one in 209101, five in 209102 and
            // one in 209103. Only SM2 has a week caption.
            Aplicacion.Sql(@"
DELETE FROM pr_planillaempleadoconcepto WHERE empleado IN (1001, 1002);
DELETE FROM pr_planillaempleado WHERE empleado IN (1001, 1002);
DELETE FROM pr_procesoperiodo WHERE companiasocio = '00100001' AND periodo IN ('209101', '209102', '209103');
DELETE FROM pr_procesosemana WHERE periodo IN ('209101', '209102', '209103');
DELETE FROM bp_auditoria WHERE id_persona IN (1001, 1002) AND id_proceso = 'BOLETAPAG';
DELETE FROM empleadomast WHERE empleado IN (1001, 1002);
DELETE FROM personamast WHERE persona IN (1001, 1002);
DELETE FROM hr_puestoempresa WHERE codigopuesto IN (9301, 9302);
DELETE FROM centrocostosmast WHERE centrocosto = 'I3CC';
INSERT INTO centrocostosmast VALUES ('I3CC', 'CONTABILIDAD I3', 'A');
INSERT INTO hr_puestoempresa (codigopuesto, descripcion, estado) VALUES (9301, 'ANALISTA CONTABLE', 'A'), (9302, 'JEFE DE PLANILLAS', 'A');
INSERT INTO personamast VALUES
 (1001, 'QUISPE ROJAS, ANA LUCIA', 'QUISPE', 'ROJAS', 'ANA LUCIA', 'DNI', '40000001', 'DNI', 'JR. LAS FLORES 123', 'PER', '1990-07-13', 'F', '201', 'ana@demo.pe'),
 (1002, 'TORRES VEGA, LUIS ALBERTO', 'TORRES', 'VEGA', 'LUIS ALBERTO', 'DNI', '40000002', 'DNI', 'AV. SOL 456', 'PER', '1985-07-14', 'M', '202', 'luis@demo.pe');
INSERT INTO empleadomast (empleado, companiasocio, estadoempleado, tipoplanilla, fechaingreso, tipocontrato, centrocostos, codigocargo,
  codigoafp, numeroafp, monedapago, sucursal, correointerno, codigousuario, flagdeconfianza, flageducacioncompletaiep) VALUES
 (1001, '00100001', 'A', 'EM', '2015-03-10', '01', 'I3CC', 9301, 'INT', 'AFP1001', 'LO', 'LIMA', 'ana@demo.pe', 'EMP1001', 'N', 'N'),
 (1002, '00100001', 'A', 'EM', '2010-03-10', '01', 'I3CC', 9302, 'PRI', 'AFP1002', 'LO', 'LIMA', 'luis@demo.pe', 'EMP1002', 'S', 'N');
INSERT INTO pr_planillaempleado (companiasocio, empleado, tipoplanilla, periodo, tipoproceso, centrocosto, sueldobasicolocal, diastrabajados,
  tipocontrato, codigoafp, totalingresos, totalegresos, totalpatronales, totalneto, tipocambio) VALUES
 ('00100001', 1001, 'EM', '209101', 'NO0', 'I3CC', 3500, 30, '01', 'INT', 3500, 500, 315, 3000, 3.7),
 ('00100001', 1001, 'EM', '209102', 'NO0', 'I3CC', 3500, 30, '01', 'INT', 3500, 500, 315, 3000, 3.7),
 ('00100001', 1001, 'EM', '209102', 'SM1', 'I3CC', 3500, 7, '01', 'INT', 800, 0, 0, 800, 3.7),
 ('00100001', 1001, 'EM', '209102', 'SM2', 'I3CC', 3500, 7, '01', 'INT', 800, 0, 0, 800, 3.7),
 ('00100001', 1001, 'EM', '209102', 'SM3', 'I3CC', 3500, 7, '01', 'INT', 800, 0, 0, 800, 3.7),
 ('00100001', 1001, 'EM', '209102', 'GR0', 'I3CC', 3500, 0, '01', 'INT', 3500, 0, 0, 3500, 3.7),
 ('00100001', 1001, 'EM', '209103', 'NO0', 'I3CC', 3500, 30, '01', 'INT', 3800, 600, 315, 3200, 3.75);
INSERT INTO pr_procesoperiodo (companiasocio, periodo, tipoplanilla, tipoproceso, flagprocesado, flagaprobado, fechadesde, fechahasta) VALUES
 ('00100001', '209101', 'EM', 'NO0', 'S', 'N', '2091-01-01', '2091-01-31'),
 ('00100001', '209102', 'EM', 'NO0', 'S', 'S', '2091-02-01', '2091-02-28'),
 ('00100001', '209102', 'EM', 'SM1', 'S', 'S', '2091-02-01', '2091-02-07'),
 ('00100001', '209102', 'EM', 'SM2', 'S', 'S', '2091-02-08', '2091-02-14'),
 ('00100001', '209102', 'EM', 'SM3', 'S', 'N', '2091-02-15', '2091-02-21'),
 ('00100001', '209102', 'EM', 'GR0', 'S', 'S', '2091-02-01', '2091-02-28'),
 ('00100001', '209103', 'EM', 'NO0', 'S', 'S', '2091-03-01', '2091-03-31');
INSERT INTO pr_procesosemana VALUES ('EM', '209102', 'SM2', 'DEL 08/02 AL 14/02');
INSERT INTO pr_planillaempleadoconcepto (companiasocio, tipoplanilla, periodo, tipoproceso, concepto, empleado, monto, cantidad, saldo) VALUES
 ('00100001', 'EM', '209103', 'NO0', '0100', 1001, 3500, 30, NULL),
 ('00100001', 'EM', '209103', 'NO0', '0110', 1001, 300, 1, NULL),
 ('00100001', 'EM', '209103', 'NO0', '0500', 1001, 400, 0, NULL),
 ('00100001', 'EM', '209103', 'NO0', '0510', 1001, 200, 0, NULL),
 ('00100001', 'EM', '209103', 'NO0', '0520', 1001, 0, 0, 1500),
 ('00100001', 'EM', '209103', 'NO0', '0800', 1001, 315, 0, NULL),
 ('00100001', 'EM', '209103', 'NO0', '0050', 1001, 90, 4, NULL),
 ('00100001', 'EM', '209103', 'NO0', '2905', 1001, 0, 2, NULL);");
        }

        /// <summary>
        /// Checks the status with the body in the message, then clones the root so the element
        /// stands alone, apart from the parsed document.
        /// </summary>
        private static async Task<JsonElement> Json(HttpResponseMessage respuesta)
        {
            string texto = await respuesta.Content.ReadAsStringAsync();
            Assert.True(respuesta.StatusCode == HttpStatusCode.OK, respuesta.StatusCode + ": " + texto);
            return JsonDocument.Parse(texto).RootElement.Clone();
        }

        /// <summary>
        /// Both helpers use the default client, signed in as employee 1001.
        /// </summary>
        private async Task<JsonElement> Get(string accion) => await Json(await app.Cliente().GetAsync(RUTA + accion));

        private async Task<JsonElement> Post(string accion, object cuerpo) => await Json(await app.Cliente().PostAsJsonAsync(RUTA + accion, cuerpo));

        /// <summary>
        /// Reads one property from each array element as text, with numbers as their raw digits.
        /// JSON null is mapped to C# null, because ToString on a null element would give an empty
        /// string.
        /// </summary>
        private static List<string> Campo(JsonElement lista, string campo) =>
            lista.EnumerateArray().Select(e => e.GetProperty(campo).ValueKind == JsonValueKind.Null ? null : e.GetProperty(campo).ToString()).ToList();

        /// <summary>
        /// The slip of period 209103, process NO0, payroll EM, which is the only one with concept
        /// lines.
        /// </summary>
        private static readonly object slip = new { periodoId = "209103", tipoProcesoId = "NO0", tipoPlanillaId = "EM" };

        [Fact]
        public async Task EligePeriodoYProceso()
        {
            // The shared database can hold other periods, so only codes starting with 209 are
            // compared. Names read yyyy-MM, codes read yyyyMM, and both lists come newest first.
            Assert.Equal(new[] { "2091-03", "2091-02", "2091-01" }, Campo(await Get("listarPeriodoPorEmpleado"), "nombre").Where(n => n.StartsWith("209")));
            Assert.Equal(new[] { "209103", "209102", "209101" }, Campo(await Get("listarPeriodoParaBoleta"), "codigo").Where(n => n.StartsWith("209")));
            Assert.Equal(new[] { "209103", "209102", "209101" }, Campo(await Get("listarPeriodoPorEmpleadoProcesado/1001"), "codigo").Where(n => n.StartsWith("209")));
            // The approved variants drop 209101, whose NO0 is processed but not approved.
            Assert.Equal(new[] { "209103", "209102" }, Campo(await Get("listarPeriodoPorEmpleadoProcesadoAprobado/1001"), "codigo").Where(n => n.StartsWith("209")));
            Assert.Equal(new[] { "209103", "209102" }, Campo(await Get("listarPeriodoPorEmpleadoProcesadoAprobadoParametroAnio/1001"), "codigo").Where(n => n.StartsWith("209")));

            JsonElement tipo = await Get("obtenerTipoPlanilla?periodo=209103");
            Assert.Equal("EM", tipo.GetProperty("tipoplanilla").GetString());
            // 209103's payroll row for employee 1001 has a net of 3200.
            Assert.Equal(3200, tipo.GetProperty("totalneto").GetDouble());

            JsonElement procesos = await Get("listarProcesoParaBoleta");
            // Compared without filtering: the five process codes come in code order, with GR0
            // first.
            Assert.Equal(new[] { "GR0", "NO0", "SM1", "SM2", "SM3" }, Campo(procesos, "codigo"));
            Assert.Contains("NORMAL", Campo(procesos, "descripcion"));
            Assert.Equal(new[] { "NO0" }, Campo(await Post("listarProcesosPorPeriodo", new { idPeriodo = "209103", idTipoPlanilla = "EM" }), "codigo"));
            // This list ignores the approval flags, so all five processes of 209102 come back, the
            // unapproved SM3 included.
            Assert.Equal(5, (await Post("listarProcesosPorPeriodo", new { idPeriodo = "209102", idTipoPlanilla = "EM" })).GetArrayLength());
            Assert.Equal(new[] { "NO0" }, Campo(await Post("listarProcesadosPorPeriodo", new { idPeriodo = "209103", idTipoPlanilla = "EM" }), "codigo"));
            JsonElement planillas = await Get("listarPlanillasActivas");
            Assert.Contains("EM", Campo(planillas, "codigo"));
            Assert.Contains("EMPLEADOS", Campo(planillas, "descripcion"));
        }

        [Fact]
        public async Task ProcesadosFiltraNo0YSemanasPorLaMayorCalificada()
        {
            // NO0, SM1 and SM2 approved, SM3 not, GR0 approved: SM2 caps the weeks and GR0 is dropped.
            JsonElement procesados = await Post("listarProcesadosPorPeriodo", new { idPeriodo = "209102", idTipoPlanilla = "EM" });
            Assert.Equal(new[] { "NO0", "SM1", "SM2" }, Campo(procesados, "codigo"));
            // 209101: its NO0 is processed but not approved.
            Assert.Equal(0, (await Post("listarProcesadosPorPeriodo", new { idPeriodo = "209101", idTipoPlanilla = "EM" })).GetArrayLength());
        }

        [Fact]
        public async Task PeriniboleAcotaLosPeriodos()
        {
            try
            {
                // PERINIBOLE for owner 999999 sets the earliest period shown. With 209103 the list
                // is exactly 209103, so no other seeded or leftover period at or after it reaches
                // this list.
                Aplicacion.Sql("UPDATE parametrosmast SET texto = '209103' WHERE aplicacioncodigo = 'PR' AND parametroclave = 'PERINIBOLE' AND companyowner = '999999'");
                Assert.Equal(new[] { "209103" }, Campo(await Get("listarPeriodoPorEmpleadoProcesadoAprobadoParametroAnio/1001"), "codigo"));
                // A null parameter removes the bound, so 209102 comes back.
                Aplicacion.Sql("UPDATE parametrosmast SET texto = NULL WHERE aplicacioncodigo = 'PR' AND parametroclave = 'PERINIBOLE' AND companyowner = '999999'");
                Assert.Equal(new[] { "209103", "209102" }, Campo(await Get("listarPeriodoPorEmpleadoProcesadoAprobadoParametroAnio/1001"), "codigo").Where(n => n.StartsWith("209")));
            }
            finally
            {
                // Restores the value other tests rely on, even when an assertion fails.
                Aplicacion.Sql("UPDATE parametrosmast SET texto = '202001' WHERE aplicacioncodigo = 'PR' AND parametroclave = 'PERINIBOLE' AND companyowner = '999999'");
            }
        }

        [Fact]
        public async Task VeLaBoleta()
        {
            JsonElement planilla = await Post("listarPlanilla", new { idPeriodo = "209103", idTipoPlanilla = "EM", idTipoProceso = "NO0" });
            Assert.Equal(1, planilla.GetArrayLength());
            Assert.Equal("2091-03", planilla[0].GetProperty("periodoNombre").GetString());
            Assert.Equal("NORMAL", planilla[0].GetProperty("tipoProcesoNombre").GetString());
            Assert.Equal(3800m, planilla[0].GetProperty("totalIngresos").GetDecimal());
            Assert.Equal(3200m, planilla[0].GetProperty("totalNeto").GetDecimal());
            // An empty filter returns all seven payroll rows of employee 1001 across the three
            // periods.
            Assert.Equal(7, (await Post("listarPlanilla", new { })).GetArrayLength());

            JsonElement detalle = await Post("listarDetalle", slip);
            // Income, deduction and employer concepts are laid side by side, row by row. The
            // deduction column is the longest, with 0500, 0510 and 0520, which gives three rows,
            // and the shorter columns are padded with null. Concepts 0050 and 2905 appear in none
            // of the three columns.
            Assert.Equal(3, detalle.GetArrayLength());
            Assert.Equal(new[] { "0100", "0110", null }, Campo(detalle, "conceptoIdIn"));
            Assert.Equal(new[] { "0500", "0510", "0520" }, Campo(detalle, "conceptoIdDe"));
            Assert.Equal(new[] { "0800", null, null }, Campo(detalle, "conceptoIdPa"));
            Assert.Equal(3500, detalle[0].GetProperty("conceptoMontoIn").GetDouble());
            Assert.Equal(1500, detalle[2].GetProperty("conceptoSaldoDe").GetDouble());
            Assert.Equal(1001, detalle[0].GetProperty("empleadoId").GetInt32());
            Assert.Equal(3.75, detalle[0].GetProperty("tipoCambio").GetDouble());
            // Viewing the detail writes an audit entry. The newest VERDETBOL entry of 1001 must
            // carry the slip's keys plus the employee's cost centre, branch, company and user code
            // EMP1001. MAX is used because other tests add entries too.
            Assert.Equal(1L, Aplicacion.Valor("SELECT COUNT(*) FROM bp_auditoria WHERE id_proceso = 'BOLETAPAG' AND id_funcionalidad = 'VERDETBOL' AND id_persona = 1001"
                + " AND id_periodo = '209103' AND id_tipoplanilla = 'EM' AND id_centrocosto = 'I3CC' AND id_sucursal = 'LIMA' AND id_companiasocio = '00100001'"
                + " AND creacion_usuario = 'EMP1001' AND id_secuencia = (SELECT MAX(id_secuencia) FROM bp_auditoria WHERE id_proceso = 'BOLETAPAG' AND id_funcionalidad = 'VERDETBOL' AND id_persona = 1001)"));

            JsonElement conceptos = await Get("listarConceptosPorBoleta?periodo=209103&tipoplanilla=EM");
            // Again only the six concepts of the three columns, sorted by code, without 0050 and
            // 2905.
            Assert.Equal(new[] { "0100", "0110", "0500", "0510", "0520", "0800" }, Campo(conceptos, "conceptoId"));
            Assert.Equal("SUELDO BASICO", conceptos[0].GetProperty("conceptoNombre").GetString());
            Assert.Equal(3500m, conceptos[0].GetProperty("monto").GetDecimal());
        }

        [Fact]
        public async Task SecuenciaDeAuditoriaCrecePorEntrada()
        {
            // COALESCE gives 0 when the person has no entries yet.
            string maximo = "SELECT COALESCE(MAX(id_secuencia), 0) FROM bp_auditoria WHERE id_proceso = 'BOLETAPAG' AND id_funcionalidad = 'VERDETBOL' AND id_persona = 1001";
            int antes = Convert.ToInt32(Aplicacion.Valor(maximo));
            await Post("listarDetalle", slip);
            await Post("listarDetalle", slip);
            // Each view adds one entry whose sequence is one past the current maximum, so two
            // views raise the maximum by exactly 2.
            Assert.Equal(antes + 2, Convert.ToInt32(Aplicacion.Valor(maximo)));
            // Turns the same query into a count of the entries above the earlier maximum, which
            // must be exactly these two.
            Assert.Equal(2L, Aplicacion.Valor(maximo.Replace("COALESCE(MAX(id_secuencia), 0)", "COUNT(*)") + " AND id_secuencia > " + antes));
        }

        [Fact]
        public async Task ImprimeLaBoletaYBorraUnReporte()
        {
            string conteo = "SELECT COUNT(*) FROM bp_auditoria WHERE id_proceso = 'BOLETAPAG' AND id_funcionalidad = 'IMPBOLETA' AND id_persona = 1001 AND id_periodo = '209103'";
            long antes = (long)Aplicacion.Valor(conteo);
            JsonElement respuesta = await Post("imprimir", slip);
            // The data field is the filled HTML template in UTF-8, encoded as Base64.
            string html = Encoding.UTF8.GetString(Convert.FromBase64String(respuesta.GetProperty("data").GetString()));
            Assert.Contains("QUISPE ROJAS, ANA LUCIA", html);
            Assert.Contains("SUELDO BASICO", html);
            // Amounts use the #,##0.00 invariant format, so a net of 3200 prints as 3,200.00 and
            // the income of 3800 as 3,800.00.
            Assert.Contains("<b>3,200.00</b>", html);
            Assert.Contains("3,800.00", html);
            // The name and position 9302 of signer 1002, and the pension fund name for code INT of
            // employee 1001.
            Assert.Contains("TORRES VEGA, LUIS ALBERTO", html);
            Assert.Contains("JEFE DE PLANILLAS", html);
            Assert.Contains("AFP INTEGRA", html);
            // Upper-casing makes the month check case-insensitive. The dates come from the
            // fechadesde and fechahasta of 209103's NO0 process.
            Assert.Contains("MARZO 2091 DEL 01/03/2091 AL 31/03/2091", html.ToUpperInvariant());
            // Among the seeded values, only concept 2905's quantity of 2 could print as 2.00.
            Assert.Contains("<td class=\"monto\">2.00</td>", html);
            Assert.DoesNotContain("ADELANTO", html);
            // No placeholder may be left unreplaced.
            Assert.DoesNotContain("{{", html);
            Assert.Equal(antes + 1, (long)Aplicacion.Valor(conteo));

            // A file and record the test owns, with a GUID so runs do not clash. The record maps
            // the URL to the file path, and the delete endpoint must remove both.
            string archivo = Path.Combine(Path.GetTempPath(), "boleta-i3-" + Guid.NewGuid() + ".html");
            File.WriteAllText(archivo, html);
            Aplicacion.Sql("DELETE FROM sy_reportearchivo WHERE url = 'http://i3/boleta.html'; INSERT INTO sy_reportearchivo VALUES ('http://i3/boleta.html', '" + archivo + "')");
            // The URL is escaped because it is passed as a query value.
            await Get("eliminarReporte?urlArchivo=" + Uri.EscapeDataString("http://i3/boleta.html"));
            Assert.False(File.Exists(archivo));
            Assert.Equal(0L, Aplicacion.Valor("SELECT COUNT(*) FROM sy_reportearchivo WHERE url = 'http://i3/boleta.html'"));
        }

        [Fact]
        public async Task ImprimeLaSemanaDeUnProcesoSemanal()
        {
            JsonElement respuesta = await Post("imprimir", new { periodoId = "209102", tipoProcesoId = "SM2", tipoPlanillaId = "EM" });
            string html = Encoding.UTF8.GetString(Convert.FromBase64String(respuesta.GetProperty("data").GetString()));
            // SM2's week caption comes from its pr_procesosemana row, and its net of 800 prints as
            // 800.00.
            Assert.Contains("Semana : DEL 08/02 AL 14/02", html);
            Assert.Contains("<b>800.00</b>", html);
        }

        [Fact]
        public async Task TituloDeLaBoletaDesdeElInicioMasTemprano()
        {
            try
            {
                // Another payroll's NO0 process of the same period starts earlier.
                Aplicacion.Sql("INSERT INTO pr_procesoperiodo (companiasocio, periodo, tipoplanilla, tipoproceso, flagprocesado, flagaprobado, fechadesde, fechahasta) "
                    + "VALUES ('00100001', '209103', 'OB', 'NO0', 'S', 'S', '2091-02-26', '2091-03-25')");
                JsonElement respuesta = await Post("imprimir", slip);
                string html = Encoding.UTF8.GetString(Convert.FromBase64String(respuesta.GetProperty("data").GetString()));
                // The title starts at 26/02, the earliest start of the period's NO0 processes. It
                // still ends on 31/03 rather than the added row's 25/03, so the end is the latest
                // end date.
                Assert.Contains("MARZO 2091 DEL 26/02/2091 AL 31/03/2091", html.ToUpperInvariant());
            }
            finally
            {
                // Removing the extra process keeps the other titles at 01/03.
                Aplicacion.Sql("DELETE FROM pr_procesoperiodo WHERE companiasocio = '00100001' AND periodo = '209103' AND tipoplanilla = 'OB'");
            }
        }

        [Fact]
        public async Task EnviaObservacionAlCorreoConfigurado()
        {
            string marca = "Observacion " + Guid.NewGuid();
            JsonElement respuesta = await Post("enviarObservacion", new { concepto = "0500", observaciones = marca });
            Assert.Equal("Se ha enviado el mensaje", respuesta.GetProperty("observaciones").GetString());
            // The outbox is one JSON line per mail. The GUID mark must appear on exactly one line,
            // so a duplicate send fails too.
            string linea = File.ReadAllLines(Aplicacion.Bandeja).Single(l => l.Contains(marca));
            Assert.Contains("boletas@empresademo.pe", linea);
            Assert.Contains("OBS. BOLETA - CONCEPTO: 0500 - EMPLEADO PRUEBA 1001", linea);
        }

        [Fact]
        public async Task ObservacionSinCorreoConfigurado()
        {
            try
            {
                // Blank text counts as no address configured.
                Aplicacion.Sql("UPDATE parametrosmast SET texto = '  ' WHERE aplicacioncodigo = 'SN' AND parametroclave = 'CORRE' AND companyowner = '999999'");
                string marca = "Sin correo " + Guid.NewGuid();
                JsonElement respuesta = await Post("enviarObservacion", new { concepto = "0500", observaciones = marca });
                Assert.Equal("No se tiene configurado el correo", respuesta.GetProperty("observaciones").GetString());
                // The outbox may not exist yet, which is treated as empty.
                Assert.DoesNotContain(File.Exists(Aplicacion.Bandeja) ? File.ReadAllLines(Aplicacion.Bandeja) : new string[0], l => l.Contains(marca));
            }
            finally
            {
                Aplicacion.Sql("UPDATE parametrosmast SET texto = 'boletas@empresademo.pe' WHERE aplicacioncodigo = 'SN' AND parametroclave = 'CORRE' AND companyowner = '999999'");
            }
        }

        [Fact]
        public async Task ObservacionConElServicioDeCorreoEnError()
        {
            // A derived host whose mail base points at a caido/ path under the test security base,
            // where the outbox service maps no route, so the send fails. The endpoint still
            // answers 200, with the failure message. The client is built by hand because Cliente
            // belongs to the base factory.
            using var caido = app.WithWebHostBuilder(b => b.ConfigureAppConfiguration((c, conf) =>
                conf.AddInMemoryCollection(new Dictionary<string, string> { ["Security:Api.Correo"] = Aplicacion.Seguridad + "caido/" })));
            HttpClient cliente = caido.CreateClient();
            cliente.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", "token-empleado-1001");
            JsonElement respuesta = await Json(await cliente.PostAsJsonAsync(RUTA + "enviarObservacion", new { concepto = "0500", observaciones = "No llega" }));
            Assert.Equal("No se ha podido enviar el mensaje", respuesta.GetProperty("observaciones").GetString());
        }

        [Fact]
        public async Task CumpleaniosYAniversarios()
        {
            // The birthday search matches by day and month only, so a date in 2030 finds the birth
            // date of 1990-07-13.
            JsonElement cumple = await Post("listarCumpleanios", new { idPersona = 1001, fechaInicio = "2030-07-13T00:00:00", paginacion = new { registroInicio = 0 } });
            Assert.Equal(1, cumple.GetProperty("registroEncontrados").GetInt32());
            JsonElement fila = cumple.GetProperty("listaResultado")[0];
            Assert.Equal("QUISPE ROJAS, ANA LUCIA", fila.GetProperty("personaNombre").GetString());
            Assert.Equal("13/07", fila.GetProperty("fechaNacimientoDiaMes").GetString());
            Assert.Equal("CONTABILIDAD I3", fila.GetProperty("centroCostosNombre").GetString());
            // The age text is the difference between the current year and the birth year.
            Assert.Equal((DateTime.Today.Year - 1990) + " Años", fila.GetProperty("fechaNacimientoDescripcion").GetString());

            // Both employees were hired on a 10 March, in 2010 and 2015, so both match.
            JsonElement aniversarios = await Post("listarAniversarios", new { idCentroCostos = "I3CC", mes = 3, dia = 10, paginacion = new { registroInicio = 0 } });
            Assert.Equal(2, aniversarios.GetProperty("registroEncontrados").GetInt32());
            // Sorted so the check does not depend on row order.
            Assert.Equal(new[] { "1001", "1002" }, Campo(aniversarios.GetProperty("listaResultado"), "personaId").OrderBy(x => x));
            Assert.Equal("MARZO", aniversarios.GetProperty("listaResultado")[0].GetProperty("mes").GetString());
            // With signo ">", only employees with more years of service than the current year
            // minus 2012 count. 1002, hired in 2010, qualifies; 1001, hired in 2015, does not.
            JsonElement antiguos = await Post("listarAniversarios", new { idCentroCostos = "I3CC", anios = DateTime.Today.Year - 2012, signo = ">", paginacion = new { registroInicio = 0 } });
            Assert.Equal(1, antiguos.GetProperty("registroEncontrados").GetInt32());
            Assert.Equal((DateTime.Today.Year - 2010) + " Años", antiguos.GetProperty("listaResultado")[0].GetProperty("fechaIngresoDescripcion").GetString());

            // July gives 31 day entries.
            Assert.Equal(31, (await Get("obtenerDiasPorMes?nroMes=7")).GetArrayLength());
        }

        [Fact]
        public async Task PaginaDeCumpleaniosConSuTotal()
        {
            // The range covers 13 and 14 July, the birthdays of 1001 and 1002, so the total is 2.
            var filtro = new { idCentroCostos = "I3CC", fechaInicio = "2030-07-13T00:00:00", fechaFin = "2030-07-14T00:00:00", paginacion = new { registroInicio = 1, cantidadRegistrosDevolver = 1 } };
            JsonElement pagina = await Post("listarCumpleanios", filtro);
            Assert.Equal(2, pagina.GetProperty("registroEncontrados").GetInt32());
            // The page size is forced to 20, so skipping one row leaves the second birthday only.
            Assert.Equal(new[] { "1002" }, Campo(pagina.GetProperty("listaResultado"), "personaId"));
            // With only a start date, the search covers that one day, which finds 1002 alone.
            JsonElement unDia = await Post("listarCumpleanios", new { idCentroCostos = "I3CC", fechaInicio = "2030-07-14T00:00:00", paginacion = new { registroInicio = 0 } });
            Assert.Equal(1, unDia.GetProperty("registroEncontrados").GetInt32());
        }
    }
}
