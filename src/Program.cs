/*
 * Boots the web API. It first extends configuration with a required appsettings.json from a Conf
 * folder next to the content root. It then wires caching, file logging and one GenericoDbContext
 * whose database provider is picked from configuration. Next it registers the DAO, service and
 * validator classes of the planilla, proceso, sistema, core, asistencia, contabilidad and rrhh
 * modules, all before builder.Build(), after which the collection is fixed. At runtime a request
 * passes CORS, then authorization, then the mapped controllers, and Swagger routes exist only in
 * the Development environment.
 */
using Microsoft.Extensions.Hosting;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.AspNetCore.Http;
using net.ralbezo.spring.framework.web.dao;
using Microsoft.OpenApi.Models;
using net.ralbezo.spring.planilla.dao.impl;
using net.ralbezo.spring.sistema.dao.impl;
using net.ralbezo.spring.core.dao.impl;
using net.ralbezo.spring.proceso.dao.impl;
using net.ralbezo.spring.proceso.servicio.impl;
using net.ralbezo.spring.planilla.servicio.impl;
using net.ralbezo.spring.sistema.servicio.impl;
using net.ralbezo.spring.rrhh.dao.impl;
using net.ralbezo.spring.rrhh.servicio.impl;
using net.ralbezo.spring.planilla.servicio.validar;


