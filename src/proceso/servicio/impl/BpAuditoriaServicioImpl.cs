/*
 * Sits between callers and BpAuditoriaDaoImpl for audit data. The listing methods pass straight
 * through to the DAO. registrar builds and stores one audit row for the current user. The two
 * export methods turn a DAO result page into a seven-column EPPlus worksheet with a styled header.
 * ExportarAuditoria returns the workbook as bytes, while ExportarVacaciones saves it under a
 * configured folder and returns a path string.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.IO;

using net.ralbezo.spring.core.dominio.dto;
using net.ralbezo.spring.framework.core;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.core.dominio.dto;
using net.ralbezo.spring.framework.web.servicio.impl;
using net.ralbezo.spring.proceso.dao.impl;
using net.ralbezo.spring.proceso.dominio;
using net.ralbezo.spring.proceso.dominio.filtro;



namespace net.ralbezo.spring.proceso.servicio.impl
{
    public class BpAuditoriaServicioImpl : GenericoServicioImpl
    {

        /// <summary>
        /// Used only in the constructor to resolve the DAO; the base class receives the same
        /// provider.
        /// </summary>
        System.IServiceProvider servicioProveedor;

        private BpAuditoriaDaoImpl bpAuditoriaDao;
        IHostingEnvironment _hostingEnvironment;
        IConfiguration configuration;
        public BpAuditoriaServicioImpl(System.IServiceProvider _servicioProveedor, IHostingEnvironment hostingEnvironment,
            Microsoft.AspNetCore.Http.IHttpContextAccessor _httpContextAccessor, IConfiguration configuration) : base(_servicioProveedor, _httpContextAccessor)
        {

            servicioProveedor = _servicioProveedor;

            // The DAO is resolved once and shared by every call. GetService<T> yields null when
            // the type is not registered, and then every DAO-backed method fails.
            bpAuditoriaDao = servicioProveedor.GetService<BpAuditoriaDaoImpl>();
            _hostingEnvironment = hostingEnvironment;
            this.configuration = configuration;
      

        }



        /// <summary>
        /// Passes paging and filter through unchanged. ExportarAuditoria calls this too, so an
        /// export holds only the requested page.
        /// </summary>
        public ParametroPaginacionGenerico listar(ParametroPaginacionGenerico paginacion, FiltroPaginacionAuditoria filtro)
        {
            return bpAuditoriaDao.listar(paginacion, filtro);
        }

        /// <summary>
        /// Vacation counterpart of listar, reused by ExportarVacaciones.
        /// </summary>
        public ParametroPaginacionGenerico listarVacaciones(ParametroPaginacionGenerico paginacion, FiltroPaginacionAuditoria filtro)
        {
            return bpAuditoriaDao.listarVacaciones(paginacion, filtro);
        }

        public List<DtoTabla> listarPeriodoBoleta()
        {
            return bpAuditoriaDao.listarPeriodoBoleta();
        }

        /// <summary>
        /// Builds a full audit row, has the DAO assign its sequence, stores it and returns the same
        /// instance to the caller.
        /// </summary>
        public BpAuditoria registrar(UsuarioActual usuarioActual, string idProceso, string idFuncionalidad, string idPeriodo, int? idEmpleado)
        {
            BpAuditoria auditoria = new BpAuditoria();

            // Branch, cost centre and payroll type come from the logged-in user's employee record,
            // even when idEmpleado names someone else. PersonaCodigo must parse as an int, or
            // int.Parse throws FormatException before anything is stored.
            DtoEmpleadoBasico datosBasicosPersona = bpAuditoriaDao.obtenerDatosBasicosDelEmpleado(int.Parse(usuarioActual.PersonaCodigo), usuarioActual.CompaniaCodigo);
            auditoria.IdProceso = idProceso;
            auditoria.IdFuncionalidad = idFuncionalidad;
            auditoria.IdPersona = idEmpleado;

            // When UInteger.esCeroOrNulo flags the given employee id, the row is attributed to the
            // current user's own person id.
            if (UInteger.esCeroOrNulo(auditoria.IdPersona))
            {
                auditoria.IdPersona = int.Parse(usuarioActual.PersonaCodigo);
            }


            // The sequence is requested only after IdPersona is settled, because it is generated
            // for the process, functionality and person triple. Together they form the
            // BpAuditoriaPk key.
            auditoria.IdSecuencia = bpAuditoriaDao.generarIdSecuencia(idProceso, idFuncionalidad, auditoria.IdPersona);
            auditoria.IdPeriodo = idPeriodo;
            // Creation and modification stamps come from two separate DateTime.Now reads, so they
            // can differ slightly.
            auditoria.CreacionFecha = DateTime.Now;
            auditoria.CreacionTerminal = usuarioActual.UsuarioIpAddress;
            auditoria.CreacionUsuario = usuarioActual.UsuarioLogin;
            auditoria.ModificacionFecha = DateTime.Now;
            auditoria.IdTipoPlanilla = datosBasicosPersona.TipoPlanillaId;
            auditoria.IdSucursal = datosBasicosPersona.SucursalId;
            auditoria.IdCentrocosto = datosBasicosPersona.CentroCostosId;
            auditoria.IdCompaniasocio = usuarioActual.CompaniaCodigo;

            bpAuditoriaDao.registrar(auditoria);
            return auditoria;
        }


        /// <summary>
        /// Builds the audit report in memory and returns the workbook bytes, or null when none were
        /// produced.
        /// </summary>
        public byte[] ExportarAuditoria(FiltroPaginacionAuditoria filtro)
        {

            var resultadoPaginado = listar(filtro.paginacion, filtro);
            // The cast assumes the DAO stored a List<DtoAuditoria> in ListaResultado; any other
            // type throws InvalidCastException.
            List<DtoAuditoria> lstResultado = (List<DtoAuditoria>)resultadoPaginado.ListaResultado;

            byte[] datos;
            var nombreArchivo = "Reporte de Auditoria" + UFechaHora.obtenerNombreScat() + ".xlsx";
            var direccionArchivo = @"Archivos/Excel/" + nombreArchivo;
            // The FileInfo only names the package. This method never saves it, and the content
            // leaves memory through GetAsByteArray.
            FileInfo fileInfo = new FileInfo(Path.Combine("Archivos/Excel/" + nombreArchivo));

            using (ExcelPackage package = new ExcelPackage(fileInfo))
            {
                ExcelWorksheet worksheet = package.Workbook.Worksheets.Add("Hoja 1");


                // Header labels sit in row 1 and data rows start at row 2. The seven header
                // columns must stay in the same order as the cell writes in the loop.
                worksheet.Cells[1, 1].Value = "Compañia";
                worksheet.Cells[1, 2].Value = "Proceso";
                worksheet.Cells[1, 3].Value = "Funcionalidad";
                worksheet.Cells[1, 4].Value = "Periodo";
                worksheet.Cells[1, 5].Value = "Planilla";
                worksheet.Cells[1, 6].Value = "Empleado";
                worksheet.Cells[1, 7].Value = "Fecha";
                int rowStart = 2;
                // With an empty page only the header row is written, and the workbook is still
                // returned.
                if (lstResultado.Count > 0)
                {
                    foreach (DtoAuditoria item in lstResultado)
                    {
                        worksheet.Cells[rowStart, 1].Value = item.CompaniaSocioNombre;
                        worksheet.Cells[rowStart, 2].Value = item.ProcesoNombre;
                        worksheet.Cells[rowStart, 3].Value = item.FuncionalidadNombre;
                        worksheet.Cells[rowStart, 4].Value = item.Periodo;
                        worksheet.Cells[rowStart, 5].Value = item.planillaNombre;
                        worksheet.Cells[rowStart, 6].Value = item.EmpleadoNombre;                        
                        worksheet.Cells[rowStart, 7].Value = item.fecha;

                        rowStart++;

                    }

                }
                // AutoFitColumns runs after the data is written, so widths reflect the values. The
                // fixed range A1:L10000 sizes columns A to L over the first 10000 rows only.
                worksheet.Cells["A1:L10000"].AutoFitColumns();

                // Bold text and a light-gray fill cover exactly the seven header cells, A1 through
                // G1.
                using (var range = worksheet.Cells[1, 1, 1, 7])
                {
                    range.Style.Font.Bold = true;
                    range.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    range.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.LightGray);
                }

                datos = package.GetAsByteArray();
                // Callers must handle a null return, which stands for an empty byte result.
                if (datos == null || datos.Length == 0)
                    return null;
                return datos;

            }

        }


        /// <summary>
        /// Writes the vacation report to disk instead of returning bytes. The return value is a
        /// relative path string.
        /// </summary>
        public string ExportarVacaciones(FiltroPaginacionAuditoria filtro)
        {

            var resultadoPaginado = listarVacaciones(filtro.paginacion, filtro);
            List<DtoAuditoria> lstResultado = (List<DtoAuditoria>)resultadoPaginado.ListaResultado;


            var nombreArchivo = "Reporte de Vacaciones" + UFechaHora.obtenerNombreScat() + ".xlsx";
            var direccionArchivo = @"Archivos/Excel/" + nombreArchivo;
            // The file goes under the folder set by the configuration key Copia:Ruta, in its Excel
            // subfolder. Directory.Create makes any missing folders and does nothing if they
            // already exist.
            FileInfo fileInfo = new FileInfo(Path.Combine(configuration["Copia:Ruta"], "Excel/" + nombreArchivo));
            fileInfo.Directory.Create();

            using (ExcelPackage package = new ExcelPackage(fileInfo))
            {
                ExcelWorksheet worksheet = package.Workbook.Worksheets.Add("Hoja 1");
                
                
                worksheet.Cells[1, 1].Value = "Compañia";                
                worksheet.Cells[1, 2].Value = "Empleado";
                worksheet.Cells[1, 3].Value = "Planilla";
                worksheet.Cells[1, 4].Value = "Fecha Aprobación";
                worksheet.Cells[1, 5].Value = "Fecha Inicio";
                worksheet.Cells[1, 6].Value = "Fecha Fin";
                worksheet.Cells[1, 7].Value = "¿Adelanto?";
                int rowStart = 2;
                if (lstResultado.Count > 0)
                {
                    foreach (DtoAuditoria item in lstResultado)
                    {
                        worksheet.Cells[rowStart, 1].Value = item.CompaniaSocioNombre;
                        worksheet.Cells[rowStart, 2].Value = item.EmpleadoNombre;
                        worksheet.Cells[rowStart, 3].Value = item.planillaNombre;
                        worksheet.Cells[rowStart, 4].Value = item.fecha;
                        // Both vacation dates are cast to DateTime and written as text: two-digit
                        // day, two-digit month, four-digit year, separated by slashes.
                        worksheet.Cells[rowStart, 5].Value = ((DateTime)item.FechaVacInicio).ToString("dd/MM/yyyy");
                        worksheet.Cells[rowStart, 6].Value = ((DateTime)item.FechaVacFin).ToString("dd/MM/yyyy");
                        worksheet.Cells[rowStart, 7].Value = item.Adelvacaciones;
                        rowStart++;

                    }

                }
                worksheet.Cells["A1:L10000"].AutoFitColumns();

                using (var range = worksheet.Cells[1, 1, 1, 7])
                {
                    range.Style.Font.Bold = true;
                    range.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    range.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.LightGray);
                }
                package.Save();

                // The string returned is the Archivos/Excel/ relative path, not fileInfo.FullName
                // under Copia:Ruta where package.Save wrote the file.
                return direccionArchivo;

            }

            

        }


        /// <summary>
        /// Straight DAO pass-through with no filtering or caching here, like the two lookups that
        /// follow.
        /// </summary>
        public List<DtoTabla> listarCompaniasActivas()
        {
            return bpAuditoriaDao.listarCompaniasActivas();
        }

        public List<DtoPrTipoplanilla> listarPlanillas()
        {
            return bpAuditoriaDao.listarPlanillas();
        }

        public List<DtoAcSucursal> listarSucursales()
        {
            return bpAuditoriaDao.listarSucursales();
        }
    }

}
