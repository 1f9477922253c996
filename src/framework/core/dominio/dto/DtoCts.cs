/*
 * Flat data for one CTS deposit row and its certificate: employee, employer and account data,
 * amounts in local and dollar form, an interest amount and several payment dates. Nothing is
 * computed; montoLocal, montoDolar and tipoCambio are independent fields.
 */
using System;

namespace net.ralbezo.spring.framework.core.dominio.dto
{
    /// <summary>
    /// CTS deposit row and certificate data.
    /// </summary>
    public class DtoCts
    {
        public string banco { get; set; }
        public string bancoNombre { get; set; }
        public string cargo { get; set; }
        public string centroCostos { get; set; }
        public int? codigoCargo { get; set; }
        public string descripcion { get; set; }
        public int? detalle { get; set; }
        /// <summary>
        /// The only non-nullable amount here, so it reads 0 when never set instead of null.
        /// </summary>
        public decimal detallemontolocal { get; set; }
        public string direccion { get; set; }
        public string documento { get; set; }
        public int? empleado { get; set; }
        public string empleador { get; set; }
        public string estadoCts { get; set; }
        public string estadoEmpleado { get; set; }
        /// <summary>
        /// Every date here is nullable, unlike in DtoImpuestoRenta, where fechaIngreso and
        /// fechaCese are not.
        /// </summary>
        public DateTime? fechaCese { get; set; }
        public DateTime? fechaFin { get; set; }
        public DateTime? fechaIngreso { get; set; }
        public DateTime? fechaInicio { get; set; }
        public DateTime? fechaInicioContrato { get; set; }
        public DateTime? fechaPago { get; set; }
        public decimal? iml { get; set; }
        public decimal? indemnizacionAnual { get; set; }
        /// <summary>
        /// Two more payment dates besides fechaPago, each nullable.
        /// </summary>
        public DateTime? maFechaPago { get; set; }
        /// <summary>
        /// The CTS account's currency comes as a code and a long description, apart from monedaId.
        /// </summary>
        public string monedaCuentaCTS { get; set; }
        public string monedaDescripcionLargaCuentaCTS { get; set; }
        public string monedaId { get; set; }
        public decimal? montoCancelar { get; set; }
        public decimal? montoDepositar { get; set; }
        public decimal? montoDolar { get; set; }
        public decimal? montoInteres { get; set; }
        public decimal? montoLocal { get; set; }
        public string nombreCompleto { get; set; }
        public int? numeroCts { get; set; }
        public string numeroCuentaCts { get; set; }
        public DateTime? prFechaPago { get; set; }
        public string registroPatronalPlanilla { get; set; }
        public decimal? remuneracion { get; set; }
        public decimal? retencionJudicial { get; set; }
        public string ruc { get; set; }
        public int? secuencia { get; set; }
        /// <summary>
        /// The time to pay is text, while tiempoValorizado next to it is a number.
        /// </summary>
        public string tiempoACancelar { get; set; }
        public decimal? tiempoValorizado { get; set; }
        public decimal? tipoCambio { get; set; }
        public string tipoCancelacion { get; set; }
        public string unidadNegocioAsignada { get; set; }
    }
}
