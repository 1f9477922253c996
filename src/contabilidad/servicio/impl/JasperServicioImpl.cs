/*
 * Produces PDF reports by running an external Java program, report/SpringReporter.jar, as a child
 * process. Each print method resolves a .jasper template under report/<folder> and picks where the
 * PDF goes. That is either the caller's destination prefix or a uniquely named file in
 * wwwroot/Archivos/Temporales. It reads a connection value through the daily-access DAO and
 * appends the output path, template path and connection (plus a logo path for vacations) to the
 * caller's parameter list. It then passes all parameters as one '&'-joined argument. The
 * two-argument overloads call the three-argument ones with a null destination.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using net.ralbezo.spring.asistencia.dao.impl;
using net.ralbezo.spring.contabilidad.dominio;
using net.ralbezo.spring.framework.core;
using net.ralbezo.spring.framework.web.servicio.impl;

namespace net.ralbezo.spring.contabilidad.servicio.impl
{
    /// <summary>
    /// Three near-identical pipelines that differ only in the report folder they resolve and, for
    /// vacations, the extra logo parameter.
    /// </summary>
    public class JasperServicioImpl : GenericoServicioImpl
    {
        /// <summary>
        /// Kept so the logger and DAO can be resolved from the same container that built the base
        /// service.
        /// </summary>
        private IServiceProvider servicioProveedor;
        /// <summary>
        /// Source of the connection value sent to the Java reporter as P_DB.
        /// </summary>
        private AsAccesosdiariosDaoImpl asAccesosdiariosDao;
        private ILogger _logger;

        /// <summary>
        /// Both ILoggerFactory and AsAccesosdiariosDaoImpl must be registered in the container,
        /// since GetService returns null for unregistered types.
        /// </summary>
        public JasperServicioImpl(IServiceProvider _servicioProveedor, IHttpContextAccessor _httpContextAccessor) : base(_servicioProveedor, _httpContextAccessor)
        {
            this.servicioProveedor = _servicioProveedor;
            // Logger category is the full type name, namespace plus "." plus class name.
            this._logger = ((ILoggerFactory)this.servicioProveedor.GetService(typeof(ILoggerFactory))).CreateLogger(this.GetType().Namespace + "." + this.GetType().Name);
            this.asAccesosdiariosDao = (AsAccesosdiariosDaoImpl)_servicioProveedor.GetService(typeof(AsAccesosdiariosDaoImpl));
            // CreateDirectory builds every missing level and does nothing if the folder exists, so
            // the default output folder is present before any report is written there.
            Directory.CreateDirectory(Path.Combine(Directory.GetCurrentDirectory(), "wwwroot", "Archivos", "Temporales"));
        }

        public String imprimir(String rutaJasper, List<Parametro> parameters)
        {
            // Null destination selects the temporary web folder branch.
            return this.imprimir(rutaJasper, parameters, null);
        }
        public String imprimirPrestamo(String rutaJasper, List<Parametro> parameters)
        {
            // Null destination selects the temporary web folder branch.
            return this.imprimirPrestamo(rutaJasper, parameters, null);
        }
        public String imprimirVacaciones(String rutaJasper, List<Parametro> parameters)
        {
            // Null destination selects the temporary web folder branch.
            return this.imprimirVacaciones(rutaJasper, parameters, null);
        }

        /// <summary>
        /// The hour bank report is looked up under report/BancoDeHoras relative to the process
        /// working directory, so the service must start from the folder that holds the report tree.
        /// </summary>
        public String imprimir(String rutaJasper,
                            List<Parametro> parameters,
                            String rutaDestino)
        {
            String directorio = Directory.GetCurrentDirectory();

            // rutaJasper is a file name joined onto report/BancoDeHoras, e.g. "x.jasper" becomes
            // <cwd>/report/BancoDeHoras/x.jasper.
            directorio = Path.Combine(directorio, "report", "BancoDeHoras", rutaJasper);
            // The unique name keeps concurrent requests from writing to the same PDF file.
            String numeroUnico = UFechaHora.obtenerNombreUnico();
            String pathWrite = "";
            String ruta = "";
            if (!UString.estaVacio(rutaDestino))
            {
                // The destination is concatenated directly with the unique name, so it must end in
                // a separator to act as a folder: "/out/" gives "/out/<unique>.pdf", while "/out"
                // gives "/out<unique>.pdf".
                pathWrite = rutaDestino + numeroUnico + ".pdf";
                // With a caller destination the returned value is the same full path the reporter
                // writes to.
                ruta = pathWrite;
            }

            else
            {
                pathWrite = Directory.GetCurrentDirectory() +
                    "/wwwroot/Archivos/Temporales/" + numeroUnico + ".pdf";
                // Returned path is relative to wwwroot, matching the absolute write path above, so
                // it can be served as a web URL.
                ruta = "Archivos/Temporales/" + numeroUnico + ".pdf";
            }
            // A null result is sent as an empty P_DB value.
            String _conect = asAccesosdiariosDao.obtenerValorExplicacion("SERVJASPER", "SY");
            Console.WriteLine(directorio);

            // These entries are added to the caller's list itself, so a list reused for a second
            // call carries them twice.
            parameters.Add(
                new Parametro
                {
                    nombre = "P_RUTAESCRITURA",
                    valor = pathWrite,
                    tipo = Parametro.TIPO.STRING
                }
            );

            parameters.Add(
                new Parametro
                {
                    nombre = "P_REPORTE",
                    valor = directorio,
                    tipo = Parametro.TIPO.STRING
                }
            );
            parameters.Add(
                new Parametro
                {
                    nombre = "P_DB",
                    valor = _conect != null ? _conect : "",
                    tipo = Parametro.TIPO.STRING
                }
            );

            String l_params = "";
            // Every parameter's lineal() text is followed by '&', so parameters a and b give
            // "a&b&", with a trailing '&'.
            parameters.ForEach(x => { l_params = l_params + x.lineal() + "&"; });
            String path = Path.Combine(Directory.GetCurrentDirectory(), "report", "SpringReporter.jar");
            using System.Diagnostics.Process process = new System.Diagnostics.Process();
            String output = string.Empty;
            String strExitCode = string.Empty;

            process.StartInfo.FileName = "java";
            process.StartInfo.ArgumentList.Add("-jar");
            process.StartInfo.ArgumentList.Add(path);
            // ArgumentList passes the joined string as a single argument, so spaces inside paths
            // do not split it.
            process.StartInfo.ArgumentList.Add(l_params);
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardOutput = true;
            process.Start();
            // Standard output is drained before waiting so the child cannot block on a full pipe;
            // ReadToEnd returns only once the child closes its output.
            output = process.StandardOutput.ReadToEnd();
            // Waits at most two seconds; if the process has not exited by then, reading ExitCode
            // throws InvalidOperationException.
            process.WaitForExit(2000);
            int exitCode = process.ExitCode;
            Console.WriteLine(exitCode);
            // The returned path is computed before the process runs and does not depend on
            // exitCode.
            return ruta;
        }

        public String imprimirPrestamo(String rutaJasper,
                           List<Parametro> parameters,
                           String rutaDestino)
        {
            String directorio = Directory.GetCurrentDirectory();
            // Only three template names map to folders; any other name leaves directorio as the
            // working directory itself.
            if (rutaJasper.Equals("reportePrestamos.jasper"))
            {
                directorio = Path.Combine(directorio, "report", "ReportePrestamo", rutaJasper);
            }
            if (rutaJasper.Equals("reportePrestamosContratoCompraVenta.jasper"))
            {
                directorio = Path.Combine(directorio, "report", "ReportePrestamoContratoCompraVenta", rutaJasper);
            }
            if (rutaJasper.Equals("reporteSolicitudPrestamos.jasper"))
            {
                directorio = Path.Combine(directorio, "report", "ReporteSolicitudPrestamo", rutaJasper);
            }
            String numeroUnico = UFechaHora.obtenerNombreUnico();
            String pathWrite = "";
            String ruta = "";
            if (!UString.estaVacio(rutaDestino))
            {
                // Destination must end in a separator, since it is concatenated directly with the
                // unique name.
                pathWrite = rutaDestino + numeroUnico + ".pdf";
                ruta = pathWrite;
            }

            else
            {
                pathWrite = Directory.GetCurrentDirectory() +
                    "/wwwroot/Archivos/Temporales/" + numeroUnico + ".pdf";
                ruta = "Archivos/Temporales/" + numeroUnico + ".pdf";
            }
            // Same connection lookup as the other print methods; null becomes an empty P_DB.
            String _conect = asAccesosdiariosDao.obtenerValorExplicacion("SERVJASPER", "SY");
            Console.WriteLine(directorio);

            // The caller's list is extended in place with the same three parameters as the other
            // print methods.
            parameters.Add(
                new Parametro
                {
                    nombre = "P_RUTAESCRITURA",
                    valor = pathWrite,
                    tipo = Parametro.TIPO.STRING
                }
            );

            parameters.Add(
                new Parametro
                {
                    nombre = "P_REPORTE",
                    valor = directorio,
                    tipo = Parametro.TIPO.STRING
                }
            );
            parameters.Add(
                new Parametro
                {
                    nombre = "P_DB",
                    valor = _conect != null ? _conect : "",
                    tipo = Parametro.TIPO.STRING
                }
            );

            String l_params = "";
            // Joined as lineal()+"&" per parameter, giving one trailing '&'.
            parameters.ForEach(x => { l_params = l_params + x.lineal() + "&"; });
            String path = Path.Combine(Directory.GetCurrentDirectory(), "report", "SpringReporter.jar");
            using System.Diagnostics.Process process = new System.Diagnostics.Process();
            String output = string.Empty;
            String strExitCode = string.Empty;

            process.StartInfo.FileName = "java";
            process.StartInfo.ArgumentList.Add("-jar");
            process.StartInfo.ArgumentList.Add(path);
            process.StartInfo.ArgumentList.Add(l_params);
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardOutput = true;
            process.Start();
            output = process.StandardOutput.ReadToEnd();
            // Two-second wait after draining output; ExitCode throws if the child is still
            // running.
            process.WaitForExit(2000);
            int exitCode = process.ExitCode;
            Console.WriteLine(exitCode);
            return ruta;
        }
        public String imprimirVacaciones(String rutaJasper,
                           List<Parametro> parameters,
                           String rutaDestino)
        {
            String directorio = Directory.GetCurrentDirectory();

            // Vacation templates are resolved under report/ReporteVacaciones.
            directorio = Path.Combine(directorio, "report", "ReporteVacaciones", rutaJasper);
            String numeroUnico = UFechaHora.obtenerNombreUnico();
            String directorioLogo = Directory.GetCurrentDirectory();
            // The logo is read from report/Shared under the working directory and sent to the
            // reporter as P_LOGO.
            String path_logo = Path.Combine(directorioLogo, "report", "Shared", "logo_dorravel.png");
            String pathWrite = "";
            String ruta = "";
            if (!UString.estaVacio(rutaDestino))
            {
                pathWrite = rutaDestino + numeroUnico + ".pdf";
                ruta = pathWrite;
            }

            else
            {
                pathWrite = Directory.GetCurrentDirectory() +
                    "/wwwroot/Archivos/Temporales/" + numeroUnico + ".pdf";
                ruta = "Archivos/Temporales/" + numeroUnico + ".pdf";
            }
            String _conect = asAccesosdiariosDao.obtenerValorExplicacion("SERVJASPER", "SY");
            Console.WriteLine(directorio);

            parameters.Add(
                new Parametro
                {
                    nombre = "P_RUTAESCRITURA",
                    valor = pathWrite,
                    tipo = Parametro.TIPO.STRING
                }
            );

            parameters.Add(
                new Parametro
                {
                    nombre = "P_REPORTE",
                    valor = directorio,
                    tipo = Parametro.TIPO.STRING
                }
            );
            // Null connection value becomes an empty string.
            parameters.Add(
                new Parametro
                {
                    nombre = "P_DB",
                    valor = _conect != null ? _conect : "",
                    tipo = Parametro.TIPO.STRING
                }
            );

            // This is the only print method that sends a fourth parameter, P_LOGO, after the three
            // common ones.
            parameters.Add(
                new Parametro
                {
                    nombre = "P_LOGO",
                    valor = path_logo,
                    tipo = Parametro.TIPO.STRING
                }
            );

            String l_params = "";
            // P_LOGO is appended last, so it ends the joined argument just before the trailing
            // '&'.
            parameters.ForEach(x => { l_params = l_params + x.lineal() + "&"; });
            String path = Path.Combine(Directory.GetCurrentDirectory(), "report", "SpringReporter.jar");
            using System.Diagnostics.Process process = new System.Diagnostics.Process();
            String output = string.Empty;
            String strExitCode = string.Empty;

            process.StartInfo.FileName = "java";
            process.StartInfo.ArgumentList.Add("-jar");
            process.StartInfo.ArgumentList.Add(path);
            process.StartInfo.ArgumentList.Add(l_params);
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardOutput = true;
            process.Start();
            output = process.StandardOutput.ReadToEnd();
            // Two-second wait after draining output; ExitCode throws if the child is still
            // running.
            process.WaitForExit(2000);
            int exitCode = process.ExitCode;
            Console.WriteLine(exitCode);
            return ruta;
        }
    }
}
