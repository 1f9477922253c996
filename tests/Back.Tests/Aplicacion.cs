using System.Net.Http.Headers;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Npgsql;
using Xunit;

namespace Back.Tests
{
    /// <summary>
    /// The real program in process, on the PostgreSQL database and the sign-in stand-in that
    /// tests/run starts (their ports come from PGPORT and SEGURIDAD_PUERTO when set).
    /// </summary>
    public class Aplicacion : WebApplicationFactory<net.ralbezo.spring.framework.web.controladora.TestController>
    {
        public static readonly string Conexion = "Host=127.0.0.1;Port=" + (Environment.GetEnvironmentVariable("PGPORT") ?? "55432")
            + ";Database=springrrhh;Username=spring;Password=spring";
        public static readonly string Seguridad = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("SEGURIDAD_PUERTO") ?? "5081") + "/";
        public static readonly string Bandeja = Environment.GetEnvironmentVariable("SEGURIDAD_BANDEJA") ?? "bandeja.jsonl";

        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            builder.ConfigureAppConfiguration((contexto, configuracion) => configuracion.AddInMemoryCollection(new Dictionary<string, string>
            {
                ["ConnectionStrings:dbSpringNetRrhh"] = Conexion,
                ["Security:Api.Seguridad"] = Seguridad,
                ["Security:Api.Correo"] = Seguridad,
            }));
        }

        /// <summary>
        /// A client signed in with a token of the stand-in's users (none: no Authorization header).
        /// </summary>
        public HttpClient Cliente(string token = "token-empleado-1001")
        {
            HttpClient cliente = CreateClient();
            if (token != null)
            {
                cliente.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }
            return cliente;
        }

        /// <summary>
        /// Runs SQL on the test database (rows a test inserts or removes).
        /// </summary>
        public static void Sql(string sql)
        {
            using NpgsqlConnection conexion = new NpgsqlConnection(Conexion);
            conexion.Open();
            using NpgsqlCommand comando = new NpgsqlCommand(sql, conexion);
            comando.ExecuteNonQuery();
        }

        public static object Valor(string sql)
        {
            using NpgsqlConnection conexion = new NpgsqlConnection(Conexion);
            conexion.Open();
            using NpgsqlCommand comando = new NpgsqlCommand(sql, conexion);
            return comando.ExecuteScalar();
        }
    }

    [CollectionDefinition("app")]
    public class ColeccionAplicacion : ICollectionFixture<Aplicacion>
    {
    }
}
