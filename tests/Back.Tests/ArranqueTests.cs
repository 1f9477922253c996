/*
 * Smoke checks on the program running in process through the shared app fixture: an open health
 * endpoint, a database round trip, and the bearer-token rule on a private payroll endpoint.
 */
using System.Net;
using Xunit;

namespace Back.Tests
{
    [Collection("app")]
    public class ArranqueTests
    {
        private readonly Aplicacion app;

        public ArranqueTests(Aplicacion app)
        {
            this.app = app;
        }

        [Fact]
        public async Task EstaVivoResponde()
        {
            string texto = await app.Cliente(null).GetStringAsync("api/test/estavivo");
            Assert.Contains("esta vivo", texto);
        }

        [Fact]
        public async Task BdEstaVivoLlegaALaBase()
        {
            string texto = await app.Cliente(null).GetStringAsync("api/test/bdestavivo");
            Assert.Equal("true", texto);
        }

        [Fact]
        public async Task PrivadoPideTokenConocido()
        {
            // For February the days-of-month list reaches day 28, so a successful reply contains
            // an element with id 28.
            string url = "api/planilla/PrPlanillaempleado/obtenerDiasPorMes?nroMes=2";
            // No header and a token missing from the users file both give 401; only the default
            // token of employee 1001 gets through.
            Assert.Equal(HttpStatusCode.Unauthorized, (await app.Cliente(null).GetAsync(url)).StatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, (await app.Cliente("token-desconocido").GetAsync(url)).StatusCode);
            HttpResponseMessage respuesta = await app.Cliente().GetAsync(url);
            Assert.Equal(HttpStatusCode.OK, respuesta.StatusCode);
            Assert.Contains("\"id\":28", await respuesta.Content.ReadAsStringAsync());
        }
    }
}
