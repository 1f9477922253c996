/*
 * Exercises the performance-evaluation endpoints under api/rrhh/HrEvaluacionDesempeno for
 * evaluation 8901 of employee 1008, with evaluator 2001 making every request. The constructor
 * deletes and reseeds the period, permissions, position templates, factors, conducts, merits,
 * rating scales and objectives before each test. Q, S and Poner read and write JsonNode properties
 * ignoring case, so the tests can edit the server's form and send it back. Get demands a 200
 * response, while Post hands back status and body so that refusals can be checked. A typical test
 * loads the default form, fills it through FormularioLleno, posts it to salvar or completar, and
 * then reads the tables through Fila using the shared Donde condition.
 */
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Xunit;

namespace Back.Tests
{
    /// <summary>
    /// HR evaluation part 2 (issue 9): the evaluation form of employee 1008 by evaluator 2001 in
    /// period 8901 of company 00100001 (position 8901, template P89, factors 8901/8902, scales 89).
    /// </summary>
    [Collection("app")]
    public class DesempenoTests
    {
        /// <summary>
        /// Token for every call in this class; a saved evaluation records its ultimousuario as
        /// JEFE2001.
        /// </summary>
        private const string Jefe = "token-jefe-2001";
        /// <summary>
        /// Query string identifying the evaluation for the GET endpoints.
        /// </summary>
        private const string Clave = "compania=00100001&evaluadoId=1008&secuenciaEval=8901";
        /// <summary>
        /// Concatenated into the DELETE statements and the checking queries, so all of them target
        /// the same evaluation.
        /// </summary>
        private const string Donde = "companyowner = '00100001' AND secuenciaeval = 8901 AND empleado = 1008";
        private readonly Aplicacion app;

