/*
 * Maps one row of PR_IMPUESTORENTA. The key columns (company, employee, fiscal year) come from
 * PrImpuestorentaPk, which this class extends, and this class adds the accumulated, current and
 * estimated amounts. Every amount is a nullable decimal, so a missing database value reads as null
 * rather than zero. Display gives the readable name for labels and messages, and Column gives the
 * database name.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.planilla.dominio;

[Table("PR_IMPUESTORENTA")]
public class PrImpuestorenta : PrImpuestorentaPk
{
    [Display(Name = "AcumuladoSueldo")]
    [Column("ACUMULADOSUELDO")]
    public decimal? Acumuladosueldo { get; set; }

    [Display(Name = "AcumuladoRetencion")]
    [Column("ACUMULADORETENCION")]
    public decimal? Acumuladoretencion { get; set; }

    [Display(Name = "SueldoActual")]
    [Column("SUELDOACTUAL")]
    public decimal? Sueldoactual { get; set; }

    [Display(Name = "SueldoActualInterno")]
    [Column("SUELDOACTUALINTERNO")]
    public decimal? Sueldoactualinterno { get; set; }

    [Display(Name = "EstimadoImpuestoMensual")]
    [Column("ESTIMADOIMPUESTOMENSUAL")]
    public decimal? Estimadoimpuestomensual { get; set; }

    [Display(Name = "EstimadoSueldoAnual")]
    [Column("ESTIMADOSUELDOANUAL")]
    public decimal? Estimadosueldoanual { get; set; }

    [Display(Name = "EstimadoSueldoAnualInterno")]
    [Column("ESTIMADOSUELDOANUALINTERNO")]
    public decimal? Estimadosueldoanualinterno { get; set; }

    [Display(Name = "EstimadoImpuestoAnual")]
    [Column("ESTIMADOIMPUESTOANUAL")]
    public decimal? Estimadoimpuestoanual { get; set; }

    [Display(Name = "EstimadoRetencionAnual")]
    [Column("ESTIMADORETENCIONANUAL")]
    public decimal? Estimadoretencionanual { get; set; }

    [Display(Name = "EstimadoRentaTrabajo")]
    [Column("ESTIMADORENTATRABAJO")]
    public decimal? Estimadorentatrabajo { get; set; }

    [Display(Name = "AcumuladoRetencionUtilizado")]
    [Column("ACUMULADORETENCIONUTILIZADO")]
    public decimal? Acumuladoretencionutilizado { get; set; }

    /// <summary>
    /// This is the only integer column in the class. Null means no value was recorded, which is
    /// different from zero periods.
    /// </summary>
    [Display(Name = "PeriodosaDescontar")]
    [Column("PERIODOSADESCONTAR")]
    public int? Periodosadescontar { get; set; }

    /// <summary>
    /// Ultimousuario and Ultimafechamodif have no Display name, so labels and messages fall back to
    /// the property name. Validation limits the user string to 20 characters.
    /// </summary>
    [MaxLength(20)]
    [Column("ULTIMOUSUARIO")]
    public string? Ultimousuario { get; set; }

    [Column("ULTIMAFECHAMODIF")]
    public DateTime? Ultimafechamodif { get; set; }

}
