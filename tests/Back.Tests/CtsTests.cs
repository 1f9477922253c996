/*
 * Drives the CTS deposit and certificate endpoints (PrCts) and the loan and current-account
 * endpoints (PrCuentacorriente) over HTTP, then checks the JSON or HTML they return against rows
 * seeded for employee 1003. Every request goes out with the same token and no employee number, so
 * what the tests expect is fixed by what Datos writes. Json and Campo turn each response into
 * elements whose properties are matched case-insensitively. PaginaCts and Certificado wrap the two
 * CTS calls used most. Loan 1's balance (5000 lent, 1500 paid, 3500 owed) and its three monthly
 * rows of 500 are asserted as listed.
 */
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Xunit;

namespace Back.Tests
{
    /// <summary>
    /// CTS deposits and certificates (PrCts) and loans with their current account (PrCuentacorriente),
    /// for employee 1003 of company 00100001.
    /// </summary>
    [Collection("app")]
    public class CtsTests
    {
        /// <summary>
        /// Passed to app.Cliente on every request in this class; the endpoints take no employee
        /// number, so the token alone determines whose rows come back.
        /// </summary>
        private const string TOKEN = "token-empleado-1003";
        /// <summary>
        /// Route prefixes; each call appends an action name such as listarPorEmpleado or imprimir.
        /// </summary>
        private const string CTS = "api/spring/planilla/PrCts/";
        private const string CC = "api/spring/planilla/PrCuentacorriente/";
        private readonly Aplicacion app;

        public CtsTests(Aplicacion app)
        {
            // xUnit creates a new instance for each test, so Datos runs before every test and each
            // test starts from the same rows.
            this.app = app;
            Datos();
        }