        public DesempenoTests(Aplicacion app)
        {
            this.app = app;
            // Period 8901 names 8900 as its previous period, and one improvement action is seeded
            // there. Function 3 and objective 2 are inactive, the merit dated 2026 falls inside
            // the period while the fault dated 2025 does not, and only conduct 1 has a stored
            // rating. Person 2001 is inserted with ON CONFLICT DO NOTHING because the script never
            // deletes it. Course 8901 is deleted and not reinserted, so only a save can create the
            // hr_capacitacion row read later.
            Aplicacion.Sql(@"
DELETE FROM hr_evaluacionperiodo WHERE companyowner = '00100001' AND secuenciaeval = 8901;
DELETE FROM hr_evaluacionseguridad WHERE companyowner = '00100001' AND secuenciaeval = 8901;
DELETE FROM hr_evaluacionempleado WHERE " + Donde + @";
DELETE FROM hr_detalleevaluacion WHERE " + Donde + @";
DELETE FROM hr_empleadofuncion WHERE " + Donde + @";
DELETE FROM hr_empleadometas WHERE " + Donde + @";
DELETE FROM hr_eval_empleado_objetivos WHERE " + Donde + @";
DELETE FROM hr_empleadodesempeno WHERE " + Donde + @";
DELETE FROM hr_empleadorevision WHERE " + Donde + @";
DELETE FROM hr_empleadoacciones WHERE " + Donde + @";
DELETE FROM hr_empleadonecesidadcapacita WHERE " + Donde + @";
DELETE FROM hr_detalleevaluacionconduc WHERE " + Donde + @";
DELETE FROM hr_empleadocapacitacion WHERE companyowner = '00100001' AND empleado = 1008;
DELETE FROM hr_capacitacion WHERE companyowner = '00100001' AND curso = 8901;
DELETE FROM hr_puestoempresa WHERE codigopuesto = 8901;
DELETE FROM hr_puestofunciones WHERE codigopuesto = 8901;
DELETE FROM hr_puestometas WHERE codigopuesto = 8901;
DELETE FROM hr_factoresevaluacion WHERE factor IN (8901, 8902);
DELETE FROM hr_factoresvalores WHERE factor IN (8901, 8902);
DELETE FROM hr_conducta WHERE factor = 8901;
DELETE FROM hr_conductavalores WHERE factor = 8901;
DELETE FROM hr_meritosfaltas WHERE companyowner = '00100001' AND empleado = 1008;
DELETE FROM hr_clasificacionmerito WHERE clasificacion = 'Z8';
DELETE FROM hr_escalacalificacion WHERE tipo = 89;
DELETE FROM hr_empleado_objetivos WHERE companyowner = '00100001' AND empleado = 1008;
DELETE FROM personamast WHERE persona = 1008;
DELETE FROM empleadomast WHERE companiasocio = '00100001' AND empleado = 1008;
INSERT INTO personamast (persona, nombrecompleto, documento) VALUES (1008, 'PRUEBA EVAL A', '40001008');
INSERT INTO personamast (persona, nombrecompleto) VALUES (2001, 'JEFE PRUEBA 2001') ON CONFLICT (persona) DO NOTHING;
INSERT INTO empleadomast (empleado, companiasocio, flageducacioncompletaiep, unidadoperativa, estado, codigocargo) VALUES (1008, '00100001', 'N', 'U8', 'A', 8901);
INSERT INTO hr_evaluacionperiodo (companyowner, secuenciaeval, periodo, descripcion, fechainicio, fechafin, estado, secuenciaevalant, numeroproceso) VALUES
  ('00100001', 8901, '202609', 'DESEMPENO PRUEBA 8901', '2026-01-01', '2026-12-31', 'A', 8900, 1);
DELETE FROM hr_empleadoacciones WHERE companyowner = '00100001' AND secuenciaeval = 8900 AND empleado = 1008;
INSERT INTO hr_empleadoacciones (companyowner, secuenciaeval, empleado, empleadoevaluador, secuencia, accionesamejorar, propuesta, plazo, cumplio) VALUES
  ('00100001', 8900, 1008, 2001, 1, 'ACCION PREVIA', 'TALLER', '60 DIAS', 'N');
INSERT INTO hr_evaluacionseguridad VALUES ('00100001', 8901, 'JI', 'S', 'S', 'S', 'S', 'S', 'S', 'S', 'S', 'S', 'S', 'S', 'S', 'S', 'S', 'S', 'S', 'S', 'S', 'S', 'S');
INSERT INTO hr_evaluacionempleado (companyowner, secuenciaeval, empleado, empleadoevaluador, unidadreplicacion, periodo, estado, tipoevaluador, codigopuesto) VALUES
  ('00100001', 8901, 1008, 2001, 'LIMA', '202609', 'EV', 'JI', 8901);
INSERT INTO hr_puestoempresa (codigopuesto, descripcion, plantillaevaluacion) VALUES (8901, 'ANALISTA PRUEBA', 'P89');
INSERT INTO hr_puestofunciones (codigopuesto, codigofuncion, funcion, descripcion, comentarios, estado, factorparticipacion) VALUES
  (8901, 1, 'F1', 'ELABORAR INFORMES', 'MENSUAL', 'A', 60), (8901, 2, 'F2', 'ATENDER CLIENTES', NULL, 'A', 40), (8901, 3, 'F3', 'INACTIVA', NULL, 'I', 10);
INSERT INTO hr_puestometas (codigopuesto, secuencia, descripcion, factorparticipacion, resultado) VALUES (8901, 1, 'REDUCIR MERMAS', 100, 80);
INSERT INTO hr_factoresevaluacion (factor, plantilla, descripcion, explicacion, estado, ordenplantilla, valorminimo, valormaximo, valorrequerido, flagcalificacion, tipo, porcentaje) VALUES
  (8901, 'P89', 'TRABAJO EN EQUIPO', 'COLABORA', 'A', 1, 1, 4, 3, 'S', 'C', 50),
  (8902, 'P89', 'ORIENTACION AL CLIENTE', 'ATIENDE', 'A', 2, 1, 5, 4, 'S', 'C', 50);
INSERT INTO hr_factoresvalores (factor, valor, nombre, descripcion, valornumerico, valorreal) VALUES
  (8901, 1, 'BAJO', 'NIVEL 1', 1, 1), (8901, 2, 'MEDIO', 'NIVEL 2', 2, 2), (8901, 3, 'BUENO', 'NIVEL 3', 3, 3), (8901, 4, 'ALTO', 'NIVEL 4', 4, 4),
  (8902, 1, 'N1', NULL, 1, 1), (8902, 2, 'N2', NULL, 2, 2), (8902, 3, 'N3', NULL, 3, 3), (8902, 4, 'N4', NULL, 4, 4), (8902, 5, 'N5', NULL, 5, 5);
INSERT INTO hr_conducta (companyowner, factor, conducta, descripcion, explicacion, orden, estado) VALUES
  ('00100001', 8901, 1, 'COMPARTE INFORMACION', 'SIEMPRE', 1, 'A'), ('00100001', 8901, 2, 'APOYA A SUS PARES', NULL, 2, 'A');
INSERT INTO hr_conductavalores (factor, conducta, valor, nombre, descripcion, valornumerico, valorreal, label) VALUES
  (8901, 1, 1, 'NUNCA', NULL, 1, 1, 'N'), (8901, 1, 2, 'A VECES', NULL, 2, 2, 'AV'), (8901, 1, 3, 'SIEMPRE', NULL, 3, 3, 'S');
INSERT INTO hr_detalleevaluacionconduc (companyowner, secuenciaeval, empleado, empleadoevaluador, factor, conducta, calificacion, orden) VALUES
  ('00100001', 8901, 1008, 2001, 8901, 1, 3, 1);
INSERT INTO hr_clasificacionmerito VALUES ('Z8', 'RECONOCIMIENTO PRUEBA', 2);
INSERT INTO hr_meritosfaltas (companyowner, empleado, tipo, secuencia, descripcion, fecha, clasificacion) VALUES
  ('00100001', 1008, 'M', 1, 'PREMIO A LA CALIDAD', '2026-05-05', 'Z8'), ('00100001', 1008, 'F', 1, 'FUERA DEL PERIODO', '2025-05-05', 'Z8');
INSERT INTO hr_escalacalificacion (tipo, flagcompetencia, secuencia, nombre, valor) VALUES
  (89, 'N', 1, 'BAJO', 40), (89, 'N', 2, 'MEDIO', 70), (89, 'N', 3, 'ALTO', 100), (89, 'S', 1, 'INICIAL', 2), (89, 'S', 2, 'AVANZADO', 4);
INSERT INTO hr_empleado_objetivos (companyowner, empleado, secuencia, descripcion, peso, estado) VALUES
  ('00100001', 1008, 1, 'OBJETIVO PROPIO', 100, 'A'), ('00100001', 1008, 2, 'OBJETIVO ANULADO', 10, 'I');");
        }

        /// <summary>
        /// Returns the value of the first key that matches ignoring case; the value may be null for
        /// a JSON null. An absent key throws KeyNotFoundException, so a missing property fails the
        /// test differently from a null one.
        /// </summary>
        private static JsonNode Q(JsonNode e, string nombre)
        {
            foreach (KeyValuePair<string, JsonNode> p in e.AsObject())
            {
                if (string.Equals(p.Key, nombre, StringComparison.OrdinalIgnoreCase)) { return p.Value; }
            }
            throw new KeyNotFoundException(nombre);
        }

        /// <summary>
        /// A JSON null gives a C# null, and other values come back as text: a number 3 as "3", a
        /// boolean as "true", a string without its quotes.
        /// </summary>
        private static string S(JsonNode e, string nombre) => Q(e, nombre)?.ToString();

        /// <summary>
        /// Reuses the existing key's casing when one matches, so the form never gets two keys that
        /// differ only in case; otherwise it adds the key as given. A null valor writes a JSON
        /// null.
        /// </summary>
        private static void Poner(JsonNode e, string nombre, JsonNode valor)
        {
            string clave = e.AsObject().Select(p => p.Key).FirstOrDefault(k => string.Equals(k, nombre, StringComparison.OrdinalIgnoreCase)) ?? nombre;
            e[clave] = valor;
        }

        /// <summary>
        /// Requires exactly 200, so a 204 with no body fails; the message carries the URL, the
        /// status number and the body.
        /// </summary>
        private async Task<JsonNode> Get(string url, string token = Jefe)
        {
            HttpResponseMessage r = await app.Cliente(token).GetAsync(url);
            string texto = await r.Content.ReadAsStringAsync();
            Assert.True(r.StatusCode == HttpStatusCode.OK, url + ": " + (int)r.StatusCode + " " + texto);
            return JsonNode.Parse(texto);
        }

        /// <summary>
        /// Sends the node's JSON as-is and does not check the status, so tests can assert on 400
        /// responses.
        /// </summary>
        private async Task<(HttpStatusCode, string)> Post(string url, JsonNode cuerpo)
        {
            HttpResponseMessage r = await app.Cliente(Jefe).PostAsync(url, new StringContent(cuerpo.ToJsonString(), Encoding.UTF8, "application/json"));
            return (r.StatusCode, await r.Content.ReadAsStringAsync());
        }

        private static string Claro(string json) => JsonNode.Parse(json).ToJsonString(new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });

