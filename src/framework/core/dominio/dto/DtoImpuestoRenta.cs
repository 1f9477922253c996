/*
 * Flat data for an income-tax certificate: employer and worker identity, accumulated salary and
 * withholding with their external counterparts, deductions, tax credit and estimates. All amounts
 * are nullable and none is derived here.
 */
using System;

namespace net.ralbezo.spring.framework.core.dominio.dto
{
    /// <summary>
    /// Income-tax (quinta categoria) certificate data.
    /// </summary>
    public class DtoImpuestoRenta
    {
        /// <summary>
        /// Each accumulated figure has an Externo twin, kept apart and never summed by this class.
        /// </summary>
        public decimal? acumuladoRetencion { get; set; }
        public decimal? acumuladoRetencionExterno { get; set; }
        public decimal? acumuladoSueldo { get; set; }
        public decimal? acumuladoSueldoExterno { get; set; }
        public string cargo { get; set; }
        public string centroCosto { get; set; }
        public decimal? creditoFiscal { get; set; }
        public decimal? deducciones { get; set; }
        public decimal? devolucion { get; set; }
        public string direccion { get; set; }
        public string direccionTrabajador { get; set; }
        public string documento { get; set; }
        public string documentoIdentidad { get; set; }
        public string ejercicioFiscal { get; set; }
        public int? empleado { get; set; }
        public string empleador { get; set; }
        public string estadoEmpleado { get; set; }
        public decimal? estimadoImpuestoAnual { get; set; }
        public decimal? estimadoImpuestoMensual { get; set; }
        public decimal? estimadoRentaTrabajo { get; set; }
        /// <summary>
        /// Not nullable: when never set it holds DateTime.MinValue, which convertirFechaCadena with
        /// "dd/MM/yyyy" prints as "01/01/0001" rather than null.
        /// </summary>
        public DateTime fechaCese { get; set; }
        public DateTime fechaIngreso { get; set; }
        /// <summary>
        /// The flag and its readable text are separate fields, set independently.
        /// </summary>
        public string flagDomicilio { get; set; }
        public string flagDomicilioDesc { get; set; }
        public decimal? impuesto { get; set; }
        public string localidadTrabajor { get; set; }
        public decimal? montoTope { get; set; }
        public string nacionalidad { get; set; }
        public string nombreCompleto { get; set; }
        public string puesto { get; set; }
        public string responsable { get; set; }
        public string ruc { get; set; }
        public decimal? sueldoActual { get; set; }
    }
}
