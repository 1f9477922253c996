/*
 * A flat payroll row that carries one employee's income, deduction and employer concepts side by
 * side, together with the period, payroll type and process it belongs to. The column suffixes In,
 * De and Pa follow the income, deduction and employer families named in the class summary. Each
 * family repeats the same six fields: id, name, type, quantity, amount and balance. Quantities and
 * totals are decimal, while amounts, balances and the exchange rate are double, so adding amounts
 * into a total needs an explicit conversion. Every numeric field is nullable, so a missing value
 * arrives as null rather than zero.
 */
using System;

namespace net.ralbezo.spring.planilla.dominio.dto
{
    /// <summary>
    /// Payroll row of an employee with income, deduction and employer concept columns.
    /// </summary>
    public class DtoPlanillaEmpleado
    {
        public string companiaSocioId { get; set; }
        public decimal? conceptoCantidadDe { get; set; }
        public decimal? conceptoCantidadIn { get; set; }
        public decimal? conceptoCantidadPa { get; set; }
        public string conceptoIdDe { get; set; }
        public string conceptoIdIn { get; set; }
        public string conceptoIdPa { get; set; }
        /// <summary>
        /// Amounts and balances are double while the quantities above and the totals below are
        /// decimal, so these columns cannot be summed into totalIngresos or the other totals
        /// without a conversion.
        /// </summary>
        public double? conceptoMontoDe { get; set; }
        public double? conceptoMontoIn { get; set; }
        public double? conceptoMontoPa { get; set; }
        public string conceptoNombreDe { get; set; }
        public string conceptoNombreIn { get; set; }
        public string conceptoNombrePa { get; set; }
        public double? conceptoSaldoDe { get; set; }
        public double? conceptoSaldoIn { get; set; }
        public double? conceptoSaldoPa { get; set; }
        public string conceptoTipoDe { get; set; }
        public string conceptoTipoIn { get; set; }
        public string conceptoTipoPa { get; set; }
        public int? empleadoId { get; set; }
        public string periodoId { get; set; }
        public string periodoNombre { get; set; }
        public double? tipoCambio { get; set; }
        public string tipoPlanillaId { get; set; }
        public string tipoPlanillaNombre { get; set; }
        public string tipoProcesoId { get; set; }
        public string tipoProcesoNombre { get; set; }
        /// <summary>
        /// The four totals are carried exactly as filled in and are not derived from the concept
        /// columns of this class.
        /// </summary>
        public decimal? totalEgresos { get; set; }
        public decimal? totalIngresos { get; set; }
        public decimal? totalNeto { get; set; }
        public decimal? totalPatronales { get; set; }
    }
}