        /// <summary>
        /// Turns the scalar into text, so counts compare as strings such as "2".
        /// </summary>
        private static string Fila(string sql) => Convert.ToString(Aplicacion.Valor(sql));

        private async Task<JsonNode> FormularioNuevo()
        {
            // secuenciaEvalAnt=0 loads the form without a previous period, so the improvement
            // actions of period 8900 are not read.
            return await Get("api/rrhh/HrEvaluacionDesempeno/cargarDataPorDefecto?" + Clave + "&tipoEvaluador=JI&secuenciaEvalAnt=0&estado=EV");
        }

        /// <summary>The new form filled in: every rating given, plus one row of each free section.</summary>
        private async Task<JsonNode> FormularioLleno()
        {
            JsonNode f = await FormularioNuevo();
            // A rating of 3 fits both factor scales, 1..4 and 1..5; the percentages below stay at
            // or under 100, the limit checked on save.
            foreach (JsonNode c in Q(f, "ListaCompetencias").AsArray()) { Poner(c, "Calificacion", 3); }
            foreach (JsonNode x in Q(f, "ListaFunciones").AsArray()) { Poner(x, "Calificacion", 90); }
            foreach (JsonNode x in Q(f, "ListaMetas").AsArray()) { Poner(x, "Calificacion", 80); }
            foreach (JsonNode x in Q(f, "ListaObjetivos").AsArray()) { Poner(x, "Calificacion", 100); }
            // Each free section is replaced by one new row; FlagNuevo "S" marks rows not yet
            // stored, and after a reload the stored rows read "N". Type "FO" reads back as
            // FORTALEZA.
            Poner(f, "ListaDesempeno", new JsonArray(new JsonObject { ["TipoId"] = "FO", ["Descripcion"] = "PROACTIVO", ["Secuencia"] = 1, ["FlagNuevo"] = "S" }));
            Poner(f, "ListaAcciones", new JsonArray(new JsonObject { ["Accionesamejorar"] = "PUNTUALIDAD", ["Propuesta"] = "CURSO", ["Plazo"] = "30 DIAS", ["Secuencia"] = 1, ["FlagNuevo"] = "S" }));
            Poner(f, "ListaRevisiones", new JsonArray(new JsonObject { ["Descripcion"] = "META ANTERIOR", ["Periodo"] = "202509", ["Cumplio"] = "true", ["Secuencia"] = 1, ["FlagNuevo"] = "S" }));
            Poner(f, "ListaCapacitaciones", new JsonArray(new JsonObject { ["Necesidad"] = "EXCEL", ["Objetivo"] = "REPORTES", ["Prioridad"] = 1, ["Curso"] = 8901, ["CursoDescripcion"] = "EXCEL AVANZADO", ["Secuencia"] = 1, ["FlagNuevo"] = "S" }));
            // The two comment keys use different casings; Poner keeps whichever casing the form
            // already has.
            Poner(Q(f, "Cabecera"), "EvaluadoComentario", "BUEN ANIO");
            Poner(Q(f, "Cabecera"), "evaluadorComentario", "SIGA ASI");
            return f;
        }

