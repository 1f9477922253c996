/*
 * Holds the same nullable auto-properties as DtoSobreTiempoBancoHorasSaldos, with matching names
 * and types, and has no behaviour of its own. The two types must stay in step if values are copied
 * between them by name. A property added to or retyped in only one of them has no matching
 * counterpart in the other. Every member is independent, so nothing here keeps the dates, hours
 * and balances consistent with one another.
 */
using System;

namespace net.ralbezo.spring.framework.core.dominio.dto
{
    public class DtoSobreTiempoCompensar
    {
        public int? Fila { get; set; }
        public int? Empleado { get; set; }
        public string? NombreCompleto { get; set; }
        public DateTime? Fecha { get; set; }
        public DateTime? Fechadesde { get; set; }
        public DateTime? Fechahasta { get; set; }
        public string? Conceptoacceso { get; set; }
        public string? ConceptoDescripcion { get; set; }
        /// <summary>
        /// CantidadReal and SaldoInicial are double?, while FlagCompensacion is a string; whatever
        /// values the flag may take are set by the code that reads and writes it, not here.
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

        /// <summary>
        /// Hour figures are double?, so check HasValue before doing arithmetic: lifted operators
        /// such as + return null if either operand is null, and a null silently wipes out a sum.
        /// </summary>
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
