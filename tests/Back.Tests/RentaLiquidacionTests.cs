/*
 * Calls the payroll income-tax, settlement and profit-sharing endpoints over HTTP as employee
 * 1004, then checks the JSON lists and the HTML documents they return. The constructor runs before
 * every test. It deletes and reseeds that employee's person, employee, position and
 * responsible-signer parameter rows, so each test starts from the same base and adds only its own
 * tax, settlement or profit rows. Printed documents come back base64-encoded in respuestaEnvio and
 * are decoded to UTF-8 before amounts, dates and signer text are searched for.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Xunit;

namespace Back.Tests
{
    /// <summary>
    /// Income-tax certificate, settlements and profit-sharing certificate of employee 1004.
    /// </summary>
    [Collection("app")]
    public class RentaLiquidacionTests
    {
        /// <summary>
        /// The endpoints receive no employee id. The idEmpleado of 1004 checked below shows the
        /// employee is taken from this token.
        /// </summary>
        private const string TOKEN = "token-empleado-1004";
        private readonly Aplicacion app;

        public RentaLiquidacionTests(Aplicacion app)
        {
            this.app = app;
            // xUnit builds a new instance for each test, so this runs before every test. The
            // deletes come before the inserts, so a rerun never meets rows left from an earlier
            // run. RESPONSIR and RESPONSUTI point at 1004 as the signer, which is why the
            // certificates name this same employee as representative.
            Aplicacion.Sql(@"
                DELETE FROM pr_impuestorenta WHERE empleado = 1004;
                DELETE FROM pr_liquidacionreporte WHERE empleado = 1004;
                DELETE FROM pr_liquidacionempleado WHERE empleado = 1004;
                DELETE FROM pr_utilidadempleado WHERE empleado = 1004;
                DELETE FROM pr_utilidad WHERE companiasocio = '00100001' AND periodo = '202404';
                DELETE FROM empleadomast WHERE empleado = 1004;
                DELETE FROM personamast WHERE persona = 1004;
                DELETE FROM hr_puestoempresa WHERE codigopuesto = 91004;
                DELETE FROM parametrosmast WHERE aplicacioncodigo = 'PR' AND parametroclave IN ('RESPONSIR', 'RESPONSUTI') AND companyowner = '001000';
                INSERT INTO hr_puestoempresa (codigopuesto, descripcion) VALUES (91004, 'ANALISTA TRIBUTARIO');
                INSERT INTO personamast (persona, nombrecompleto, documento, documentoidentidad, direccion, nacionalidad)
                    VALUES (1004, 'QUISPE RENTA, JUANA', '40001004', 'DNI 40001004', 'JR. LAS FLORES 104', 'PER');
                INSERT INTO empleadomast (empleado, companiasocio, estadoempleado, fechaingreso, codigocargo, flagdomiciliado, flageducacioncompletaiep)
                    VALUES (1004, '00100001', 'A', '2023-03-01', 91004, '1', 'N');
                INSERT INTO parametrosmast (aplicacioncodigo, parametroclave, companyowner, numero) VALUES
                    ('PR', 'RESPONSIR', '001000', 1004), ('PR', 'RESPONSUTI', '001000', 1004);");
        }

        private static string Decodificar(JsonElement respuesta)
        {
            // Returns the decoded text; the period-without-row test checks the null respuestaEnvio
            // directly because there is nothing to decode.
            return Encoding.UTF8.GetString(Convert.FromBase64String(respuesta.GetProperty("respuestaEnvio").GetString()));
        }

        private static void Renta(string ejercicio, decimal sueldo, decimal deduccion, decimal retencion, decimal impuesto)
        {
            // Maps sueldo to acumuladosueldo, deduccion to estimadorentatrabajo, retencion to
            // acumuladoretencion and impuesto to estimadoimpuestoanual, all for company 00100001.
            Aplicacion.Sql($@"INSERT INTO pr_impuestorenta (companiasocio, empleado, ejerciciofiscal, acumuladosueldo, estimadorentatrabajo, acumuladoretencion, estimadoimpuestoanual)
                VALUES ('00100001', 1004, '{ejercicio}', {sueldo}, {deduccion}, {retencion}, {impuesto})");
        }

        private async Task<JsonElement> Liquidaciones(object filtro)
        {
            // Asserts 200 before reading, so a refused filter fails here and not in a later
            // property lookup.
            HttpResponseMessage respuesta = await app.Cliente(TOKEN).PostAsJsonAsync("api/planilla/PrLiquidacion/listar", filtro);
            Assert.Equal(HttpStatusCode.OK, respuesta.StatusCode);
            return await respuesta.Content.ReadFromJsonAsync<JsonElement>();
        }

        [Fact]
        public async Task ListaLosEjerciciosDelEmpleado()
        {
            Renta("2023", 60000, 34650, 3000, 2500);
            Renta("2024", 40000, 36050, 100, 300);
            JsonElement lista = await app.Cliente(TOKEN).GetFromJsonAsync<JsonElement>("api/planilla/PrImpuestorenta/listarPeriodoPorEmpleado");
            // Years come newest first, although 2023 was inserted before 2024.
            Assert.Equal(new[] { "2024", "2023" }, lista.EnumerateArray().Select(e => e.GetProperty("ejercicioFiscal").GetString()));
            Assert.Equal(1004, lista[0].GetProperty("idEmpleado").GetInt32());
        }

        [Fact]
        public async Task ImprimeElCertificadoDeRentaConTramosLugarYFirmante()
        {
            // Net taxable income 60000 - 34650 = 25350: 24750 at 8% = 1980 and 600 at 14% = 84.
            Renta("2023", 60000, 34650, 3000, 2500);
            string html = Decodificar(await app.Cliente(TOKEN).GetFromJsonAsync<JsonElement>("api/planilla/PrImpuestorenta/imprimir?ejerciciofiscal=2023"));
            Assert.Contains("QUISPE RENTA, JUANA", html);
            Assert.Contains("EMPRESA DEMO S.A.", html);
            Assert.Contains("Renta neta imponible</td><td class=\"monto\">25,350.00<", html);
            Assert.Contains("(8%)</td><td class=\"monto\">1,980.00<", html);
            Assert.Contains("(14%)</td><td class=\"monto\">84.00<", html);
            Assert.Contains("(17%)</td><td class=\"monto\">0.00<", html);
            // Balance to return 3000 retained minus 2500 estimated tax = 500.
            Assert.Contains("Saldo a devolver</td><td class=\"monto\">500.00<", html);
            // The covered period starts at the hire date of 2023-03-01 because the employee joined
            // during that fiscal year.
            Assert.Contains("del 01/03/2023 al 31/12/2023", html);
            Assert.Contains("<p>Lima, ", html);
            Assert.Contains("representada por\nQUISPE RENTA, JUANA (ANALISTA TRIBUTARIO), identificado con documento 40001004", html);
            // No unfilled "{{" template placeholder may remain in the output.
            Assert.DoesNotContain("{{", html);
        }

        [Fact]
        public async Task LaDevolucionNegativaSeMuestraComoCero()
        {
            Renta("2024", 40000, 36050, 100, 300);
            string html = Decodificar(await app.Cliente(TOKEN).GetFromJsonAsync<JsonElement>("api/planilla/PrImpuestorenta/imprimir?ejerciciofiscal=2024"));
            Assert.Contains("retenido</td><td class=\"monto\">100.00<", html);
            // Retention 100 minus tax 300 gives -200, which is printed as 0.00.
            Assert.Contains("Saldo a devolver</td><td class=\"monto\">0.00<", html);
        }

        [Fact]
        public async Task ListaLasLiquidacionesYFiltraPorFechas()
        {
            Aplicacion.Sql(@"INSERT INTO pr_liquidacionempleado (companiasocio, empleado, fechaliquidacion, tipoplanilla, totalingresos, totaldescuentos, montoliquidacion) VALUES
                ('00100001', 1004, '2020-03-15', 'EM', 5000, 500, 4500),
                ('00100001', 1004, '2021-06-10 10:30', 'EM', 7000, 700, 6300),
                ('00100001', 1004, '2022-01-05', 'OB', 3000, 300, 2700)");

            JsonElement todas = await Liquidaciones(new { idEmpleado = 1004, paginacion = new { registroInicio = 0 } });
            Assert.Equal(3, todas.GetProperty("registroEncontrados").GetInt32());
            // With no date filter, the latest settlement (2022-01-05, 2700) is listed first.
            JsonElement primera = todas.GetProperty("listaResultado")[0];
            Assert.Equal("QUISPE RENTA, JUANA", primera.GetProperty("nombreEmpleado").GetString());
            Assert.Equal(2700m, primera.GetProperty("montoLiquidacion").GetDecimal());

            // A start date alone is that whole day; a range takes both ends as whole days.
            JsonElement unDia = await Liquidaciones(new { idEmpleado = 1004, fechaLiquidacionInicio = "2021-06-10T00:00:00", paginacion = new { registroInicio = 0 } });
            Assert.Equal(1, unDia.GetProperty("registroEncontrados").GetInt32());
            Assert.Equal(6300m, unDia.GetProperty("listaResultado")[0].GetProperty("montoLiquidacion").GetDecimal());
            // The 12:00 start still takes the 2020-03-15 row, and the end of 2021-06-10T00:00
            // still takes that day's 10:30 row, so 2 are found.
            JsonElement rango = await Liquidaciones(new { idEmpleado = 1004, fechaLiquidacionInicio = "2020-03-15T12:00:00", fechaLiquidacionFin = "2021-06-10T00:00:00", paginacion = new { registroInicio = 0 } });
            Assert.Equal(2, rango.GetProperty("registroEncontrados").GetInt32());
            JsonElement sinInicio = await Liquidaciones(new { idEmpleado = 1004, fechaLiquidacionFin = "2020-12-31T00:00:00", paginacion = new { registroInicio = 0 } });
            // An end date with no start applies no date limit: all 3 rows, including those after
            // 2020-12-31, are counted.
            Assert.Equal(3, sinInicio.GetProperty("registroEncontrados").GetInt32());
            JsonElement obreros = await Liquidaciones(new { idEmpleado = 1004, idTipoPlanilla = "OB", paginacion = new { registroInicio = 0 } });
            // idTipoPlanilla narrows the result to the single OB row.
            Assert.Equal(1, obreros.GetProperty("registroEncontrados").GetInt32());
        }

        [Fact]
        public async Task ImprimeLaLiquidacionConSusLineasEnOrden()
        {
            // Report lines are inserted with sequence 2 before sequence 1, so the output order has
            // to come from the sequence number.
            Aplicacion.Sql(@"INSERT INTO pr_liquidacionempleado (companiasocio, empleado, fechaliquidacion, montoliquidacion) VALUES ('00100001', 1004, '2021-06-10 10:30', 6300);
                INSERT INTO pr_liquidacionreporte VALUES
                    ('00100001', 1004, '2021-06-10 10:30', 2, 'NETO A PAGAR      6,300.00'),
                    ('00100001', 1004, '2021-06-10 10:30', 1, 'LIQUIDACION DE BENEFICIOS SOCIALES')");
            // The date with its 10:30 time must match the settlement's stored timestamp.
            HttpResponseMessage respuesta = await app.Cliente(TOKEN).PostAsJsonAsync("api/planilla/PrLiquidacion/imprimir", new { fechaliquidacion = "2021-06-10T10:30:00" });
            Assert.Equal(HttpStatusCode.OK, respuesta.StatusCode);
            string html = Decodificar(await respuesta.Content.ReadFromJsonAsync<JsonElement>());
            // Lines come out in sequence order, each wrapped in its own pre element.
            Assert.Contains("<pre>LIQUIDACION DE BENEFICIOS SOCIALES</pre><pre>NETO A PAGAR      6,300.00</pre>", html);
        }

        [Fact]
        public async Task ImprimeElCertificadoDeUtilidadesDelPeriodo()
        {
            // 10% of 1,000,000 = 100,000; half over 250 days = 200 a day, half over 500,000 of pay = 0.10 a sol.
            Aplicacion.Sql(@"INSERT INTO pr_utilidad VALUES ('00100001', '202404', 1000000, 10, 100000, 500000, 250, 'GERENCIA GENERAL');
                INSERT INTO pr_utilidadempleado VALUES ('00100001', '202404', 1004, 200, 40000, 40000, 4000, 44000)");
            // Lists the periods that have a profit-sharing row; only 202404 exists for this
            // company.
            JsonElement periodos = await app.Cliente(TOKEN).GetFromJsonAsync<JsonElement>("api/planilla/PrLiquidacion/obtenerUtilidadPeriodo");
            Assert.Equal(new[] { "202404" }, periodos.EnumerateArray().Select(e => e.GetProperty("codigo").GetString()));

            HttpResponseMessage respuesta = await app.Cliente(TOKEN).PostAsJsonAsync("api/planilla/PrLiquidacion/imprimirUtilidad", new { idPeriodo = "202404" });
            Assert.Equal(HttpStatusCode.OK, respuesta.StatusCode);
            string html = Decodificar(await respuesta.Content.ReadFromJsonAsync<JsonElement>());
            // The certificate names the fiscal year before the period's year: 202404 prints as
            // EJERCICIO 2023.
            Assert.Contains("EJERCICIO 2023", html);
            Assert.Contains("de\nQUISPE RENTA, JUANA.", html);
            Assert.Contains("Monto a distribuir</td><td class=\"monto\">100,000.00<", html);
            Assert.Contains("Monto por dia laborado</td><td class=\"monto\">200.00<", html);
            Assert.Contains("Monto por remuneracion</td><td class=\"monto\">0.10<", html);
            // 44,000.00 is the last amount of the employee row, 40000 plus 4000.
            Assert.Contains("<b>44,000.00</b>", html);
            Assert.Contains("QUISPE RENTA, JUANA<br>ANALISTA TRIBUTARIO", html);
            Assert.Contains("<p>Lima, ", html);
            Assert.DoesNotContain("{{", html);
        }

        [Fact]
        public async Task UtilidadDeUnPeriodoSinFilaNoDaCertificado()
        {
            // No pr_utilidad row exists for 199901, yet the call still answers 200, with a null
            // respuestaEnvio instead of an error.
            HttpResponseMessage respuesta = await app.Cliente(TOKEN).PostAsJsonAsync("api/planilla/PrLiquidacion/imprimirUtilidad", new { idPeriodo = "199901" });
            Assert.Equal(HttpStatusCode.OK, respuesta.StatusCode);
            JsonElement cuerpo = await respuesta.Content.ReadFromJsonAsync<JsonElement>();
            Assert.Equal(JsonValueKind.Null, cuerpo.GetProperty("respuestaEnvio").ValueKind);
        }
    }
}