        [Fact]
        public async Task MisEvaluacionesPendientesYPermisosDelFormulario()
        {
            JsonArray lista = (await Get("api/rrhh/HrEvaluacionDesempeno/listarEnEvaluacion")).AsArray();
            // Assert.Single requires exactly one pending row for this evaluation, whatever other
            // rows the list holds.
            JsonNode e = Assert.Single(lista, x => S(x, "SecuenciaEval") == "8901" && S(x, "EvaluadoId") == "1008");
            Assert.Equal("PRUEBA EVAL A", S(e, "EvaluadoNombre"));
            Assert.Equal("ANALISTA PRUEBA", S(e, "EvaluadoPuestoNombre"));
            Assert.Equal("EV", S(e, "EstadoId"));

            // Permissions come from the hr_evaluacionseguridad row seeded for evaluator type JI,
            // where every flag is 'S'.
            JsonNode seguridad = await Get("api/rrhh/HrEvaluacionDesempeno/obtenerSeguridad?" + Clave + "&tipoEvaluador=JI");
            Assert.Equal("S", S(seguridad, "CompetenciaVer"));
            Assert.Equal("S", S(seguridad, "RevisionHabilitar"));
            // No permission row for the type: no answer.
            HttpResponseMessage r = await app.Cliente(Jefe).GetAsync("api/rrhh/HrEvaluacionDesempeno/obtenerSeguridad?" + Clave + "&tipoEvaluador=XX");
            // For an unknown type, either a 204 or a body of "null" is accepted.
            Assert.True(r.StatusCode == HttpStatusCode.NoContent || (await r.Content.ReadAsStringAsync()) == "null");

            // A completed evaluation is no longer pending.
            Aplicacion.Sql("UPDATE hr_evaluacionempleado SET estado = 'CE' WHERE " + Donde);
            lista = (await Get("api/rrhh/HrEvaluacionDesempeno/listarEnEvaluacion")).AsArray();
            Assert.DoesNotContain(lista, x => S(x, "SecuenciaEval") == "8901" && S(x, "EvaluadoId") == "1008");
        }

