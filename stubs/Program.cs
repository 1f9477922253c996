// Stand-in for the outside security and mail service (NOT the real service): it resolves test
// tokens to users (GET /usuario) and writes mails to an outbox file (POST /enviarCorreo).
// Users:  env SEGURIDAD_USUARIOS, default <output dir>/usuarios.json.
// Outbox: env SEGURIDAD_BANDEJA, default bandeja.jsonl in the current directory (one JSON line per mail).
// Address: --urls, default http://127.0.0.1:5081.
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

var builder = WebApplication.CreateBuilder(args);
if (string.IsNullOrEmpty(builder.Configuration["urls"]))
    builder.WebHost.UseUrls("http://127.0.0.1:5081");
// Answer with the property names as written (PascalCase); reading stays case-insensitive.
builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
var app = builder.Build();

string rutaUsuarios = Environment.GetEnvironmentVariable("SEGURIDAD_USUARIOS");
if (string.IsNullOrEmpty(rutaUsuarios)) rutaUsuarios = Path.Combine(AppContext.BaseDirectory, "usuarios.json");
string rutaBandeja = Environment.GetEnvironmentVariable("SEGURIDAD_BANDEJA");
if (string.IsNullOrEmpty(rutaBandeja)) rutaBandeja = Path.GetFullPath("bandeja.jsonl");

var usuarios = JsonSerializer.Deserialize<List<Usuario>>(File.ReadAllText(rutaUsuarios),
        new JsonSerializerOptions { PropertyNameCaseInsensitive = true, ReadCommentHandling = JsonCommentHandling.Skip })
    .ToDictionary(u => u.Token, StringComparer.Ordinal);
var candado = new object();
// Outbox lines keep accents readable (no \u escapes).
var opcionesBandeja = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

Usuario UsuarioDe(HttpRequest request)
{
    string cabecera = request.Headers.Authorization.ToString();
    if (!cabecera.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase)) return null;
    return usuarios.GetValueOrDefault(cabecera.Substring(7).Trim());
}

app.MapGet("/usuario", (HttpRequest request) =>
{
    var u = UsuarioDe(request);
    if (u == null) return Results.Unauthorized();
    return Results.Json(new
    {
        u.PersonaCodigo, u.CompaniaCodigo, u.UsuarioLogin, u.PersonaNombreCompleto, u.UsuarioIpAddress,
        TokenCliente = u.Token
    });
});

app.MapPost("/enviarCorreo", async (HttpRequest request) =>
{
    var u = UsuarioDe(request);
    if (u == null) return Results.Unauthorized();
    List<Correo> correos;
    try
    {
        correos = await request.ReadFromJsonAsync<List<Correo>>();
    }
    catch (JsonException e)
    {
        return Results.BadRequest(e.Message);
    }
    var lineas = new StringBuilder();
    foreach (var c in correos ?? new List<Correo>())
    {
        lineas.AppendLine(JsonSerializer.Serialize(new
        {
            fecha = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"),
            usuario = u.UsuarioLogin,
            destinos = (c.ListaCorreoDestino ?? new List<Destinatario>()).Select(d => d.CorreoDestino).ToList(),
            asunto = c.Asunto,
            cuerpo = c.CuerpoCorreo == null ? null : Encoding.UTF8.GetString(c.CuerpoCorreo)
        }, opcionesBandeja));
    }
    lock (candado) File.AppendAllText(rutaBandeja, lineas.ToString());
    return Results.Text("OK");
});

app.Run();

record Usuario(string Token, string PersonaCodigo, string CompaniaCodigo, string UsuarioLogin,
    string PersonaNombreCompleto, string UsuarioIpAddress);
// Destino is the TO/CC/BCC enum of the caller (a number, or a name if sent as text): kept as raw JSON.
record Destinatario(JsonElement Destino, string CorreoDestino);
record Correo(List<Destinatario> ListaCorreoDestino, string Asunto, byte[] CuerpoCorreo);
