/*
 * Integration tests for the HR evaluation API. They call the endpoints over HTTP as different
 * signed-in users and check the JSON against rows seeded directly in the database. xUnit creates a
 * new class instance for each test, so the constructor reseeds the data before every test. Some
 * tests write to the database (presented flags, own objectives, a holiday), and the tests assume
 * no other test has changed the rows first. Tokens pick the caller: the evaluator, or one of the
 * evaluated employees 1008, 1009 or 1010.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Xunit;

namespace Back.Tests
{
    /// <summary>
    /// HR evaluation part 1 (issue 8): periods, evaluation lists, sign-off, own objectives and saved
    /// behaviour ratings, on periods 8801/8802 of company 00100001, evaluated employees 1008-1010 and
    /// evaluator 2001.
    /// </summary>
    [Collection("app")]
    public class EvaluacionTests
    {
        /// <summary>
        /// Company code used in query strings and bodies; it must match the literal written
        /// throughout the seed SQL.
        /// </summary>
        private const string Cia = "00100001";
        /// <summary>
        /// Token of evaluator 2001, who is the evaluator on all three seeded evaluations of period
        /// 8801.
        /// </summary>
        private const string Jefe = "token-jefe-2001";
        /// <summary>
        /// Shared fixture from the "app" collection; it supplies the HTTP clients and the SQL
        /// helpers used by Preparar and the assertions.
        /// </summary>
        private readonly Aplicacion app;

        /// <summary>
        /// Runs once per test, because xUnit builds a fresh instance for each fact, so every test
        /// starts from the same seeded rows.
        /// </summary>
        public EvaluacionTests(Aplicacion app)
        {
            this.app = app;
            Preparar();
        }

        /// <summary>
        /// Deletes and then reinserts every row the tests read, keyed by periods 8801/8802 and
        /// employees 1008-1010. This makes reruns idempotent and undoes writes made by earlier
        /// tests.
        /// </summary>
        private static void Preparar()
        {
            // Person 2001 is not deleted, so ON CONFLICT DO NOTHING keeps a rerun from failing.
            // The colour rows are inserted out of secuenciatipo order. The conduct rows have orden
            // reversed against conducta. Employee 1009's objectives skip sequence 2. The tests
            // below depend on each of these choices.
            Aplicacion.Sql(@"
DELETE FROM hr_evaluacionperiodo WHERE companyowner = '00100001' AND secuenciaeval IN (8801, 8802);
DELETE FROM hr_evaluacionseguridad WHERE companyowner = '00100001' AND secuenciaeval IN (8801, 8802);
DELETE FROM hr_evaluacionempleado WHERE companyowner = '00100001' AND secuenciaeval IN (8801, 8802);
DELETE FROM hr_empleadoacciones WHERE companyowner = '00100001' AND secuenciaeval IN (8801, 8802);
DELETE FROM hr_eval_empleado_objetivos WHERE companyowner = '00100001' AND secuenciaeval IN (8801, 8802);
DELETE FROM hr_rangocolores WHERE secuenciaeval IN (8801, 8802);
DELETE FROM hr_detalleevaluacionconduc WHERE companyowner = '00100001' AND secuenciaeval IN (8801, 8802);
DELETE FROM hr_empleado_objetivos WHERE companyowner = '00100001' AND empleado IN (1008, 1009, 1010);
DELETE FROM personamast WHERE persona IN (1008, 1009, 1010);
DELETE FROM empleadomast WHERE companiasocio = '00100001' AND empleado IN (1008, 1009, 1010);
INSERT INTO personamast (persona, nombrecompleto, documento) VALUES
  (1008, 'PRUEBA EVAL A', '40001008'), (1009, 'PRUEBA EVAL B', '40001009'), (1010, 'PRUEBA EVAL C', '40001010');
INSERT INTO personamast (persona, nombrecompleto) VALUES (2001, 'JEFE PRUEBA 2001') ON CONFLICT (persona) DO NOTHING;
INSERT INTO empleadomast (empleado, companiasocio, flageducacioncompletaiep, unidadoperativa, estado) VALUES
  (1008, '00100001', 'N', 'U8', 'A'), (1009, '00100001', 'N', 'U9', 'A'), (1010, '00100001', 'N', 'U8', 'A');
INSERT INTO hr_evaluacionperiodo (companyowner, secuenciaeval, periodo, descripcion, fechainicio, fechafin, estado, secuenciaevalant, estadoproceso, numeroproceso) VALUES
  ('00100001', 8801, '202601', 'EVALUACION PRUEBA 8801', '2026-01-01', '2026-03-31', 'A', 8800, 'EV', 1),
  ('00100001', 8802, '202602', 'EVALUACION PRUEBA 8802', '2026-04-01', '2026-06-30', 'I', 8801, 'PE', 1);
INSERT INTO hr_evaluacionseguridad (companyowner, secuenciaeval, tipoevaluador, accionver, capacitacionver, desempenover, faltaver, objetivover, metaver, funcionver, competenciaver) VALUES
  ('00100001', 8801, 'JI', 'S', 'N', 'S', 'N', 'S', 'S', 'N', 'S');
INSERT INTO hr_evaluacionempleado (companyowner, secuenciaeval, empleado, empleadoevaluador, unidadreplicacion, fechaevaluacion, periodo, estado, tipoevaluador, centrocostos, totalpuntos, totalpuntosfuncion, totalpuntosmetas) VALUES
  ('00100001', 8801, 1008, 2001, 'LIMA', '2026-03-10', '202601', 'EV', 'JI', 'ADM', 3.5, 80, 90),
  ('00100001', 8801, 1009, 2001, 'LIMA', '2026-03-12', '202601', 'CE', 'JI', 'ADM', 4, 70, 60),
  ('00100001', 8801, 1010, 2001, 'LIMA', '2026-03-11', '202601', 'EV', 'JI', 'ADM', 2, 50, 40);
INSERT INTO hr_empleadoacciones (companyowner, secuenciaeval, empleado, empleadoevaluador, secuencia, accionesamejorar, propuesta, plazo) VALUES
  ('00100001', 8801, 1008, 2001, 1, 'PUNTUALIDAD', 'CURSO', '30 DIAS'),
  ('00100001', 8801, 1010, 2001, 1, 'ORDEN', 'TALLER', '60 DIAS');
INSERT INTO hr_eval_empleado_objetivos (companyowner, secuenciaeval, empleado, empleadoevaluador, objetivo, descripcion, peso, calificacion, comentarios) VALUES
  ('00100001', 8801, 1008, 2001, 1, 'REDUCIR COSTOS', 60, 80, 'BIEN'),
  ('00100001', 8801, 1008, 2001, 2, 'CAPACITAR EQUIPO', 40, 100, NULL);
INSERT INTO hr_rangocolores (tipo, secuenciaeval, codigopuesto, secuenciatipo, descripcion, valorinicial, valor, color, comentarios) VALUES
  (1, 8801, 0, 2, 'MEDIO', 2.01, 4, 255, NULL), (1, 8801, 0, 1, 'BAJO', 0, 2, 16711680, 'REVISAR'), (1, 8801, 0, 3, 'ALTO', 4.01, 5, 65280, NULL);
INSERT INTO hr_detalleevaluacionconduc (companyowner, secuenciaeval, empleado, empleadoevaluador, factor, conducta, calificacion, orden) VALUES
  ('00100001', 8801, 1008, 2001, 5, 1, 3, 2), ('00100001', 8801, 1008, 2001, 5, 2, 4, 1), ('00100001', 8801, 1008, 2001, 6, 1, 1, 1);
INSERT INTO hr_empleado_objetivos (companyowner, empleado, secuencia, descripcion, evaluacion, peso, estado) VALUES
  ('00100001', 1009, 1, 'VENDER MAS', NULL, 50, 'A'), ('00100001', 1009, 3, 'ATENDER MEJOR', NULL, 50, 'A');");
        }

        /// <summary>
        /// Looks a property up case-insensitively, because the API's casing differs between fields
        /// (for example "SecuenciaEvalant" against "secuenciaeval"). A missing field throws, naming
        /// the field, so the test does not pass on a default value.
        /// </summary>
        private static JsonElement P(JsonElement e, string nombre)
        {
            foreach (JsonProperty p in e.EnumerateObject())
            {
                if (string.Equals(p.Name, nombre, StringComparison.OrdinalIgnoreCase)) { return p.Value; }
            }
            throw new KeyNotFoundException(nombre);
        }

        /// <summary>
        /// Returns null for a JSON null and the raw text otherwise. A number such as 8800 becomes
        /// "8800", so numeric fields can be compared as strings.
        /// </summary>
        private static string S(JsonElement e, string nombre) => P(e, nombre).ValueKind == JsonValueKind.Null ? null : P(e, nombre).ToString();

        /// <summary>
        /// Fails the test on any non-200 status and puts the status code and response body into the
        /// message before parsing.
        /// </summary>
        private async Task<JsonElement> Get(string token, string url)
        {
            HttpResponseMessage r = await app.Cliente(token).GetAsync(url);
            string texto = await r.Content.ReadAsStringAsync();
            Assert.True(r.StatusCode == HttpStatusCode.OK, url + ": " + (int)r.StatusCode + " " + texto);
            return JsonDocument.Parse(texto).RootElement;
        }

        /// <summary>
        /// Same status check as Get. Endpoints that return an empty body yield a default
        /// JsonElement, and callers of those endpoints ignore the result.
        /// </summary>
        private async Task<JsonElement> Post(string token, string url, object cuerpo)
        {
            HttpResponseMessage r = await app.Cliente(token).PostAsJsonAsync(url, cuerpo);
            string texto = await r.Content.ReadAsStringAsync();
            Assert.True(r.StatusCode == HttpStatusCode.OK, url + ": " + (int)r.StatusCode + " " + texto);
            return texto.Length == 0 ? default : JsonDocument.Parse(texto).RootElement;
        }

        /// <summary>
        /// Keeps the array items whose field text equals the number's string form. For example,
        /// secuenciaeval 8801 matches 8801, and a missing field throws through P.
        /// </summary>
        private static List<JsonElement> De(JsonElement lista, string campo, int valor)
            => lista.EnumerateArray().Where(x => S(x, campo) == valor.ToString()).ToList();

        [Fact]
        public async Task PeriodosDelEvaluadorYDelEvaluado()
        {
            // The evaluator's list must contain 8801 exactly once; 8802, which is inactive and has
            // no evaluations seeded, must not appear.
            JsonElement mios = await Get(Jefe, "api/rrhh/HrEvaluacionperiodo/listar");
            JsonElement p = Assert.Single(De(mios, "secuenciaeval", 8801));
            Assert.Equal("EMPRESA DEMO S.A.", S(p, "companyNombre"));
            Assert.Equal("ACTIVO", S(p, "estadonombre"));
            // The predecessor period is compared as text, so the numeric 8800 from the seed row
            // reads as "8800".
            Assert.Equal("8800", S(p, "SecuenciaEvalant"));
            Assert.Empty(De(mios, "secuenciaeval", 8802));

            // The same periods seen from the evaluated side, signed in as employee 1008.
            JsonElement ver = await Get("token-empleado-1008", "api/rrhh/HrEvaluacionperiodo/listarVer");
            Assert.Single(De(ver, "secuenciaeval", 8801));
            Assert.Empty(De(ver, "secuenciaeval", 8802));
        }

        [Fact]
        public async Task PeriodosPaginadosSeleccionadosYUno()
        {
            // The total is compared with a count of the whole table, not just company 00100001. So
            // the 1000-row page is only sure to hold 8802 while the table stays under that size.
            JsonElement pagina = await Post(Jefe, "api/rrhh/HrEvaluacionperiodo/listarEvaluaciones", new { RegistroInicio = 0, CantidadRegistrosDevolver = 1000 });
            Assert.Equal(Convert.ToInt32(Aplicacion.Valor("SELECT COUNT(*) FROM hr_evaluacionperiodo")), P(pagina, "registroEncontrados").GetInt32());
            JsonElement p = Assert.Single(De(P(pagina, "listaResultado"), "secuenciaeval", 8802));
            Assert.Equal("EMPRESA DEMO S.A.", S(p, "companyNombre"));
            Assert.Equal("N", S(p, "seleccionado"));

            // A page size of one must cap the returned list even though the total is larger.
            JsonElement uno = await Post(Jefe, "api/rrhh/HrEvaluacionperiodo/listarEvaluaciones", new { RegistroInicio = 0, CantidadRegistrosDevolver = 1 });
            Assert.Equal(1, P(uno, "listaResultado").GetArrayLength());

            // Period ids go as one comma-separated query value, and both must come back.
            JsonElement sel = await Get(Jefe, "api/rrhh/HrEvaluacionperiodo/listarSeleccionados?evaluaciones=8801,8802");
            Assert.Single(De(sel, "secuenciaeval", 8801));
            Assert.Single(De(sel, "secuenciaeval", 8802));

            JsonElement periodo = await Get(Jefe, "api/rrhh/HrEvaluacionperiodo/obtenerPorId?secuenciaeval=8802");
            Assert.Equal("EVALUACION PRUEBA 8802", S(periodo, "descripcion"));
        }

        [Fact]
        public async Task ColoresDeUnaEscala()
        {
            // The rows are seeded as MEDIO, BAJO, ALTO but must come back as BAJO, MEDIO, ALTO,
            // matching secuenciatipo 1, 2, 3.
            JsonElement colores = await Get(Jefe, "api/rrhh/HrEvaluacionperiodo/listarColores?tipo=1&secuencia=8801&puesto=0");
            Assert.Equal(new[] { "BAJO", "MEDIO", "ALTO" }, colores.EnumerateArray().Select(x => S(x, "descripcion")).ToArray());
            // Index 1 is MEDIO after that ordering, with its range of 2.01 to 4; index 0 is BAJO
            // and carries its color value.
            Assert.Equal(2.01m, P(colores[1], "valorinicial").GetDecimal());
            Assert.Equal(4m, P(colores[1], "valor").GetDecimal());
            Assert.Equal(16711680, P(colores[0], "color").GetInt32());
        }

        [Fact]
        public async Task FechaFinConformidadCuentaDiasHabiles()
        {
            // Friday 13 March 2026 plus 3 working days skips the weekend: Wednesday 18.
            JsonElement r = await Get(Jefe, "api/rrhh/HrEvaluacionperiodo/obtenerFechaFinConformidad?diasCalibracion=3&fechaEvaluacionFinal=2026-03-13");
            // Trace: Friday, then Monday is 1, Tuesday is 2 and Wednesday is 3. The date-only
            // result serializes with a midnight time part.
            Assert.Equal("2026-03-18T00:00:00", S(r, "fechaFinCalibracion"));
            // Saturday plus 1 working day is Monday; no days leaves the date as it is.
            r = await Get(Jefe, "api/rrhh/HrEvaluacionperiodo/obtenerFechaFinConformidad?diasCalibracion=1&fechaEvaluacionFinal=2026-03-14");
            Assert.Equal("2026-03-16T00:00:00", S(r, "fechaFinCalibracion"));
            r = await Get(Jefe, "api/rrhh/HrEvaluacionperiodo/obtenerFechaFinConformidad?diasCalibracion=0&fechaEvaluacionFinal=2026-03-14");
            Assert.Equal("2026-03-14T00:00:00", S(r, "fechaFinCalibracion"));
            // A weekday holiday is no working day: Tuesday 6 October plus 3 skips Thursday 8.
            Aplicacion.Sql("DELETE FROM pr_calendarioferiados WHERE fechamesdia = '08102026'; INSERT INTO pr_calendarioferiados (fechamesdia, allsucursal, descripcion) VALUES ('08102026', 'S', 'FERIADO PRUEBA');");
            r = await Get(Jefe, "api/rrhh/HrEvaluacionperiodo/obtenerFechaFinConformidad?diasCalibracion=3&fechaEvaluacionFinal=2026-10-06");
            // Trace: Tuesday, then Wednesday is 1, Thursday is skipped as a holiday, Friday is 2,
            // the weekend is skipped and Monday is 3.
            Assert.Equal("2026-10-12T00:00:00", S(r, "fechaFinCalibracion"));
        }

        [Fact]
        public async Task EvaluadosDelPeriodoYDeMiUnidad()
        {
            // All three seeded evaluations of 8801 belong to evaluator 2001, so the list holds
            // exactly three.
            JsonElement lista = await Get(Jefe, "api/rrhh/HrEvaluacionempleado/listar?compania=" + Cia + "&secuencia=8801");
            Assert.Equal(3, lista.GetArrayLength());
            JsonElement a = Assert.Single(De(lista, "empleado", 1008));
            Assert.Equal("PRUEBA EVAL A", S(a, "nombrecompleto"));
            Assert.Equal("EN EVALUACION", S(a, "nombreEstado"));
            Assert.Equal("U8", S(a, "unidadOperativa"));
            Assert.Equal("40001008", S(a, "documento"));
            // funciones comes from totalpuntosfuncion (80) and compentencias from totalpuntos
            // (3.5) of the seed row.
            Assert.Equal(80m, P(a, "funciones").GetDecimal());
            Assert.Equal(3.5m, P(a, "compentencias").GetDecimal());
            // The column flags follow the JI security row of 8801: competenciaver S, funcionver N
            // and accionver S.
            Assert.Equal("S", S(a, "verColumnaCompetencias"));
            Assert.Equal("N", S(a, "verColumnaFunciones"));
            Assert.Equal("S", S(a, "verColumnaAccionesMejoras"));
            // Evaluation state CE maps to this name, just as EV maps to "EN EVALUACION" above.
            Assert.Equal("COMPLETADA", S(Assert.Single(De(lista, "empleado", 1009)), "nombreEstado"));

            // 1010's operating unit is U8: 1008 and 1010 are in it, 1009 is not.
            JsonElement unidad = await Get("token-empleado-1010", "api/rrhh/HrEvaluacionempleado/listarPorUnidadOperativa?compania=" + Cia + "&secuencia=0");
            Assert.Equal(2001, P(Assert.Single(De(unidad, "empleado", 1008)), "empleadoEvaluador").GetInt32());
            Assert.Single(De(unidad, "empleado", 1010));
            Assert.Empty(De(unidad, "empleado", 1009));
        }

        [Fact]
        public async Task ObjetivosDeUnEvaluadoYFechasDeAccionesDeMejora()
        {
            // The objectives come back in objetivo order, 1 then 2, with their seeded weights.
            JsonElement objetivos = await Get(Jefe, "api/rrhh/HrEvaluacionempleado/listarObjetivoEmpleado?compania=" + Cia + "&secuencia=8801&evaluadoId=1008");
            Assert.Equal(new[] { "REDUCIR COSTOS", "CAPACITAR EQUIPO" }, objetivos.EnumerateArray().Select(x => S(x, "descripcion")).ToArray());
            Assert.Equal(60m, P(objetivos[0], "peso").GetDecimal());

            // Latest evaluation date among the evaluations with improvement actions (1009, the
            // latest, has none).
            JsonElement f = await Get(Jefe, "api/rrhh/HrEvaluacionempleado/obtenerFechaAccionMejora?compania=" + Cia + "&secuencia=8801&evaluador=0");
            Assert.Equal("2026-03-11T00:00:00", S(f, "fechaevaluacion"));
            f = await Get(Jefe, "api/rrhh/HrEvaluacionempleado/obtenerFechaAccionMejoraPorEmpleado?tipoEvaluador=JI&compania=" + Cia + "&secuencia=8801");
            Assert.Equal("2026-03-11T00:00:00", S(f, "fechaAccionesMejora"));
            // An evaluator with no evaluations still gets 200, with a null date instead of an
            // error.
            f = await Get(Jefe, "api/rrhh/HrEvaluacionempleado/obtenerFechaAccionMejora?compania=" + Cia + "&secuencia=8801&evaluador=3999");
            Assert.Null(S(f, "fechaevaluacion"));
        }

        [Fact]
        public async Task ConformidadPaginadaConSuTotal()
        {
            // A start of 1 with a page size of 1 returns the second row in employee order (1008,
            // 1009, 1010), which is 1009. The start is therefore a zero-based offset.
            JsonElement pagina = await Post(Jefe, "api/rrhh/HrEvaluacionempleado/listarConformidad",
                new { Secuencia = 8801, paginacion = new { RegistroInicio = 1, CantidadRegistrosDevolver = 1 } });
            // The total counts every matching row, not just the page.
            Assert.Equal(3, P(pagina, "registroEncontrados").GetInt32());
            JsonElement fila = Assert.Single(P(pagina, "listaResultado").EnumerateArray());
            Assert.Equal(1009, P(fila, "empleado").GetInt32());
            Assert.Equal(2001, P(fila, "empleadoEvaluador").GetInt32());
            Assert.Equal("JEFE PRUEBA 2001", S(fila, "evaluador"));

            // The unit filter keeps the U8 employees 1008 and 1010, in employee order.
            JsonElement unidad = await Post(Jefe, "api/rrhh/HrEvaluacionempleado/listarConformidad",
                new { Secuencia = 8801, IdUnidadOperativa = "U8", paginacion = new { RegistroInicio = 0, CantidadRegistrosDevolver = 10 } });
            Assert.Equal(2, P(unidad, "registroEncontrados").GetInt32());
            Assert.Equal(new[] { 1008, 1010 }, P(unidad, "listaResultado").EnumerateArray().Select(x => P(x, "empleado").GetInt32()).ToArray());

            // Another evaluator sees none of 2001's evaluations.
            JsonElement ajena = await Post("token-empleado-1008", "api/rrhh/HrEvaluacionempleado/listarConformidad",
                new { Secuencia = 8801, paginacion = new { RegistroInicio = 0, CantidadRegistrosDevolver = 10 } });
            Assert.Equal(0, P(ajena, "registroEncontrados").GetInt32());
        }

        [Fact]
        public async Task MarcarPresentadasSolicitarRevisionYComite()
        {
            // The U8 page (1008 and 1010) is posted back unchanged to actualizar, which sets
            // flagpresento to S on exactly those rows.
            JsonElement pagina = await Post(Jefe, "api/rrhh/HrEvaluacionempleado/listarConformidad",
                new { Secuencia = 8801, IdUnidadOperativa = "U8", paginacion = new { RegistroInicio = 0, CantidadRegistrosDevolver = 10 } });
            await Post(Jefe, "api/rrhh/HrEvaluacionempleado/actualizar", P(pagina, "listaResultado"));
            // Builds "employee:flag" pairs in employee order, with '-' standing for a null flag,
            // so the whole table state fits in one string.
            string sql = "SELECT string_agg(empleado || ':' || COALESCE(flagpresento, '-'), ',' ORDER BY empleado) FROM hr_evaluacionempleado WHERE companyowner = '00100001' AND secuenciaeval = 8801";
            Assert.Equal("1008:S,1009:-,1010:S", Aplicacion.Valor(sql));

            // Both find the evaluation by its own evaluator and change nothing.
            object fila = new { Companyowner = Cia, secuenciaeval = 8801, Empleado = 1009, EmpleadoEvaluador = 2001 };
            await Post(Jefe, "api/rrhh/HrEvaluacionempleado/solicitarRevision", fila);
            await Post(Jefe, "api/rrhh/HrEvaluacionempleado/instanciarComite", fila);
            // The same string as before shows that neither call changed the presented flags.
            Assert.Equal("1008:S,1009:-,1010:S", Aplicacion.Valor(sql));
        }

        [Fact]
        public async Task MisObjetivosListarRegistrarEditarEliminar()
        {
            // This token is employee 1009, whose objectives are scoped to the signed-in employee
            // rather than to a query value.
            const string token = "token-empleado-1009";
            JsonElement lista = await Get(token, "api/rrhh/HrEmpleadoObjetivos/listar");
            Assert.Equal(new[] { 1, 3 }, lista.EnumerateArray().Select(x => P(x, "secuencia").GetInt32()).ToArray());
            // Estado A is shown as "ACTIVO".
            Assert.Equal("ACTIVO", S(lista[0], "descripcionLocal"));

            // The next sequence is the highest plus one, whatever the body sends.
            JsonElement nuevo = await Post(token, "api/rrhh/HrEmpleadoObjetivos/registrar", new { Secuencia = 1, Descripcion = "NUEVO OBJETIVO", Peso = 25, Estado = "A" });
            // The seeded sequences are 1 and 3, so the highest plus one gives 4; a count plus one
            // would give 3.
            Assert.Equal(4, P(nuevo, "secuencia").GetInt32());
            // The last user is recorded from the token's employee, not from the body.
            Assert.Equal("EMP1009", Aplicacion.Valor("SELECT ultimousuario FROM hr_empleado_objetivos WHERE companyowner = '00100001' AND empleado = 1009 AND secuencia = 4"));

            // The row to update is found by Secuencia together with the signed-in employee.
            await Post(token, "api/rrhh/HrEmpleadoObjetivos/actualizar", new { Secuencia = 4, Descripcion = "OBJETIVO EDITADO", Evaluacion = "LOGRADO", Peso = 30, Estado = "A" });
            JsonElement uno = await Get(token, "api/rrhh/HrEmpleadoObjetivos/obtenerPorId?secuencia=4");
            Assert.Equal("OBJETIVO EDITADO", S(uno, "descripcion"));
            Assert.Equal(30m, P(uno, "peso").GetDecimal());

            await Post(token, "api/rrhh/HrEmpleadoObjetivos/eliminar", new { Secuencia = 4 });
            // In PostgreSQL, COUNT(*) is bigint, hence the long 0L.
            Assert.Equal(0L, Aplicacion.Valor("SELECT COUNT(*) FROM hr_empleado_objetivos WHERE companyowner = '00100001' AND empleado = 1009 AND secuencia = 4"));
            // Another employee's list does not hold 1009's objectives; an employee with none starts at 1.
            Assert.Equal(0, (await Get("token-empleado-1010", "api/rrhh/HrEmpleadoObjetivos/listar")).GetArrayLength());
            // The body sends neither Secuencia nor Peso; with no rows for 1010, the first sequence
            // is 1.
            JsonElement primero = await Post("token-empleado-1010", "api/rrhh/HrEmpleadoObjetivos/registrar", new { Descripcion = "PRIMERO", Estado = "A" });
            Assert.Equal(1, P(primero, "secuencia").GetInt32());
        }

        [Fact]
        public async Task CalificacionesGuardadasDeConductasDeUnFactor()
        {
            // Only factor 5 is returned. Conducta 2 comes first because it has orden 1, and its
            // rating is 4. Factor 6 is left out.
            JsonElement lista = await Get(Jefe, "api/rrhh/HrDetalleEvaluacionConduc/obtenerListaDeCalificacionConductas?compania=" + Cia + "&secuenciaEval=8801&empleado=1008&factor=5");
            Assert.Equal(new[] { 2, 1 }, lista.EnumerateArray().Select(x => P(x, "conducta").GetInt32()).ToArray());
            Assert.Equal(4m, P(lista[0], "calificacion").GetDecimal());
            // The ratings are those of the signed-in evaluator.
            Assert.Equal(0, (await Get("token-empleado-1010", "api/rrhh/HrDetalleEvaluacionConduc/obtenerListaDeCalificacionConductas?compania=" + Cia + "&secuenciaEval=8801&empleado=1008&factor=5")).GetArrayLength());
        }
    }
}