internal class Program
{
    /// <summary>
    /// Order matters throughout: configuration must be complete before the provider name and
    /// connection string are read, and every service must be added before Build.
    /// </summary>
    private static void Main(string[] args)
    {
        // CreateBuilder already loads the default sources (appsettings.json in the content root,
        // environment variables, command line). The file added below comes later, so its keys
        // override values from those sources.
        var builder = WebApplication.CreateBuilder(args);
        // WebApplicationBuilder runs this callback at once rather than at Build, so the extra JSON
        // file is already in builder.Configuration when BaseDatos:Proveedor and the connection
        // string are read further down.
        builder.Host.ConfigureServices((hostBuilderContext, services) => {
            var enviroment = hostBuilderContext.HostingEnvironment;
            // The Conf folder is a sibling of the content root. With a content root of
            // /opt/api/src this yields /opt/api/src/../Conf, which the file system resolves to
            // /opt/api/Conf.
            var folderConf = Path.Combine(enviroment.ContentRootPath, "..", "Conf");
            var folder = Path.Combine(folderConf, $"appsettings.json");
          // optional: false makes startup throw when the file is absent, so every deployment needs
          // ../Conf/appsettings.json. With reloadOnChange left at its default, the file is read
          // once and later edits need a restart.
          builder.Configuration.AddJsonFile(folder, optional: false);
        });

        //DEVS_: inicializando la memoria cache
        builder.Services.AddDistributedMemoryCache();
        // Lets services reach the current HttpContext outside controllers. The accessor keeps the
        // context per async flow, so it only yields a value while a request is being processed.
        builder.Services.AddSingleton<IHttpContextAccessor, HttpContextAccessor>();
        // One MemoryCache lives for the whole process and is shared by every consumer. The
        // container builds it through its IOptions<MemoryCacheOptions> constructor, and its
        // entries, like those of the distributed memory cache above, are lost on restart and not
        // shared between running instances.
        builder.Services.AddSingleton<IMemoryCache, MemoryCache>();
        //DEVS_: inicializando logeo en archivo
        ILoggerFactory loggerFactory = new LoggerFactory();
        // The {Date} token rolls logging to a new file each day. The template writes a round-trip
        // ISO 8601 timestamp, the request id padded to 13 characters, a three-letter upper-case
        // level and the event id as eight hex digits, e.g. event 26 prints as 0000001a.
        loggerFactory.AddFile("Logs/web-{Date}.txt", outputTemplate: "{Timestamp:o} {RequestId,13} [{Level:u3}] {Message} ({EventId:x8}){NewLine}{Exception}");
        // Resolving a single ILoggerFactory returns the last registration, so this instance, which
        // carries the file provider, is the factory that every injected ILogger<T> is created
        // from.
        builder.Services.AddSingleton<ILoggerFactory>(loggerFactory);
        // AddLogging only adds services that are still missing, so it keeps the factory registered
        // above instead of replacing it.
        builder.Services.AddLogging();

        //DEVS: Ruteo de BD
        // BaseDatos:Proveedor "PostgreSQL" picks the PostgreSQL stand-in; SQL Server is the default.
        if (builder.Configuration["BaseDatos:Proveedor"] == "PostgreSQL")
            builder.Services.AddDbContext<GenericoDbContext>(options => options.UseNpgsql(builder.Configuration.GetConnectionString("dbSpringNetRrhh")), ServiceLifetime.Scoped, ServiceLifetime.Scoped);
        else
        builder.Services.AddDbContext<GenericoDbContext>(options => options.UseSqlServer(builder.Configuration.GetConnectionString("dbSpringNetRrhh"), sqlServerOptionsAction: null), ServiceLifetime.Scoped, ServiceLifetime.Scoped);
        
        //PLANILLA: modulo en donde se ejecutan los procesos de planilla
        builder.Services.AddTransient< net.ralbezo.spring.planilla.dao.impl.PrSolicitudvacacionDaoImpl, net.ralbezo.spring.planilla.dao.impl.PrSolicitudvacacionDaoImpl>();

        // Every DAO, service and validator below is registered under its own concrete class, so a
        // constructor must ask for that class, not an interface, to receive it. Transient means a
        // new object per injection, while a scoped dependency such as GenericoDbContext is still
        // one instance per request scope.
        builder.Services.AddTransient<net.ralbezo.spring.planilla.dao.impl.PrVacacionpagoDaoImpl, net.ralbezo.spring.planilla.dao.impl.PrVacacionpagoDaoImpl>();

        builder.Services.AddTransient<net.ralbezo.spring.planilla.dao.impl.PrVacacionperiodoDaoImpl, net.ralbezo.spring.planilla.dao.impl.PrVacacionperiodoDaoImpl>();

        builder.Services.AddTransient<net.ralbezo.spring.planilla.dao.impl.PrVacacionutilizacionDaoImpl, net.ralbezo.spring.planilla.dao.impl.PrVacacionutilizacionDaoImpl>();
        // Adding the same type again appends another descriptor. A single resolution uses the last
        // one, so the result is unchanged, but requesting an IEnumerable of the type returns one
        // object per registration, here three.
        builder.Services.AddTransient<net.ralbezo.spring.planilla.dao.impl.PrVacacionutilizacionDaoImpl, net.ralbezo.spring.planilla.dao.impl.PrVacacionutilizacionDaoImpl>();
        builder.Services.AddTransient<net.ralbezo.spring.planilla.dao.impl.PrVacacionperiodoDaoImpl, net.ralbezo.spring.planilla.dao.impl.PrVacacionperiodoDaoImpl>();

        builder.Services.AddTransient<net.ralbezo.spring.planilla.dao.impl.PrVacacionutilizacionDaoImpl, net.ralbezo.spring.planilla.dao.impl.PrVacacionutilizacionDaoImpl>();
         builder.Services.AddTransient<net.ralbezo.spring.proceso.dao.impl.BpAuditoriaDaoImpl, net.ralbezo.spring.proceso.dao.impl.BpAuditoriaDaoImpl>();

     builder.Services.AddTransient< net.ralbezo.spring.rrhh.dao.impl.EmpleadomastDaoImpl,  net.ralbezo.spring.rrhh.dao.impl.EmpleadomastDaoImpl>();    
		builder.Services.AddTransient<net.ralbezo.spring.planilla.dao.impl.PrCtsDaoImpl, net.ralbezo.spring.planilla.dao.impl.PrCtsDaoImpl>();

		builder.Services.AddTransient<net.ralbezo.spring.planilla.dao.impl.PrCuentacorrienteDaoImpl, net.ralbezo.spring.planilla.dao.impl.PrCuentacorrienteDaoImpl>();

		builder.Services.AddTransient<net.ralbezo.spring.planilla.dao.impl.PrImpuestorentaDaoImpl, net.ralbezo.spring.planilla.dao.impl.PrImpuestorentaDaoImpl>();

		builder.Services.AddTransient<net.ralbezo.spring.planilla.dao.impl.PrLiquidacionempleadoDaoImpl, net.ralbezo.spring.planilla.dao.impl.PrLiquidacionempleadoDaoImpl>();

		builder.Services.AddTransient<net.ralbezo.spring.planilla.dao.impl.PrPlanillaempleadoDaoImpl, net.ralbezo.spring.planilla.dao.impl.PrPlanillaempleadoDaoImpl>();

		builder.Services.AddTransient<net.ralbezo.spring.planilla.dao.impl.PrPlanillaempleadoconceptoDaoImpl, net.ralbezo.spring.planilla.dao.impl.PrPlanillaempleadoconceptoDaoImpl>();

		builder.Services.AddTransient<net.ralbezo.spring.planilla.dao.impl.PrProcesoperiodoDaoImpl, net.ralbezo.spring.planilla.dao.impl.PrProcesoperiodoDaoImpl>();

		builder.Services.AddTransient<net.ralbezo.spring.sistema.dao.impl.SyReportearchivoDaoImpl, net.ralbezo.spring.sistema.dao.impl.SyReportearchivoDaoImpl>();

		builder.Services.AddTransient<net.ralbezo.spring.sistema.dao.impl.SyReporteDaoImpl, net.ralbezo.spring.sistema.dao.impl.SyReporteDaoImpl>();

        builder.Services.AddTransient<net.ralbezo.spring.core.dao.impl.CompanyownerrecursoDaoImpl, net.ralbezo.spring.core.dao.impl.CompanyownerrecursoDaoImpl>();
        // The asistencia namespace has no using directive above, so this entry relies on the fully
        // qualified name, as does the contabilidad entry further down.
        builder.Services.AddTransient<net.ralbezo.spring.asistencia.dao.impl.AsAccesosdiariosDaoImpl, net.ralbezo.spring.asistencia.dao.impl.AsAccesosdiariosDaoImpl>();
        
        // Services follow their DAOs here, but registration order does not affect resolution. The
        // container only needs each constructor dependency present when an object is first
        // requested after Build.
        builder.Services.AddTransient<net.ralbezo.spring.proceso.servicio.impl.BpAuditoriaServicioImpl, net.ralbezo.spring.proceso.servicio.impl.BpAuditoriaServicioImpl>();

        builder.Services.AddTransient<net.ralbezo.spring.planilla.servicio.impl.PrCtsServicioImpl, net.ralbezo.spring.planilla.servicio.impl.PrCtsServicioImpl>();

        builder.Services.AddTransient<net.ralbezo.spring.planilla.servicio.impl.PrCuentacorrienteServicioImpl, net.ralbezo.spring.planilla.servicio.impl.PrCuentacorrienteServicioImpl>();

        builder.Services.AddTransient<net.ralbezo.spring.planilla.servicio.impl.PrImpuestorentaServicioImpl, net.ralbezo.spring.planilla.servicio.impl.PrImpuestorentaServicioImpl>();

        builder.Services.AddTransient<net.ralbezo.spring.planilla.servicio.impl.PrLiquidacionempleadoServicioImpl, net.ralbezo.spring.planilla.servicio.impl.PrLiquidacionempleadoServicioImpl>();

        builder.Services.AddTransient<net.ralbezo.spring.planilla.servicio.impl.PrPlanillaempleadoServicioImpl, net.ralbezo.spring.planilla.servicio.impl.PrPlanillaempleadoServicioImpl>();

        builder.Services.AddTransient<net.ralbezo.spring.planilla.servicio.impl.PrSolicitudvacacionServicioImpl, net.ralbezo.spring.planilla.servicio.impl.PrSolicitudvacacionServicioImpl>();

        builder.Services.AddTransient<net.ralbezo.spring.planilla.servicio.impl.PrVacacionpagoServicioImpl, net.ralbezo.spring.planilla.servicio.impl.PrVacacionpagoServicioImpl>();

        builder.Services.AddTransient<net.ralbezo.spring.planilla.servicio.impl.PrVacacionperiodoServicioImpl, net.ralbezo.spring.planilla.servicio.impl.PrVacacionperiodoServicioImpl>();

        builder.Services.AddTransient<net.ralbezo.spring.planilla.servicio.impl.PrVacacionutilizacionServicioImpl, net.ralbezo.spring.planilla.servicio.impl.PrVacacionutilizacionServicioImpl>();
        //VACACIONES
        builder.Services.AddTransient<net.ralbezo.spring.planilla.servicio.impl.PrVacacionutilizacionServicioImpl, net.ralbezo.spring.planilla.servicio.impl.PrVacacionutilizacionServicioImpl>();
        builder.Services.AddTransient<net.ralbezo.spring.planilla.servicio.impl.PrVacacionperiodoServicioImpl, net.ralbezo.spring.planilla.servicio.impl.PrVacacionperiodoServicioImpl>();

        builder.Services.AddTransient<net.ralbezo.spring.planilla.servicio.impl.PrVacacionutilizacionServicioImpl, net.ralbezo.spring.planilla.servicio.impl.PrVacacionutilizacionServicioImpl>();

        // Validators are transient too, so any state a validator holds lives only as long as the
        // object that received it.
        builder.Services.AddTransient<net.ralbezo.spring.planilla.servicio.validar.PrSolicitudvacacionServicioValidar, net.ralbezo.spring.planilla.servicio.validar.PrSolicitudvacacionServicioValidar>();

        builder.Services.AddTransient<net.ralbezo.spring.planilla.servicio.validar.PrVacacionpagoServicioValidar, net.ralbezo.spring.planilla.servicio.validar.PrVacacionpagoServicioValidar>();

        builder.Services.AddTransient<net.ralbezo.spring.planilla.servicio.validar.PrVacacionperiodoServicioValidar, net.ralbezo.spring.planilla.servicio.validar.PrVacacionperiodoServicioValidar>();

        builder.Services.AddTransient<net.ralbezo.spring.planilla.servicio.validar.PrVacacionutilizacionServicioValidar, net.ralbezo.spring.planilla.servicio.validar.PrVacacionutilizacionServicioValidar>();
               //VACACIONES
        builder.Services.AddTransient<net.ralbezo.spring.planilla.servicio.validar.PrVacacionutilizacionServicioValidar, net.ralbezo.spring.planilla.servicio.validar.PrVacacionutilizacionServicioValidar>();
        builder.Services.AddTransient<net.ralbezo.spring.planilla.servicio.validar.PrVacacionperiodoServicioValidar, net.ralbezo.spring.planilla.servicio.validar.PrVacacionperiodoServicioValidar>();

        builder.Services.AddTransient<net.ralbezo.spring.planilla.servicio.validar.PrVacacionutilizacionServicioValidar, net.ralbezo.spring.planilla.servicio.validar.PrVacacionutilizacionServicioValidar>();

        builder.Services.AddTransient<net.ralbezo.spring.planilla.servicio.validar.PrVacacionReglasServicioValidar, net.ralbezo.spring.planilla.servicio.validar.PrVacacionReglasServicioValidar>();


        //SISTEMA
        builder.Services.AddTransient<net.ralbezo.spring.sistema.servicio.impl.SyReporteServicioImpl, net.ralbezo.spring.sistema.servicio.impl.SyReporteServicioImpl>();
        builder.Services.AddTransient<net.ralbezo.spring.contabilidad.servicio.impl.JasperServicioImpl, net.ralbezo.spring.contabilidad.servicio.impl.JasperServicioImpl>();

        //RRHH
        builder.Services.AddTransient< net.ralbezo.spring.rrhh.servicio.impl.HrEmpleadoObjetivosServicioImpl,  net.ralbezo.spring.rrhh.servicio.impl.HrEmpleadoObjetivosServicioImpl >();
        // In this block the service is registered before its DAO, which works for the same reason
        // as above: dependencies are looked up at resolution time, not at registration time.
        builder.Services.AddTransient< net.ralbezo.spring.rrhh.dao.impl.HrEmpleadoObjetivosDaoImpl,  net.ralbezo.spring.rrhh.dao.impl.HrEmpleadoObjetivosDaoImpl>();

        builder.Services.AddTransient< net.ralbezo.spring.rrhh.servicio.impl.HrEvaluacionperiodoServicioImpl,  net.ralbezo.spring.rrhh.servicio.impl.HrEvaluacionperiodoServicioImpl>();
        builder.Services.AddTransient< net.ralbezo.spring.rrhh.dao.impl.HrEvaluacionperiodoDaoImpl, net.ralbezo.spring.rrhh.dao.impl.HrEvaluacionperiodoDaoImpl >();
        builder.Services.AddTransient< net.ralbezo.spring.planilla.dao.impl.PrCalendarioferiadosDaoImpl,  net.ralbezo.spring.planilla.dao.impl.PrCalendarioferiadosDaoImpl>();

        builder.Services.AddTransient< net.ralbezo.spring.rrhh.dao.impl.HrEvaluacionempleadoDaoImpl, net.ralbezo.spring.rrhh.dao.impl.HrEvaluacionempleadoDaoImpl >();
        builder.Services.AddTransient<net.ralbezo.spring.rrhh.servicio.impl.HrEvaluacionempleadoServicioImpl, net.ralbezo.spring.rrhh.servicio.impl.HrEvaluacionempleadoServicioImpl>();    
        builder.Services.AddTransient< net.ralbezo.spring.rrhh.servicio.impl.HrEvaluacionDesempenoServicioImpl,  net.ralbezo.spring.rrhh.servicio.impl.HrEvaluacionDesempenoServicioImpl >();

      

        builder.Services.AddTransient< net.ralbezo.spring.rrhh.servicio.impl.HrDetalleEvaluacionConducServicioImpl,  net.ralbezo.spring.rrhh.servicio.impl.HrDetalleEvaluacionConducServicioImpl>();
        builder.Services.AddTransient< net.ralbezo.spring.rrhh.dao.impl.HrDetalleEvaluacionConducDaoImpl,  net.ralbezo.spring.rrhh.dao.impl.HrDetalleEvaluacionConducDaoImpl>();
        builder.Services.AddTransient< net.ralbezo.spring.rrhh.dao.impl.HrEmpleadonecesidadcapacitaDaoImpl,  net.ralbezo.spring.rrhh.dao.impl.HrEmpleadonecesidadcapacitaDaoImpl>();

        builder.Services.AddTransient<net.ralbezo.spring.rrhh.dao.impl.HrTipoevaluadorDaoImpl, net.ralbezo.spring.rrhh.dao.impl.HrTipoevaluadorDaoImpl>();

         builder.Services.AddTransient<net.ralbezo.spring.rrhh.dao.impl.HrFactoresevaluacionDaoImpl, net.ralbezo.spring.rrhh.dao.impl.HrFactoresevaluacionDaoImpl>();

         builder.Services.AddTransient< net.ralbezo.spring.rrhh.dao.impl.HrEmpleadofuncionDaoImpl,  net.ralbezo.spring.rrhh.dao.impl.HrEmpleadofuncionDaoImpl>();
        builder.Services.AddTransient< net.ralbezo.spring.rrhh.dao.impl.HrEmpleadometasDaoImpl,  net.ralbezo.spring.rrhh.dao.impl.HrEmpleadometasDaoImpl>();


        builder.Services.AddTransient<net.ralbezo.spring.rrhh.dao.impl.HrFactoresevaluacionDaoImpl, net.ralbezo.spring.rrhh.dao.impl.HrFactoresevaluacionDaoImpl>();
		builder.Services.AddTransient<net.ralbezo.spring.rrhh.dao.impl.HrEvalEmpleadoObjetivosDaoImpl, net.ralbezo.spring.rrhh.dao.impl.HrEvalEmpleadoObjetivosDaoImpl>();

        builder.Services.AddTransient< net.ralbezo.spring.rrhh.dao.impl.HrEmpleadodesempenoDaoImpl,  net.ralbezo.spring.rrhh.dao.impl.HrEmpleadodesempenoDaoImpl>();
        builder.Services.AddTransient< net.ralbezo.spring.rrhh.dao.impl.HrEmpleadoaccionesDaoImpl,  net.ralbezo.spring.rrhh.dao.impl.HrEmpleadoaccionesDaoImpl>();
        builder.Services.AddTransient< net.ralbezo.spring.rrhh.dao.impl.HrEmpleadorevisionDaoImpl,  net.ralbezo.spring.rrhh.dao.impl.HrEmpleadorevisionDaoImpl>();
        builder.Services.AddTransient< net.ralbezo.spring.rrhh.dao.impl.HrPuestoempresaDaoImpl,  net.ralbezo.spring.rrhh.dao.impl.HrPuestoempresaDaoImpl>();
        builder.Services.AddTransient< net.ralbezo.spring.rrhh.dao.impl.HrOrganigramaHistCabDaoImpl,  net.ralbezo.spring.rrhh.dao.impl.HrOrganigramaHistCabDaoImpl>();
        builder.Services.AddTransient< net.ralbezo.spring.rrhh.dao.impl.HrPuestofuncionesDaoImpl,  net.ralbezo.spring.rrhh.dao.impl.HrPuestofuncionesDaoImpl>();
        builder.Services.AddTransient< net.ralbezo.spring.rrhh.dao.impl.HrDetalleevaluacionDaoImpl, net.ralbezo.spring.rrhh.dao.impl.HrDetalleevaluacionDaoImpl>();

        builder.Services.AddTransient< net.ralbezo.spring.rrhh.servicio.impl.HrDetalleevaluacionServicioImpl, net.ralbezo.spring.rrhh.servicio.impl.HrDetalleevaluacionServicioImpl>();

        builder.Services.AddTransient< net.ralbezo.spring.rrhh.dao.impl.HrCapacitacionDaoImpl, net.ralbezo.spring.rrhh.dao.impl.HrCapacitacionDaoImpl>();

        builder.Services.AddTransient< net.ralbezo.spring.rrhh.dao.impl.HrEmpleadocapacitacionDaoImpl, net.ralbezo.spring.rrhh.dao.impl.HrEmpleadocapacitacionDaoImpl>();
		
		//RRHH
        //CORS
        builder.Services.AddCors(options =>
        {
            // UseCors below must pass this same "AllowAll" name for the policy to be applied.
            options.AddPolicy("AllowAll", policy =>
            {
                // Any origin, method and header is accepted, and Location is exposed so browser
                // scripts can read it from responses. Because AllowAnyOrigin is set, adding
                // AllowCredentials to this policy would make the library throw when the policy is
                // built.
                policy.AllowAnyHeader().AllowAnyMethod().AllowAnyOrigin().WithExposedHeaders("Location");
            });
            
        });
        //CORS
        builder.Services.AddControllers();
        // AddEndpointsApiExplorer and AddSwaggerGen let Swashbuckle build the OpenAPI document
        // from the controllers added above.
        builder.Services.AddEndpointsApiExplorer();
        builder.Services.AddSwaggerGen();
        // Build creates the service provider from the collection, so any registration after this
        // line has no effect.
        var app = builder.Build();
        // CORS runs first so preflight OPTIONS requests are answered, and CORS headers added,
        // before authorization and the controllers see the request.
        app.UseCors("AllowAll");

        // IsDevelopment compares the environment name, usually taken from ASPNETCORE_ENVIRONMENT.
        // In any other environment no Swagger JSON or UI routes are mapped.
        if (app.Environment.IsDevelopment())
        {
            // UseSwagger serves the generated JSON document, and the UI page added next reads that
            // document, so the two go together.
            app.UseSwagger();
            app.UseSwaggerUI();
        }
        // Checks authorization metadata on the matched endpoint. It has to stay after UseCors and
        // before the controllers run.
        app.UseAuthorization();
        // Adds routes for the attribute-routed controllers discovered by AddControllers.
        app.MapControllers();

        // Starts the server and blocks until the host shuts down.
        app.Run();
    }
}