        /// <summary>
        /// Employee 1003 (position 1003) with three CTS deposits (1 and 2 paid, 3 not yet) and two loans;
        /// parameter RESPONSCTS ('999999') names 1003 as the signer.
        /// </summary>
        private static void Datos()
        {
            // Each table is cleared for employee 1003 before inserting, so the script can run
            // again without duplicate keys; detail and current-account rows are deleted ahead of
            // the rows they refer to. Deposit 3 alone has a NULL fechapago. Detail and
            // current-account rows are inserted out of sequence and period order so the tests can
            // check the server's sorting. Deposit 1's detail lines add up to 3000.00 + 102.50 +
            // 397.50 = 3500.00.
            Aplicacion.Sql(@"
DELETE FROM pr_ctsdetalle WHERE empleado = 1003; DELETE FROM pr_cts WHERE empleado = 1003;
DELETE FROM pr_cuentacorriente WHERE empleado = 1003; DELETE FROM pr_prestamo WHERE empleado = 1003;
DELETE FROM empleadomast WHERE empleado = 1003; DELETE FROM personamast WHERE persona = 1003;
DELETE FROM hr_puestoempresa WHERE codigopuesto = 1003;
INSERT INTO personamast (persona, nombrecompleto, documento) VALUES (1003, 'QUISPE MAMANI, ROSA ELENA', '40001003');
INSERT INTO hr_puestoempresa (codigopuesto, descripcion) VALUES (1003, 'JEFE DE PLANILLAS');
INSERT INTO empleadomast (empleado, companiasocio, fechaingreso, codigocargo, unidadnegocioasignada, estadoempleado, flageducacioncompletaiep)
VALUES (1003, '00100001', '2015-03-02', 1003, 'ADM', 'A', 'N');
INSERT INTO pr_cts (companiasocio, empleado, numerocts, fechapago, fechainicio, fechafin, indemnizacionanual, tiempoacancelar,
    tipocambio, montolocal, banco, monedacuentacts, numerocuentacts, montointeres, retencionjudicial) VALUES
 ('00100001', 1003, 1, '2024-05-15', '2023-11-01', '2024-04-30', 3500.00, '000605', 3.75, 1750.00, 'BCP', 'LO', '191-1234567', 10.50, 100.00),
 ('00100001', 1003, 2, '2024-11-15', '2024-05-01', '2024-10-31', 3600.00, '000510', 3.70, 1800.00, 'BCP', 'LO', '191-1234567', 0, 0),
 ('00100001', 1003, 3, NULL, '2024-11-01', '2025-04-30', 3600.00, '000600', 3.70, 1800.00, 'BBV', 'LO', '011-7654321', 0, 0);
INSERT INTO pr_ctsdetalle VALUES
 ('00100001', 1003, 1, 2, 'ASIGNACION FAMILIAR', 102.50),
 ('00100001', 1003, 1, 1, 'SUELDO BASICO', 3000.00),
 ('00100001', 1003, 1, 3, '1/6 GRATIFICACION', 397.50),
 ('00100001', 1003, 2, 1, 'SUELDO BASICO', 3600.00);
INSERT INTO pr_prestamo (companiasocio, empleado, tipoprestamo, nroprestamo, fechasolicitud, fechaaprobacion, monedapago,
    montoprestamo, montopagado, saldodeuda, estado, preparadopor) VALUES
 ('00100001', 1003, 'PE', 1, '2024-01-10', '2024-01-12', 'LO', 5000.00, 1500.00, 3500.00, 'A', 1003),
 ('00100001', 1003, 'AD', 2, '2024-03-01', '2024-03-01', 'LO', 800.00, 800.00, 0, 'C', 1003);
INSERT INTO pr_cuentacorriente (companiasocio, empleado, periodo, tipoprestamo, nroprestamo, cuotapago, saldoinicial, saldofinal, estado) VALUES
 ('00100001', 1003, '202403', 'PE', 1, 500, 4000, 3500, 'A'),
 ('00100001', 1003, '202401', 'PE', 1, 500, 5000, 4500, 'A'),
 ('00100001', 1003, '202402', 'PE', 1, 500, 4500, 4000, 'A'),
 ('00100001', 1003, '202403', 'AD', 2, 800, 800, 0, 'A');");
        }

        /// <summary>
        /// Fails the test with the response body as the message on any non-success status. Clone
        /// copies the root so the element stays usable independently of the JsonDocument it came
        /// from.
        /// </summary>
        private async Task<JsonElement> Json(HttpResponseMessage respuesta)
        {
            string texto = await respuesta.Content.ReadAsStringAsync();
            Assert.True(respuesta.IsSuccessStatusCode, texto);
            return JsonDocument.Parse(texto).RootElement.Clone();
        }

        private static JsonElement Campo(JsonElement e, string nombre)
        {
            // Matches the name ignoring case, so the tests work whether the server writes
            // camelCase or PascalCase; First throws when no property matches, which fails the
            // test.
            return e.EnumerateObject().First(p => string.Equals(p.Name, nombre, StringComparison.OrdinalIgnoreCase)).Value;
        }

        /// <summary>
        /// inicio is a zero-based row offset: with three deposits, an offset of 2 returns only the
        /// third row. A null numeroCts requests every deposit.
        /// </summary>
        private async Task<JsonElement> PaginaCts(int inicio, int? numeroCts = null)
        {
            return await Json(await app.Cliente(TOKEN).PostAsJsonAsync(CTS + "listarPorEmpleado",
                new { numeroCts, paginacion = new { RegistroInicio = inicio } }));
        }

        private async Task<string> Certificado(int numeroCts)
        {
            // The response carries the certificate in respuestaEnvio as Base64; decoding it as
            // UTF-8 yields the HTML that the certificate tests search.
            JsonElement r = await Json(await app.Cliente(TOKEN).GetAsync(CTS + "imprimir?numerocts=" + numeroCts));
            return Encoding.UTF8.GetString(Convert.FromBase64String(Campo(r, "respuestaEnvio").GetString()));
        }

        [Fact]
        public async Task PeriodosPagadosConSuNumero()
        {
            // Builds a map from period id to its display name; ToDictionary throws on a repeated
            // id, so a duplicated period fails the test.
            JsonElement lista = await Json(await app.Cliente(TOKEN).GetAsync(CTS + "listarPeriodoPagadoPorEmpleado"));
            var periodos = lista.EnumerateArray().ToDictionary(e => Campo(e, "id").GetInt32(), e => Campo(e, "nombre").GetString());
            // Deposit 3 has no fechapago and is absent; the paid periods come newest first.
            Assert.Equal(new[] { 2, 1 }, periodos.Keys.ToArray());
            // The name joins deposit 1's fechainicio and fechafin.
            Assert.Equal("2023-11-01 al 2024-04-30", periodos[1]);
        }

        [Fact]
        public async Task DepositosPaginadosConBanco()
        {
            JsonElement pagina = await PaginaCts(0);
            // The total counts all three deposits, including the unpaid one.
            Assert.Equal(3, Campo(pagina, "registroEncontrados").GetInt32());
            JsonElement[] filas = Campo(pagina, "listaResultado").EnumerateArray().ToArray();
            Assert.Equal(new[] { 3, 2, 1 }, filas.Select(f => Campo(f, "numeroCts").GetInt32()));
            // Rows come in descending deposit number, so index 2 is deposit 1.
            JsonElement primero = filas[2];
            // The full bank name is resolved from the code 'BCP' stored on the row.
            Assert.Equal("BANCO DE CREDITO DEL PERU", Campo(primero, "bancoNombre").GetString());
            Assert.Equal(1750.00m, Campo(primero, "montoLocal").GetDecimal());
            Assert.Equal("000605", Campo(primero, "tiempoACancelar").GetString());
            // detalle equals the three pr_ctsdetalle rows seeded for deposit 1.
            Assert.Equal(3, Campo(primero, "detalle").GetInt32());
        }

        [Fact]
        public async Task PaginaYTotalConcuerdanYFiltroPorNumero()
        {
            JsonElement segunda = await PaginaCts(2);
            // The total stays 3 when the page starts at offset 2, so it counts all matches rather
            // than the rows returned.
            Assert.Equal(3, Campo(segunda, "registroEncontrados").GetInt32());
            Assert.Equal(new[] { 1 }, Campo(segunda, "listaResultado").EnumerateArray().Select(f => Campo(f, "numeroCts").GetInt32()));

            JsonElement filtrada = await PaginaCts(0, 2);
            // Filtering by deposit number 2 also narrows the total to 1.
            Assert.Equal(1, Campo(filtrada, "registroEncontrados").GetInt32());
            JsonElement fila = Assert.Single(Campo(filtrada, "listaResultado").EnumerateArray());
            Assert.Equal(2, Campo(fila, "numeroCts").GetInt32());
        }

        [Fact]
        public async Task CertificadoConDetalleMontoYFirmante()
        {
            string html = await Certificado(1);
            Assert.DoesNotContain("{{", html);
            Assert.Contains("QUISPE MAMANI, ROSA ELENA", html);
            Assert.Contains("EMPRESA DEMO S.A.", html);
            Assert.Contains("SUELDO BASICO", html);
            // ASIGNACION FAMILIAR is inserted first but has sequence 2, so the line order must
            // come from sequence 1, SUELDO BASICO, rather than from insert order.
            Assert.True(html.IndexOf("SUELDO BASICO") < html.IndexOf("ASIGNACION FAMILIAR"), "detail lines in sequence order");
            Assert.Contains("3,000.00", html);
            // 3,500.00 is the sum of deposit 1's three detail lines and also its
            // indemnizacionanual.
            Assert.Contains("id=\"total-detalle\">3,500.00<", html);
            // 1,750.00 + 10.50 interest - 100.00 judicial withholding
            Assert.Contains("id=\"monto-depositar\">1,660.50<", html);
            // The amount in words must spell the same 1,660.50 as monto-depositar.
            Assert.Contains("MIL SEISCIENTOS SESENTA CON 50/100", html);
            Assert.Contains("id=\"firma-responsable\">QUISPE MAMANI, ROSA ELENA<", html);
            // The signer's position description comes from hr_puestoempresa row 1003, the
            // codigocargo seeded for the employee.
            Assert.Contains("JEFE DE PLANILLAS", html);
            Assert.Contains("BANCO DE CREDITO DEL PERU", html);
        }

        [Fact]
        public async Task DiasPendientesSoloConSeisMesesYDias()
        {
            // The days figure shows only when the months part reaches six; deposit 2 has days but
            // five months and shows 0.
            Assert.Contains("id=\"dias-pendientes\">5<", await Certificado(1));   // 00 years 06 months 05 days
            Assert.Contains("id=\"dias-pendientes\">0<", await Certificado(2));   // 05 months 10 days
        }

        [Fact]
        public async Task PrestamosPaginadosConMontoPagadoYSaldo()
        {
            JsonElement pagina = await Json(await app.Cliente(TOKEN).PostAsJsonAsync(CC + "listarCuentaCorriente", new { paginacion = new { RegistroInicio = 0 } }));
            // Two loans; the repaid advance (estado 'C') is still listed.
            Assert.Equal(2, Campo(pagina, "registroEncontrados").GetInt32());
            JsonElement[] filas = Campo(pagina, "listaResultado").EnumerateArray().ToArray();
            // Loans come in descending loan number, so the personal loan is at index 1.
            Assert.Equal(new[] { 2, 1 }, filas.Select(f => Campo(f, "nroprestamo").GetInt32()));
            JsonElement personal = filas[1];
            Assert.Equal("PRESTAMO PERSONAL", Campo(personal, "tipoprestamoNombre").GetString());
            // Type 'PE', state 'A' and currency 'LO' come back as display names and a currency
            // sign rather than as raw codes.
            Assert.Equal("APROBADO", Campo(personal, "estadoNombre").GetString());
            Assert.Equal("S/", Campo(personal, "monedaSigla").GetString());
            Assert.Equal(5000.00m, Campo(personal, "montoPrestamo").GetDecimal());
            Assert.Equal(1500.00m, Campo(personal, "montoPagado").GetDecimal());
            Assert.Equal(3500.00m, Campo(personal, "saldoDeuda").GetDecimal());
            // The applicant name is resolved from preparadopor 1003.
            Assert.Equal("QUISPE MAMANI, ROSA ELENA", Campo(personal, "solicitanteNombre").GetString());
        }

        [Fact]
        public async Task CuentaCorrienteDeUnPrestamoEnOrdenDePeriodo()
        {
            JsonElement lista = await Json(await app.Cliente(TOKEN).PostAsJsonAsync(CC + "listarPorPrestamo", new { Tipoprestamo = "PE", Nroprestamo = 1 }));
            JsonElement[] filas = lista.EnumerateArray().ToArray();
            // Only type PE, loan 1 rows are returned, so the AD row for 202403 is left out; the
            // periods come back ascending although inserted as 202403, 202401, 202402.
            Assert.Equal(new[] { "202401", "202402", "202403" }, filas.Select(f => Campo(f, "periodo").GetString()));
            Assert.All(filas, f => Assert.Equal("PE", Campo(f, "tipoprestamo").GetString()));
            // The last period's closing balance, 3500, equals the loan's saldoDeuda.
            Assert.Equal(3500m, Campo(filas[2], "saldofinal").GetDecimal());
        }
    }
}