        [Fact]
        public async Task FormularioNuevoDesdeLasPlantillas()
        {
            JsonNode f = await FormularioNuevo();
            Assert.Equal("PRUEBA EVAL A", S(Q(f, "Cabecera"), "EvaluadoNombre"));
            Assert.Equal("DESEMPENO PRUEBA 8901", S(Q(f, "Cabecera"), "EvaluacionNombre"));
            JsonArray competencias = Q(f, "ListaCompetencias").AsArray();
            // Factors come in ordenplantilla order, 8901 then 8902.
            Assert.Equal(new[] { "8901", "8902" }, competencias.Select(c => S(c, "Factor")).ToArray());
            Assert.All(competencias, c => Assert.Equal("S", S(c, "FlagNuevo")));
            // Each competency carries its own factor's scale limits and number of levels.
            Assert.Equal(new[] { "4", "5" }, competencias.Select(c => S(c, "ValorHastaCompentencia")).ToArray());
            Assert.Equal(new[] { "4", "5" }, competencias.Select(c => S(c, "TotalValores")).ToArray());
            JsonArray funciones = Q(f, "ListaFunciones").AsArray();
            // Function F3 is inactive ('I') and is left out.
            Assert.Equal(new[] { "ELABORAR INFORMES", "ATENDER CLIENTES" }, funciones.Select(x => S(x, "Funcion")).ToArray());
            Assert.Equal("60", S(funciones[0], "Factorparticipacion"));
            JsonNode meta = Assert.Single(Q(f, "ListaMetas").AsArray());
            Assert.Equal("REDUCIR MERMAS", S(meta, "Descripcion"));
            // TotalResultado comes from the position goal's resultado of 80.
            Assert.Equal("80", S(meta, "TotalResultado"));
            JsonNode objetivo = Assert.Single(Q(f, "ListaObjetivos").AsArray());
            // The inactive objective 2 is left out.
            Assert.Equal("OBJETIVO PROPIO", S(objetivo, "Descripcion"));
            // Only the merit dated within the period's 2026 dates appears; the 2025 fault does
            // not. Its weight of 2 comes from classification Z8.
            JsonNode merito = Assert.Single(Q(f, "ListaMeritos").AsArray());
            Assert.Equal("MERITO", S(merito, "TipoIncidenteNombre"));
            Assert.Equal("2", S(merito, "Peso"));
            Assert.Equal("2001", S(merito, "EmpleadoEvaluador"));

            // With a previous period the form also reads that period's improvement actions.
            f = await Get("api/rrhh/HrEvaluacionDesempeno/cargarDataPorDefecto?" + Clave + "&tipoEvaluador=JI&secuenciaEvalAnt=8900&estado=EV");
            // The competencies are unchanged; the difference is the action from period 8900.
            Assert.Equal(2, Q(f, "ListaCompetencias").AsArray().Count);
            Assert.Contains("ACCION PREVIA", S(Assert.Single(Q(f, "ListaAcciones").AsArray()), "Descripcion"));
        }

