/*
 * Carries the same nullable properties as DtoSobreTiempoCompensar, plus extra strings and
 * accumulated amounts, and contains no logic. Every member is an independent auto-property.
 * Nothing keeps related values such as Saldo, SaldoAcumulado and cf_saldo_acum consistent, so the
 * code that fills an instance must set them together. Copying by name from the smaller type fills
 * only the shared members and leaves the extras null.
 */
using System;

namespace net.ralbezo.spring.framework.core.dominio.dto
{
    public class DtoSobreTiempoCompensarCabecera
    {
        public int? Fila { get; set; }
        public int? Empleado { get; set; }
        public string? NombreCompleto { get; set; }
        public DateTime? Fecha { get; set; }
        public DateTime? Fechadesde { get; set; }
        public DateTime? Fechahasta { get; set; }
        public string? Conceptoacceso { get; set; }
        public string? ConceptoDescripcion { get; set; }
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
        /// <summary>
        /// These three strings are not in DtoSobreTiempoCompensar, so copying from that type by
        /// name leaves them null.
        /// </summary>
        public string? areanombe { get; set; }
        public string? empleadoresponsable { get; set; }
        public string? nombreresponsable { get; set; }

        /// <summary>
        /// The four cf_ amounts are independent double? values, and nothing here enforces any
        /// relation between them.
        /// </summary>
        public double? cf_saldo_acum { get; set; }
        public double? cf_Saldo_25_acum { get; set; }
        public double? cf_Saldo_35_acum { get; set; }
        public double? cf_Saldo_100_acum { get; set; }
        /// <summary>
        /// companiasocio is a separate property from CompaniaSocio, because C# names are
        /// case-sensitive; setting one leaves the other null.
        /// </summary>
        public string? companiasocio { get; set; }
        /// <summary>
        /// cf_checked is a double? rather than a bool, so it can hold any number or null.
        /// </summary>
        public double? cf_checked { get; set; }
        public double? he_dobles { get; set; }
    }
}
