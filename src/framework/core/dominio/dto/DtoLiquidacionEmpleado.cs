/*
 * Plain row of an employee settlement listing: partner company, employee id and name, nullable
 * entry, exit and settlement dates, total income, total discounts and amount, plus a text for the
 * report. Nothing here computes montoLiquidacion from the totals.
 */
using System;

namespace net.ralbezo.spring.framework.core.dominio.dto
{
    /// <summary>
    /// Employee settlement (liquidacion) row.
    /// </summary>
    public class DtoLiquidacionEmpleado
    {
        public string companiaSocio { get; set; }
        public DateTime? fechaCese { get; set; }
        public DateTime? fechaIngreso { get; set; }
        public DateTime? fechaLiquidacion { get; set; }
        public int? idEmpleado { get; set; }
        public decimal? montoLiquidacion { get; set; }
        public string nombreEmpleado { get; set; }
        public string textoReporte { get; set; }
        public decimal? totalDescuentos { get; set; }
        public decimal? totalIngresos { get; set; }
    }
}