        [Fact]
        public async Task BorradorReabiertoYCompletado()
        {
            JsonNode f = await FormularioLleno();
            Poner(f, "ivSalvar", false);   // the endpoint decides the state, not the body
            (HttpStatusCode estado, string texto) = await Post("api/rrhh/HrEvaluacionDesempeno/salvar", f);
            Assert.True(estado == HttpStatusCode.OK, texto);
            // After salvar the state stays EV; the header comments are stored in
            // comentarioevaluado and comentario.
            Assert.Equal("EV|JEFE2001|BUEN ANIO|SIGA ASI", Fila("SELECT estado || '|' || ultimousuario || '|' || comentarioevaluado || '|' || comentario FROM hr_evaluacionempleado WHERE " + Donde));
            Assert.Equal("2", Fila("SELECT COUNT(*) FROM hr_detalleevaluacion WHERE " + Donde + " AND calificacion = 3"));
            Assert.Equal("2", Fila("SELECT COUNT(*) FROM hr_empleadofuncion WHERE " + Donde + " AND calificacion = 90"));
            // The Replace qualifies every column after the first, and "WHERE n." qualifies the
            // first, giving n.companyowner = '00100001' AND n.secuenciaeval = 8901 AND n.empleado
            // = 1008.
            Assert.Equal("EXCEL AVANZADO", Fila("SELECT c.cursodescripcion FROM hr_empleadonecesidadcapacita n JOIN hr_capacitacion c ON c.companyowner = n.companyowner AND c.capacitacion = n.capacitacion WHERE n." + Donde.Replace(" AND ", " AND n.")));
            // Saving the training need enrols the employee once in hr_empleadocapacitacion.
            Assert.Equal("1", Fila("SELECT COUNT(*) FROM hr_empleadocapacitacion WHERE companyowner = '00100001' AND empleado = 1008"));

            // A function saved with no participation factor reads back without one.
            Aplicacion.Sql("UPDATE hr_empleadofuncion SET factorparticipacion = NULL WHERE " + Donde + " AND secuencia = 2");
            JsonNode g = await Get("api/rrhh/HrEvaluacionDesempeno/obtenerEvaluacion?" + Clave);
            Assert.Equal("BUEN ANIO", S(Q(g, "Cabecera"), "EvaluadoComentario"));
            Assert.Equal("SIGA ASI", S(Q(g, "Cabecera"), "evaluadorComentario"));
            // Function 2's factor of 40 was set to NULL, so the value expected on that row is 60,
            // function 1's factor alone.
            Assert.Null(S(Q(g, "ListaFunciones")[1], "Factorparticipacion"));
            Assert.Equal("60", S(Q(g, "ListaFunciones")[1], "TotalPesoFuncion"));
            // Reloaded competencies carry their saved rating and FlagNuevo "N", so the next post
            // updates rather than inserts.
            Assert.All(Q(g, "ListaCompetencias").AsArray(), c => { Assert.Equal("3", S(c, "Calificacion")); Assert.Equal("N", S(c, "FlagNuevo")); });
            Assert.Equal("90", S(Q(g, "ListaFunciones")[0], "Calificacion"));
            Assert.Equal("80", S(Q(g, "ListaMetas")[0], "Calificacion"));
            Assert.Equal("100", S(Q(g, "ListaObjetivos")[0], "Calificacion"));
            Assert.Equal("FORTALEZA", S(Q(g, "ListaDesempeno")[0], "TipoNombre"));
            Assert.Equal("PUNTUALIDAD", S(Q(g, "ListaAcciones")[0], "Accionesamejorar"));
            Assert.Equal("true", S(Q(g, "ListaRevisiones")[0], "Cumplio"));
            Assert.Equal("EXCEL AVANZADO", S(Q(g, "ListaCapacitaciones")[0], "CursoDescripcion"));

            // Completing the reopened form updates its rows and closes it.
            Poner(Q(g, "ListaFunciones")[1], "Calificacion", 70);
            Poner(g, "ivSalvar", true);
            (estado, texto) = await Post("api/rrhh/HrEvaluacionDesempeno/completar", g);
            Assert.True(estado == HttpStatusCode.OK, texto);
            Assert.Equal("CE", Fila("SELECT estado FROM hr_evaluacionempleado WHERE " + Donde));
            // The CAST keeps the compared text free of decimal places.
            Assert.Equal("70", Fila("SELECT CAST(calificacion AS integer) FROM hr_empleadofuncion WHERE " + Donde + " AND secuencia = 2"));
            // Saving again does not count the already enrolled employee once more.
            Assert.Equal("1|1", Fila("SELECT numeroparticipantes || '|' || numerovacantes FROM hr_capacitacion WHERE companyowner = '00100001' AND curso = 8901"));
        }

