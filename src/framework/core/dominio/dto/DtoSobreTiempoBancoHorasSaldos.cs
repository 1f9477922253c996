/*
 * Flat container with no logic for one row of data: identifiers, dates, descriptive strings and
 * numeric amounts, all as nullable auto-properties. Nothing is computed or checked here, so the
 * code that fills an instance decides which properties are set. The property names and types match
 * DtoSobreTiempoCompensar one for one, so a mapper that matches by name can move every value
 * between the two.
 */
using System;

namespace net.ralbezo.spring.framework.core.dominio.dto
{
    public class DtoSobreTiempoBancoHorasSaldos
    {
        /// <summary>
        /// Nullable like every property here, so absent values stay null instead of becoming 0 or
        /// DateTime.MinValue.
        /// </summary>
        public int? Fila { get; set; }
        public int? Empleado { get; set; }
        /// <summary>
        /// The ? on string only marks intent under nullable reference annotations; it adds no check
        /// at run time.
        /// </summary>
        public string? NombreCompleto { get; set; }
        public DateTime? Fecha { get; set; }
        public DateTime? Fechadesde { get; set; }
        public DateTime? Fechahasta { get; set; }
        public string? Conceptoacceso { get; set; }
        public string? ConceptoDescripcion { get; set; }
        /// <summary>
        /// Amounts are double?, stored in binary floating point, so fractional quantities may not
        /// add up exactly; compare them with a tolerance rather than with ==.
        /// </summary>
        public double? CantidadReal { get; set; }
        public double? SaldoInicial { get; set; }
        public string? FlagCompensacion { get; set; }
        public string? LocalName { get; set; }
        public string? CompaniaSocio { get; set; }
        public string? Estadoempleado { get; set; }
        public string? Estado { get; set; }

        public string? Area_des { get; set; }
        public int? Area { get; set; }
        public string? CentroCostos { get; set; }
        public string? NoGeneraAsistencia { get; set; }
        public int? Orden { get; set; }
        public string? PorRecuPA { get; set; }
        public string? RecuperaPA { get; set; }
        public string? PorRecuSaldoPA { get; set; }
        public string? RecuperaSaldoPA { get; set; }
        public string? ResumenRecuPA { get; set; }
        public string? ResumenRecuperaPA { get; set; }
        public string? BalancePersonal { get; set; }
        public string? ResumenBalancePersonalTotal { get; set; }
        public string? BalancePersonalTotal { get; set; }
        public int? Jefe { get; set; }
        public int? Visador { get; set; }
        public int? Gerente { get; set; }
        public DateTime? FechadesdeExt { get; set; }
        public DateTime? FechahastaExt { get; set; }

        public double? Horas { get; set; }
        public double? HorasExt { get; set; }
        public double? HorasComp { get; set; }
        public double? HorasExceso { get; set; }
        public double? Saldo { get; set; }
        public double? SaldoAcumulado { get; set; }
        public double? c_saldoant { get; set; }
        public double? Compensar { get; set; }
        public double? Compensar_1 { get; set; }
    }

}
