/*
 * Maps one concept line of PR_PLANILLAEMPLEADOCONCEPTO, keyed by PrPlanillaempleadoconceptoPk. It
 * holds amount, quantity and balance in local and foreign form, plus the last user and
 * modification time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.planilla.dominio;

[Table("PR_PLANILLAEMPLEADOCONCEPTO")]
public class PrPlanillaempleadoconcepto : PrPlanillaempleadoconceptoPk
{
    [Display(Name = "Monto")]
    [Column("MONTO")]
    public double? Monto { get; set; }

    [Display(Name = "Cantidad")]
    [Column("CANTIDAD")]
    public double? Cantidad { get; set; }

    /// <summary>
    /// Saldo is decimal, while Saldoextranjera and the other amounts are double. The local and
    /// foreign balance therefore need different numeric handling and conversions.
    /// </summary>
    [Display(Name = "Saldo")]
    [Column("SALDO")]
    public decimal? Saldo { get; set; }

    [Display(Name = "CantidadExtranjera")]
    [Column("CANTIDADEXTRANJERA")]
    public double? Cantidadextranjera { get; set; }

    [Display(Name = "MontoExtranjera")]
    [Column("MONTOEXTRANJERA")]
    public double? Montoextranjera { get; set; }

    [Display(Name = "SaldoExtranjera")]
    [Column("SALDOEXTRANJERA")]
    public double? Saldoextranjera { get; set; }

    /// <summary>
    /// The last-user string is limited to 20 characters. Like the date below, it has no Display
    /// name.
    /// </summary>
    [MaxLength(20)]
    [Column("ULTIMOUSUARIO")]
    public string? Ultimousuario { get; set; }

    [Column("ULTIMAFECHAMODIF")]
    public DateTime? Ultimafechamodif { get; set; }
}