        [Fact]
        public async Task CompetenciasNoHabilitadasNoSeGuardan()
        {
            // With competencies not enabled for this evaluation, saving skips their ratings but
            // still stores the two functions.
            Aplicacion.Sql("UPDATE hr_evaluacionseguridad SET competenciahabilitar = 'N' WHERE companyowner = '00100001' AND secuenciaeval = 8901");
            (HttpStatusCode estado, string texto) = await Post("api/rrhh/HrEvaluacionDesempeno/salvar", await FormularioLleno());
            Assert.True(estado == HttpStatusCode.OK, texto);
            Assert.Equal("0", Fila("SELECT COUNT(*) FROM hr_detalleevaluacion WHERE " + Donde));
            Assert.Equal("2", Fila("SELECT COUNT(*) FROM hr_empleadofuncion WHERE " + Donde));
        }

        [Fact]
        public async Task ValidacionesDeGuardarYCompletar()
        {
            // Completing with a competency not rated is refused, and nothing is written.
            JsonNode f = await FormularioLleno();
            // Rating 0 on the second competency; the message counts rows from 1 and names row 2.
            Poner(Q(f, "ListaCompetencias")[1], "Calificacion", 0);
            (HttpStatusCode estado, string texto) = await Post("api/rrhh/HrEvaluacionDesempeno/completar", f);
            Assert.Equal(HttpStatusCode.BadRequest, estado);
            Assert.Contains("La Calificación es requerida en la fila 2 - Competencia por Comportamiento.", Claro(texto));
            // No competency row exists afterwards, so the refusal happens before anything is
            // written.
            Assert.Equal("0", Fila("SELECT COUNT(*) FROM hr_detalleevaluacion WHERE " + Donde));

            // A percentage over 100 is refused even for a draft; a missing one is not.
            f = await FormularioLleno();
            // 120 exceeds the 100% limit on the first goal.
            Poner(Q(f, "ListaMetas")[0], "Calificacion", 120);
            // A missing function rating is allowed on a draft, so no message mentions Funciones.
            Poner(Q(f, "ListaFunciones")[0], "Calificacion", null);
            (estado, texto) = await Post("api/rrhh/HrEvaluacionDesempeno/salvar", f);
            Assert.Equal(HttpStatusCode.BadRequest, estado);
            Assert.Contains("El % de Cumplimiento no debe exceder del 100% en la fila 1 - Objetivos del Puesto.", Claro(texto));
            Assert.DoesNotContain("Funciones", texto);
            // The seeded state EV is unchanged after the refusal.
            Assert.Equal("EV", Fila("SELECT estado FROM hr_evaluacionempleado WHERE " + Donde));
        }

