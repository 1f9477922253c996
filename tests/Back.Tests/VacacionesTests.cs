/*
 * Calls the vacation request, period, usage and payment endpoints under api/planilla/ over HTTP
 * with per-employee tokens. It checks status codes, response text and, through Aplicacion.Valor,
 * the rows left in the database. Employee 1005 carries requests and their validation rules,
 * employee 1006 carries periods, usages and payments, and the approver-2001 token performs
 * approval actions. There is no reset in the constructor: each test first calls Limpiar for its
 * employee, then seeds periods with Periodo and other rows with inline SQL, so no test relies on
 * another having run. Rule outcomes are found by searching the response body for fixed message
 * fragments.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Xunit;

namespace Back.Tests
{
    /// <summary>
    /// Vacation jobs (issue 6) through HTTP, on employees 1005 and 1006 of company 00100001 (approver 2001).
    /// </summary>
    [Collection("app")]
    public class VacacionesTests
    {
        /// <summary>
        /// Prefix joined to every route this class calls.
        /// </summary>
        private const string Base = "api/planilla/";
        private readonly Aplicacion app;

        public VacacionesTests(Aplicacion app)
        {
            this.app = app;
        }

        /// <summary>
        /// Removes usages, payments, periods and requests of one employee, so a test starts with
        /// none of them whatever earlier tests left.
        /// </summary>
        private static void Limpiar(int empleado)
        {
            Aplicacion.Sql($"DELETE FROM pr_vacacionutilizacion WHERE empleado = {empleado}; DELETE FROM pr_vacacionpago WHERE empleado = {empleado}; "
                + $"DELETE FROM pr_vacacionperiodo WHERE empleado = {empleado}; DELETE FROM pr_solicitudvacacion WHERE empleado = {empleado};");
        }

        /// <summary>
        /// Seeds an active ('A') period for company 00100001 in month 01 of the given year, with
        /// derecho as the entitlement and pendientes as the days still owed.
        /// </summary>
        private static void Periodo(int empleado, int numero, string ano, int derecho, int pendientes)
        {
            Aplicacion.Sql($"INSERT INTO pr_vacacionperiodo (empleado, companiasocio, numeroperiodo, ano, mes, derecho, pendientes, estado) "
                + $"VALUES ({empleado}, '00100001', {numero}, '{ano}', '01', {derecho}, {pendientes}, 'A')");
        }

        /// <summary>
        /// Returns the status and raw body without asserting, so callers can check refusals such as
        /// 400 as well as successes.
        /// </summary>
        private async Task<(HttpStatusCode, string)> Post(string token, string ruta, object cuerpo)
        {
            HttpResponseMessage r = await app.Cliente(token).PostAsJsonAsync(Base + ruta, cuerpo);
            return (r.StatusCode, await r.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Always sent as employee 1005. Validation answers 200 even when rules fail, so the
        /// outcome has to be read from the returned text.
        /// </summary>
        private async Task<string> Validar(object cuerpo)
        {
            (HttpStatusCode estado, string texto) = await Post("token-empleado-1005", "PrSolicitudvacacion/validar", cuerpo);
            Assert.Equal(HttpStatusCode.OK, estado);
            return texto;
        }

        /// <summary>
        /// Fragment of the message raised by the return-to-work rule; tests only check whether it
        /// is present.
        /// </summary>
        private const string Reincorporacion = "siguiente de la fecha en que se reincorpor";

        [Fact]
        public async Task ValidarSolicitudContraSusPeriodos()
        {
            Limpiar(1005);
            Periodo(1005, 1, "2024", 30, 30);
            // Monday 2025-03-03 to Sunday 2025-03-16 is 14 days against 30 pending and ends on a
            // Sunday, so the answer is a JSON array carrying neither message.
            string texto = await Validar(new { fechainicio = "2025-03-03", fechafin = "2025-03-16" });
            Assert.StartsWith("[", texto);
            Assert.DoesNotContain("Solo dispone", texto);
            Assert.DoesNotContain(Reincorporacion, texto);
        }

        [Fact]
        public async Task ReglasDeFechasYDiasPendientes()
        {
            Limpiar(1005);
            Periodo(1005, 1, "2024", 30, 30);
            // Start after end.
            Assert.Contains("La fecha de inicio no puede ser mayor a la fecha de fin", await Validar(new { fechainicio = "2025-03-10", fechafin = "2025-03-03" }));
            // More days than pending.
            Assert.Contains("Solo dispone de 30 d", await Validar(new { fechainicio = "2025-03-01", fechafin = "2025-04-09" }));
            // Return-to-work day: a block ending on Friday is followed by a rest day.
            Assert.Contains(Reincorporacion, await Validar(new { fechainicio = "2025-03-03", fechafin = "2025-03-14" }));
            // A request still pending (state S) takes its days; the request of the same process is left out.
            Aplicacion.Sql("INSERT INTO pr_solicitudvacacion (numerosolicitud, empleado, companyowner, numeroproceso, fechainicio, fechafin, dias, estado) "
                + "VALUES (960010, 1005, '00100001', 960010, '2025-06-02', '2025-06-26', 25, 'S')");
            // The pending request holds 25 of the 30 days, leaving 5 for this 10-day request.
            Assert.Contains("Solo dispone de 5 d", await Validar(new { fechainicio = "2025-03-03", fechafin = "2025-03-12" }));
            // Passing the same process number leaves that pending request out of the count, so all
            // 30 days are free again.
            Assert.DoesNotContain("Solo dispone", await Validar(new { fechainicio = "2025-03-03", fechafin = "2025-03-12", numeroProceso = 960010 }));
        }

        [Fact]
        public async Task SolicitudRepartidaEnDosPeriodos()
        {
            Limpiar(1005);
            Periodo(1005, 1, "2024", 30, 30);
            var pedido = new { fechainicio = "2025-03-03", fechafin = "2025-03-12" };
            // With one period holding 30 days, the whole 10-day block ends on Wednesday 12, which
            // does not trigger the rule.
            Assert.DoesNotContain(Reincorporacion, await Validar(pedido));
            // With 5 days left in the older period, its block ends on Friday 7 and breaks the rule.
            Limpiar(1005);
            Periodo(1005, 1, "2023", 30, 5);
            Periodo(1005, 2, "2024", 30, 30);
            Assert.Contains(Reincorporacion, await Validar(pedido));
        }

        [Fact]
        public async Task FalloDeUnPeriodoAntiguoNoBloqueaElSiguiente()
        {
            // The oldest of three periods takes 5 days ending on Friday 7, a failure that is dropped; the next block ends on Wednesday 12.
            Limpiar(1005);
            Periodo(1005, 1, "2022", 30, 5);
            Periodo(1005, 2, "2023", 30, 30);
            Periodo(1005, 3, "2024", 30, 30);
            // The oldest period's 5-day block ending Friday 7 is dropped; the remaining block ends
            // Wednesday 12, so no return-to-work message appears.
            Assert.DoesNotContain(Reincorporacion, await Validar(new { fechainicio = "2025-03-03", fechafin = "2025-03-12" }));
        }

        [Fact]
        public async Task BloqueDeSieteDiasYaGozadoCuentaParaLaRegla()
        {
            // Entitlement 15 with a 7-day block used and 8 pending: the block counts, so 3 days ask for an 8-day request, not the impossible rule.
            Limpiar(1005);
            Periodo(1005, 1, "2024", 15, 8);
            // Monday 3 to Sunday 9 February 2025, a used 7-day block on the same period.
            Aplicacion.Sql("INSERT INTO pr_vacacionutilizacion (empleado, companiasocio, numeroperiodo, secuencia, fechainicio, fechafin, tipoutilizacion, diasutilizacion, numeroproceso, estado) "
                + "VALUES (1005, '00100001', 1, 1, '2025-02-03', '2025-02-09', 'VAC', 7, 960070, 'A')");
            // The fragment is written exactly as the service's message spells it.
            Assert.DoesNotContain("NO PODRA CUMPLIR CON ESTA REGLAR", await Validar(new { fechainicio = "2025-03-10", fechafin = "2025-03-12" }));
        }

        [Fact]
        public async Task LoQueQuedaSeCuentaDeLosDiasPendientes()
        {
            // Entitlement 30 with 15 pending: 3 days leave 12, too few for the 7 and 8-day blocks.
            Limpiar(1005);
            Periodo(1005, 1, "2024", 30, 15);
            // 3 days (Monday 3 to Wednesday 5 March) taken from 15 pending leave 12, fewer than 7
            // + 8 = 15.
            Assert.Contains("TIENE QUE ARREGLAR EN ESTA SOLICITUD A 7 o mas", await Validar(new { fechainicio = "2025-03-03", fechafin = "2025-03-05" }));
        }

        [Fact]
        public async Task SolicitarEditarVerListarAnularYEliminar()
        {
            Limpiar(1005);
            (HttpStatusCode estado, string texto) = await Post("token-empleado-1005", "PrSolicitudvacacion/registrar",
                new { fecharegistro = "2025-02-20", fechainicio = "2025-03-03", fechafin = "2025-03-16", dias = 14, numeroProceso = 960020, comentario = "viaje" });
            Assert.Equal(HttpStatusCode.OK, estado);
            JsonElement registrada = JsonDocument.Parse(texto).RootElement;
            int numero = registrada.GetProperty("numerosolicitud").GetInt32();
            Assert.True(numero > 0);
            Assert.Equal("S", registrada.GetProperty("estado").GetString());
            Assert.Equal(1005, registrada.GetProperty("empleado").GetInt32());

            (estado, texto) = await Post("token-empleado-1005", "PrSolicitudvacacion/actualizar",
                new { numerosolicitud = numero, empleado = 1005, companyowner = "00100001", fechainicio = "2025-03-03", fechafin = "2025-03-16", dias = 14, numeroProceso = 960020, estado = "S", comentario = "viaje corto" });
            Assert.Equal(HttpStatusCode.OK, estado);
            // A refusal of the request's own checks has the type of every other refusal (ERROR, 0).
            (estado, texto) = await Post("token-empleado-1005", "PrSolicitudvacacion/actualizar", null);
            Assert.True(estado == HttpStatusCode.BadRequest, texto);
            Assert.Contains("\"tipo\":0", texto);
            string vista = await app.Cliente("token-empleado-1005").GetStringAsync(Base + "PrSolicitudvacacion/obtener?numerosolicitud=" + numero);
            Assert.Contains("viaje corto", vista);

            (estado, texto) = await Post("token-empleado-1005", "PrSolicitudvacacion/listarPaginado", new { registroInicio = 0, cantidadRegistrosDevolver = 1000 });
            Assert.Equal(HttpStatusCode.OK, estado);
            JsonElement pagina = JsonDocument.Parse(texto).RootElement;
            // Only a lower bound and membership of the new request are checked, not an exact
            // count.
            Assert.True(pagina.GetProperty("registroEncontrados").GetInt32() >= 1);
            Assert.Contains(pagina.GetProperty("listaResultado").EnumerateArray(), e => e.GetProperty("numerosolicitud").GetInt32() == numero);

            (estado, texto) = await Post("token-empleado-1005", "PrSolicitudvacacion/anular", new { numerosolicitud = numero });
            Assert.Equal(HttpStatusCode.OK, estado);
            // anular keeps the row and sets estado to N, while eliminar below removes it.
            Assert.Equal("N", Aplicacion.Valor($"SELECT estado FROM pr_solicitudvacacion WHERE numerosolicitud = {numero}"));

            (estado, _) = await Post("token-empleado-1005", "PrSolicitudvacacion/eliminar", new { numerosolicitud = numero });
            Assert.Equal(HttpStatusCode.OK, estado);
            // Valor's result is compared as an object, so the expected literal's type must match
            // the column's: 0L for COUNT here, int 2 for nivelaprobacion elsewhere in this class.
            Assert.Equal(0L, Aplicacion.Valor($"SELECT COUNT(*) FROM pr_solicitudvacacion WHERE numerosolicitud = {numero}"));
        }

        [Fact]
        public async Task AprobarORechazarCambiaElEstadoYMetadata()
        {
            Limpiar(1005);
            // Three pending (S) requests, each using its request number as its process number so
            // the actions can target it.
            Aplicacion.Sql("INSERT INTO pr_solicitudvacacion (numerosolicitud, fecharegistro, empleado, companyowner, numeroproceso, fechainicio, fechafin, dias, estado) VALUES "
                + "(960031, '2025-02-01', 1005, '00100001', 960031, '2025-03-03', '2025-03-16', 14, 'S'), "
                + "(960032, '2025-02-01', 1005, '00100001', 960032, '2025-04-07', '2025-04-20', 14, 'S'), "
                + "(960033, '2025-02-01', 1005, '00100001', 960033, '2025-05-05', '2025-05-18', 14, 'S')");
            (HttpStatusCode estado, _) = await Post("token-jefe-2001", "PrSolicitudvacacion/ejecutarAccion", new { accion = "A", procesoNro = 960031, nivelAprobar = 1 });
            Assert.Equal(HttpStatusCode.OK, estado);
            (estado, _) = await Post("token-jefe-2001", "PrSolicitudvacacion/ejecutarAccion", new { accion = "R", procesoNro = 960032, nivelAprobar = 1, observacionAccion = "no procede" });
            Assert.Equal(HttpStatusCode.OK, estado);
            (estado, _) = await Post("token-jefe-2001", "PrSolicitudvacacion/ejecutarAccion", new { accion = "S", procesoNro = 960033, nivelAprobar = 2 });
            Assert.Equal(HttpStatusCode.OK, estado);
            Assert.Equal("A", Aplicacion.Valor("SELECT estado FROM pr_solicitudvacacion WHERE numerosolicitud = 960031"));
            Assert.Equal("R", Aplicacion.Valor("SELECT estado FROM pr_solicitudvacacion WHERE numerosolicitud = 960032"));
            Assert.Equal("S", Aplicacion.Valor("SELECT estado FROM pr_solicitudvacacion WHERE numerosolicitud = 960033"));
            Assert.Equal(2, Aplicacion.Valor("SELECT nivelaprobacion FROM pr_solicitudvacacion WHERE numerosolicitud = 960033"));
            // After approval, the last user stored on the request is not the requesting employee's
            // user.
            Assert.NotEqual("EMP1005", Aplicacion.Valor("SELECT ultimousuario FROM pr_solicitudvacacion WHERE numerosolicitud = 960031"));

            string texto;
            (estado, texto) = await Post("token-jefe-2001", "PrSolicitudvacacion/obtenerMetadata",
                new { procesoNro = 960032, solicitanteId = 1005, solicitanteNombre = "EMPLEADO PRUEBA 1005", observacionAccion = "no procede" });
            Assert.Equal(HttpStatusCode.OK, estado);
            Assert.Contains("RECHAZADO", texto);
            Assert.Contains("/spring/solicitudvacaciones-mantenimiento?1005|960032|00100001", texto);
            Assert.Contains("no procede", texto);
        }

        [Fact]
        public async Task MisPeriodosConTotalesTrasUsoYPago()
        {
            Limpiar(1006);
            Periodo(1006, 1, "2023", 30, 0);
            // The older period has nothing pending; the newer one has its full 30 days.
            Periodo(1006, 2, "2024", 30, 30);
            // The older period's totals come from its own usage, not from the latest period's rows.
            Aplicacion.Sql("INSERT INTO pr_vacacionutilizacion (empleado, companiasocio, numeroperiodo, secuencia, diasutilizacion, numeroproceso, estado) "
                + "VALUES (1006, '00100001', 1, 1, 30, 960040, 'A')");
            (HttpStatusCode estado, string texto) = await Post("token-empleado-1006", "PrVacacionutilizacion/registrar",
                new { empleado = 1006, numeroperiodo = 2, secuencia = 1, fechainicio = "2025-03-03", fechafin = "2025-03-07", tipoutilizacion = "VAC", diasutilizacion = 5, numeroproceso = 960041 });
            Assert.Equal(HttpStatusCode.OK, estado);
            (estado, texto) = await Post("token-empleado-1006", "PrVacacionpago/registrar",
                new { empleado = 1006, numeroperiodo = 2, secuencia = 1, periodo = "202503", diaspago = 10, numeroproceso = 960042 });
            Assert.Equal(HttpStatusCode.OK, estado);

            JsonElement lista = JsonDocument.Parse(await app.Cliente("token-empleado-1006").GetStringAsync(Base + "PrVacacionperiodo/listarPorEmpleado")).RootElement;
            Assert.Equal(2, lista.GetArrayLength());
            JsonElement actual = lista[0];
            Assert.Equal(2, actual.GetProperty("numeroperiodo").GetInt32());
            // Periods come newest first; auxPeriodo is the period's year joined to the following
            // year.
            Assert.Equal("2024-2025", actual.GetProperty("auxPeriodo").GetString());
            Assert.Equal(5m, actual.GetProperty("diasgozados").GetDecimal());
            Assert.Equal(10m, actual.GetProperty("pagosrealizados").GetDecimal());
            // totalutilizados is 5 used + 10 paid = 15, which leaves 30 - 15 = 15 pending.
            Assert.Equal(15m, actual.GetProperty("totalutilizados").GetDecimal());
            Assert.Equal(15m, actual.GetProperty("pendientes").GetDecimal());
            Assert.Equal(30m, lista[1].GetProperty("diasgozados").GetDecimal());
            Assert.Equal(0m, lista[1].GetProperty("pendientes").GetDecimal());
            Assert.Equal(0m, actual.GetProperty("pendienteperiodoanterior").GetDecimal());
            // pendientesreales is 15 pending + 0 carried over from the older period, which has
            // nothing left.
            Assert.Equal(15m, actual.GetProperty("pendientesreales").GetDecimal());

            // A voided payment no longer counts.
            (estado, _) = await Post("token-empleado-1006", "PrVacacionpago/anular", new { empleado = 1006, numeroperiodo = 2, secuencia = 1, periodo = "202503" });
            Assert.Equal(HttpStatusCode.OK, estado);
            lista = JsonDocument.Parse(await app.Cliente("token-empleado-1006").GetStringAsync(Base + "PrVacacionperiodo/listarPorEmpleado")).RootElement;
            // With the payment voided, only the 5 used days count: 30 - 5 = 25.
            Assert.Equal(25m, lista[0].GetProperty("pendientes").GetDecimal());
        }

        [Fact]
        public async Task MiHistorialPaginadoYMisDatos()
        {
            Limpiar(1006);
            Periodo(1006, 1, "2023", 30, 0);
            Periodo(1006, 2, "2024", 30, 12);
            (HttpStatusCode estado, string texto) = await Post("token-empleado-1006", "PrVacacionperiodo/listarHistorial",
                new { paginacion = new { registroInicio = 0, cantidadRegistrosDevolver = 1 } });
            Assert.Equal(HttpStatusCode.OK, estado);
            JsonElement pagina = JsonDocument.Parse(texto).RootElement;
            Assert.Equal(2, pagina.GetProperty("registroEncontrados").GetInt32());
            JsonElement fila = Assert.Single(pagina.GetProperty("listaResultado").EnumerateArray());
            // The history lists the oldest period first, the reverse of listarPorEmpleado.
            Assert.Equal("2023-2024", fila.GetProperty("auxPeriodo").GetString());
            (_, texto) = await Post("token-empleado-1006", "PrVacacionperiodo/listarHistorial", new { periodo = "2024", paginacion = new { registroInicio = 0, cantidadRegistrosDevolver = 10 } });
            pagina = JsonDocument.Parse(texto).RootElement;
            // Filtering by periodo "2024" keeps only the period of that year, with its 12 pending
            // days.
            Assert.Equal(1, pagina.GetProperty("registroEncontrados").GetInt32());
            Assert.Equal(12m, pagina.GetProperty("listaResultado")[0].GetProperty("pendientes").GetDecimal());

            // Recreates person and employee 1006 so the information call finds the name and the
            // company of this employee.
            Aplicacion.Sql("DELETE FROM empleadomast WHERE empleado = 1006; DELETE FROM personamast WHERE persona = 1006; "
                + "INSERT INTO personamast (persona, nombrecompleto, sexo, documento) VALUES (1006, 'PRUEBA VACACIONES 1006', 'F', '40001006'); "
                + "INSERT INTO empleadomast (empleado, companiasocio, estadoempleado, tipoplanilla, flageducacioncompletaiep) VALUES (1006, '00100001', 'A', 'EM', 'N')");
            texto = await app.Cliente("token-empleado-1006").GetStringAsync(Base + "PrVacacionperiodo/obtenerInformacionEmpleado");
            Assert.Contains("PRUEBA VACACIONES 1006", texto);
            Assert.Contains("EMPRESA DEMO S.A.", texto);
        }

        [Fact]
        public async Task MisUsosDeUnPeriodoYCorreoDeObservaciones()
        {
            Limpiar(1006);
            Periodo(1006, 1, "2024", 30, 30);
            // Two usages on period 1: a VAC of 2 days and an ADE of 3 days.
            Aplicacion.Sql("INSERT INTO pr_vacacionutilizacion (empleado, companiasocio, numeroperiodo, secuencia, fechainicio, fechafin, tipoutilizacion, diasutilizacion, numeroproceso, estado) VALUES "
                + "(1006, '00100001', 1, 1, '2025-03-03', '2025-03-04', 'VAC', 2, 960051, 'A'), "
                + "(1006, '00100001', 1, 2, '2025-04-07', '2025-04-09', 'ADE', 3, 960052, 'A')");
            (HttpStatusCode estado, string texto) = await Post("token-empleado-1006", "PrVacacionutilizacion/listarPorPeriodo", new { numeroPeriodo = 1 });
            Assert.Equal(HttpStatusCode.OK, estado);
            JsonElement lista = JsonDocument.Parse(texto).RootElement;
            Assert.Equal(2, lista.GetArrayLength());
            // By default the higher sequence comes first.
            Assert.Equal(2, lista[0].GetProperty("secuencia").GetInt32());
            Assert.Equal("VACACIONES ADELANTADAS", lista[0].GetProperty("utilizacionAux").GetString());
            Assert.Equal(3d, lista[0].GetProperty("diasutilizacionAux").GetDouble());
            Assert.Equal("VACACIONES GOZADAS", lista[1].GetProperty("utilizacionAux").GetString());
            // The second row shows 5 though its own usage is 2, so diasutilizacionAux is 3 + 2
            // accumulated over the rows listed so far.
            Assert.Equal(5d, lista[1].GetProperty("diasutilizacionAux").GetDouble());
            // The requested sort attribute is applied.
            (_, texto) = await Post("token-empleado-1006", "PrVacacionutilizacion/listarPorPeriodo", new { numeroPeriodo = 1, atributoOrdenar = "Secuencia" });
            // Sorting by Secuencia puts sequence 1 first.
            Assert.Equal(1, JsonDocument.Parse(texto).RootElement[0].GetProperty("secuencia").GetInt32());

            string correo = await app.Cliente("token-empleado-1006").GetStringAsync(Base + "PrVacacionutilizacion/obtenerCorreoObservacion");
            // Only the presence of the configured observation address in the returned text is
            // checked.
            Assert.Contains("vacaciones@empresademo.com", correo);
        }

        [Fact]
        public async Task UnUsoSinDiasNoImpideListarLosDelPeriodo()
        {
            Limpiar(1006);
            Periodo(1006, 1, "2024", 30, 30);
            (HttpStatusCode estado, string texto) = await Post("token-empleado-1006", "PrVacacionutilizacion/registrar", new { empleado = 1006, numeroperiodo = 1, secuencia = 1, tipoutilizacion = "VAC", numeroproceso = 960053 });
            Assert.Equal(HttpStatusCode.OK, estado);
            (estado, texto) = await Post("token-empleado-1006", "PrVacacionutilizacion/listarPorPeriodo", new { numeroPeriodo = 1 });
            Assert.True(estado == HttpStatusCode.OK, texto);
            // The missing days are listed as 0 rather than failing the listing.
            Assert.Equal(0d, JsonDocument.Parse(texto).RootElement[0].GetProperty("diasutilizacionAux").GetDouble());
        }

        [Fact]
        public async Task MantenimientoDePeriodosUsosYPagos()
        {
            Limpiar(1006);
            string t = "token-empleado-1006";
            (HttpStatusCode estado, string texto) = await Post(t, "PrVacacionperiodo/registrar", new { empleado = 1006, numeroperiodo = 7, ano = "2025", mes = "01", derecho = 30 });
            Assert.Equal(HttpStatusCode.OK, estado);
            (estado, _) = await Post(t, "PrVacacionperiodo/actualizar", new { empleado = 1006, numeroperiodo = 7, ano = "2025", mes = "02", derecho = 15 });
            Assert.Equal(HttpStatusCode.OK, estado);
            texto = await app.Cliente(t).GetStringAsync(Base + "PrVacacionperiodo/obtener?empleado=1006&numeroperiodo=7");
            Assert.Equal(15m, JsonDocument.Parse(texto).RootElement.GetProperty("derecho").GetDecimal());
            (estado, texto) = await Post(t, "PrVacacionperiodo/listarPaginado", new { registroInicio = 0, cantidadRegistrosDevolver = 1000 });
            Assert.Contains(JsonDocument.Parse(texto).RootElement.GetProperty("listaResultado").EnumerateArray(),
                e => e.GetProperty("empleado").GetInt32() == 1006 && e.GetProperty("numeroperiodo").GetInt32() == 7);
            (estado, _) = await Post(t, "PrVacacionperiodo/anular", new { empleado = 1006, numeroperiodo = 7 });
            // anular keeps the period row and marks it I.
            Assert.Equal("I", Aplicacion.Valor("SELECT estado FROM pr_vacacionperiodo WHERE empleado = 1006 AND numeroperiodo = 7"));

            (estado, _) = await Post(t, "PrVacacionutilizacion/registrar", new { empleado = 1006, numeroperiodo = 7, secuencia = 1, diasutilizacion = 2, numeroproceso = 960061 });
            Assert.Equal(HttpStatusCode.OK, estado);
            (estado, _) = await Post(t, "PrVacacionutilizacion/actualizar", new { empleado = 1006, numeroperiodo = 7, secuencia = 1, diasutilizacion = 4, numeroproceso = 960061 });
            texto = await app.Cliente(t).GetStringAsync(Base + "PrVacacionutilizacion/obtener?empleado=1006&numeroperiodo=7&secuencia=1");
            Assert.Equal(4d, JsonDocument.Parse(texto).RootElement.GetProperty("diasutilizacion").GetDouble());
            (estado, texto) = await Post(t, "PrVacacionutilizacion/listarPaginado", new { registroInicio = 0, cantidadRegistrosDevolver = 1000 });
            Assert.Contains("960061", texto);
            (estado, _) = await Post(t, "PrVacacionutilizacion/eliminar", new { empleado = 1006, numeroperiodo = 7, secuencia = 1 });
            // eliminar removes the usage row itself.
            Assert.Equal(0L, Aplicacion.Valor("SELECT COUNT(*) FROM pr_vacacionutilizacion WHERE empleado = 1006"));

            (estado, _) = await Post(t, "PrVacacionpago/registrar", new { empleado = 1006, numeroperiodo = 7, secuencia = 1, periodo = "202501", diaspago = 3, numeroproceso = 960062 });
            Assert.Equal(HttpStatusCode.OK, estado);
            texto = await app.Cliente(t).GetStringAsync(Base + "PrVacacionpago/obtener?empleado=1006&numeroperiodo=7&secuencia=1&periodo=202501");
            Assert.Equal(3m, JsonDocument.Parse(texto).RootElement.GetProperty("diaspago").GetDecimal());
            (estado, texto) = await Post(t, "PrVacacionpago/listarPaginado", new { registroInicio = 0, cantidadRegistrosDevolver = 1000 });
            Assert.Contains("960062", texto);
            (estado, _) = await Post(t, "PrVacacionpago/eliminar", new { empleado = 1006, numeroperiodo = 7, secuencia = 1, periodo = "202501" });
            Assert.Equal(0L, Aplicacion.Valor("SELECT COUNT(*) FROM pr_vacacionpago WHERE empleado = 1006"));
            (estado, _) = await Post(t, "PrVacacionperiodo/eliminar", new { empleado = 1006, numeroperiodo = 7 });
            Assert.Equal(0L, Aplicacion.Valor("SELECT COUNT(*) FROM pr_vacacionperiodo WHERE empleado = 1006"));
        }

        [Fact]
        public async Task EntradaRechazadaDevuelveLosMensajesDelValidador()
        {
            Limpiar(1006);
            (HttpStatusCode estado, string texto) = await Post("token-empleado-1006", "PrVacacionperiodo/registrar", new { empleado = 1006, numeroperiodo = 8, derecho = 30 });
            // A period without ano is refused with 400 and the validator's message.
            Assert.Equal(HttpStatusCode.BadRequest, estado);
            Assert.Contains("El campo Ano no puede estar vacio", texto);
            (estado, texto) = await Post("token-empleado-1006", "PrVacacionutilizacion/registrar", new { empleado = 1006, numeroperiodo = 8, secuencia = 1 });
            Assert.Equal(HttpStatusCode.BadRequest, estado);
            Assert.Contains("no puede estar vacio", texto);
            // The refused period was not stored.
            Assert.Equal(0L, Aplicacion.Valor("SELECT COUNT(*) FROM pr_vacacionperiodo WHERE empleado = 1006"));
        }

        [Fact]
        public async Task SolicitudConUnCampoMasLargoQueSuColumnaSeRechaza()
        {
            Limpiar(1005);
            (HttpStatusCode estado, string texto) = await Post("token-empleado-1005", "PrSolicitudvacacion/registrar",
                new { fechainicio = "2025-03-03", fechafin = "2025-03-16", dias = 14, numeroProceso = 960021, comentario = new string('x', 4001) });
            Assert.True(estado == HttpStatusCode.BadRequest, texto);
            Assert.Contains("COMENTARIO", texto);
            Assert.Equal(0L, Aplicacion.Valor("SELECT COUNT(*) FROM pr_solicitudvacacion WHERE empleado = 1005"));
        }

        [Fact]
        public async Task PagoUsoOPeriodoConUnCampoMasLargoQueSuColumnaSeRechaza()
        {
            Limpiar(1006);
            string t = "token-empleado-1006";
            (HttpStatusCode estado, string texto) = await Post(t, "PrVacacionpago/registrar", new { empleado = 1006, numeroperiodo = 1, secuencia = 1, periodo = "202503", diaspago = 10, numeroproceso = 960063, concepto = "12345" });
            Assert.True(estado == HttpStatusCode.BadRequest, texto);
            Assert.Contains("Concepto", texto);
            (estado, texto) = await Post(t, "PrVacacionutilizacion/registrar", new { empleado = 1006, numeroperiodo = 1, secuencia = 1, tipoutilizacion = "VACA", diasutilizacion = 5, numeroproceso = 960064 });
            Assert.True(estado == HttpStatusCode.BadRequest, texto);
            (estado, texto) = await Post(t, "PrVacacionperiodo/registrar", new { empleado = 1006, numeroperiodo = 9, ano = "20245", mes = "01", derecho = 30 });
            Assert.True(estado == HttpStatusCode.BadRequest, texto);
        }
    }
}