        [Fact]
        public async Task FactoresConductasYSusOpciones()
        {
            JsonNode factor = await Get("api/rrhh/HrEvaluacionDesempeno/obtenerFactoresCompetencia?factor=8901");
            Assert.Equal("TRABAJO EN EQUIPO", S(Q(factor, "hrFactoresevaluacion"), "Descripcion"));
            // A factor's levels come in value order, 1 to 4.
            Assert.Equal(new[] { "BAJO", "MEDIO", "BUENO", "ALTO" }, Q(factor, "listaRangoCalificacion").AsArray().Select(x => S(x, "Nombre")).ToArray());
            JsonNode cabecera = await Get("api/rrhh/HrEvaluacionDesempeno/obtenerFactoresCompetenciaCabecera?factor=8901");
            Assert.Equal("COLABORA", S(cabecera, "Explicacion"));
            Assert.Equal("50", S(cabecera, "Porcentaje"));

            // Lists both active conducts of factor 8901; only conduct 1 has a stored rating, so
            // conduct 2's is null.
            JsonArray conductas = (await Get("api/rrhh/HrEvaluacionDesempeno/obtenerFactoresCompetenciaValor?factor=8901&compania=00100001&secuencia=8901&empleado=1008")).AsArray();
            Assert.Equal(new[] { "1", "2" }, conductas.Select(x => S(x, "Conducta")).ToArray());
            Assert.Equal("3", S(conductas[0], "Calificacion"));
            Assert.Null(S(conductas[1], "Calificacion"));
            // The per-conduct list starts with a "--Seleccione--" entry before the three labels;
            // the list by conduct at the end of this test has no such entry.
            Assert.Equal(new[] { "--Seleccione--", "N", "AV", "S" }, Q(conductas[0], "listaRangoCalificacion").AsArray().Select(x => S(x, "Label")).ToArray());

            JsonArray catalogo = (await Get("api/rrhh/HrEvaluacionDesempeno/dw_conductacalificacion?compania=00100001")).AsArray();
            // The company catalogue holds both conducts of factor 8901.
            Assert.Equal(2, catalogo.Count(x => S(x, "Factor") == "8901"));
            JsonArray opciones = (await Get("api/rrhh/HrEvaluacionDesempeno/obtenerFactoresCompetenciaPorConducta?factor=8901&conducta=1")).AsArray();
            Assert.Equal(new[] { "N", "AV", "S" }, opciones.Select(x => S(x, "Label")).ToArray());
        }

        [Fact]
        public async Task NombreDeLaBandaDeUnPuntaje()
        {
            // Asks one of the two band endpoints for scale type 89 and returns the band's Nombre,
            // or null when there is none.
            async Task<string> Banda(string accion, string valor) => S(await Get("api/rrhh/HrEvaluacionDesempeno/" + accion + "?tipo=89&valor=" + valor), "Nombre");
            // A band holds its upper bound; the next one starts 0.01 above it; 0 counts as 1.
            Assert.Equal("MEDIO", await Banda("obtenerNombreCalificacion", "70"));
            Assert.Equal("ALTO", await Banda("obtenerNombreCalificacion", "70.01"));
            Assert.Equal("BAJO", await Banda("obtenerNombreCalificacion", "0"));
            // 100.5 lies above ALTO's upper bound of 100, the highest band, so no band matches.
            Assert.Null(await Banda("obtenerNombreCalificacion", "100.5"));
            // The competency bands use the flag 'S' rows: INICIAL up to 2, AVANZADO from 2.01 to
            // 4.
            Assert.Equal("INICIAL", await Banda("obtenerNombreCalificacionCompetencia", "2"));
            Assert.Equal("AVANZADO", await Banda("obtenerNombreCalificacionCompetencia", "2.01"));
        }
    }
}
