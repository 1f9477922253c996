/*
 * Maps one employee payroll row of PR_PLANILLAEMPLEADO, keyed by the five columns inherited from
 * PrPlanillaempleadoPk. It stores cost centre, base salaries, vacation range, contract data, day
 * counts, per-contribution base amounts and totals. These are kept as separate stored values; none
 * is calculated from another in this class.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.planilla.dominio;

[Table("PR_PLANILLAEMPLEADO")]
public class PrPlanillaempleado : PrPlanillaempleadoPk
{
    [Display(Name = "CentroCosto")]
    [MaxLength(10)]
    [Column("CENTROCOSTO")]
    public string? Centrocosto { get; set; }

    /// <summary>
    /// Amounts here are double, whereas PR_IMPUESTORENTA and PR_LIQUIDACIONEMPLEADO use decimal.
    /// Moving a value between them needs an explicit conversion and can carry binary rounding; for
    /// example, 0.1 has no exact double form.
    /// </summary>
    [Display(Name = "SueldoBasicoLocal")]
    [Column("SUELDOBASICOLOCAL")]
    public double? Sueldobasicolocal { get; set; }

    [Display(Name = "SueldoBasicoDolar")]
    [Column("SUELDOBASICODOLAR")]
    public double? Sueldobasicodolar { get; set; }

    /// <summary>
    /// Vacaciondesde and Vacacionhasta form an optional range. Either end may be null, and their
    /// order is not checked.
    /// </summary>
    [Display(Name = "VacacionDesde")]
    [Column("VACACIONDESDE")]
    public DateTime? Vacaciondesde { get; set; }

    [Display(Name = "VacacionHasta")]
    [Column("VACACIONHASTA")]
    public DateTime? Vacacionhasta { get; set; }

    [Display(Name = "LocaciondePago")]
    [MaxLength(4)]
    [Column("LOCACIONDEPAGO")]
    public string? Locaciondepago { get; set; }

    [Display(Name = "Perfil")]
    [Column("PERFIL")]
    public int? Perfil { get; set; }

    [Display(Name = "TipoContrato")]
    [MaxLength(2)]
    [Column("TIPOCONTRATO")]
    public string? Tipocontrato { get; set; }

    /// <summary>
    /// Day counts are whole numbers, and null means not recorded, as opposed to zero days.
    /// </summary>
    [Display(Name = "DiasTrabajados")]
    [Column("DIASTRABAJADOS")]
    public int? Diastrabajados { get; set; }

    [Display(Name = "DiasSubsidiados")]
    [Column("DIASSUBSIDIADOS")]
    public int? Diassubsidiados { get; set; }

    [Display(Name = "TipoCambio")]
    [Column("TIPOCAMBIO")]
    public double? Tipocambio { get; set; }

    [Display(Name = "CodigoAfp")]
    [MaxLength(3)]
    [Column("CODIGOAFP")]
    public string? Codigoafp { get; set; }

    /// <summary>
    /// Each MontoAfecto field holds its own base amount. None of them is derived from another or
    /// from the totals below.
    /// </summary>
    [Display(Name = "MontoAfectoIPSS")]
    [Column("MONTOAFECTOIPSS")]
    public double? Montoafectoipss { get; set; }

    [Display(Name = "MontoAfectoSNP")]
    [Column("MONTOAFECTOSNP")]
    public double? Montoafectosnp { get; set; }

    [Display(Name = "MontoAfectoAccidenteTrabajo")]
    [Column("MONTOAFECTOACCIDENTETRABAJO")]
    public double? Montoafectoaccidentetrabajo { get; set; }

    [Display(Name = "MontoAfectoAFP")]
    [Column("MONTOAFECTOAFP")]
    public double? Montoafectoafp { get; set; }

    [Display(Name = "MontoAfectoImpuestoRenta")]
    [Column("MONTOAFECTOIMPUESTORENTA")]
    public double? Montoafectoimpuestorenta { get; set; }

    /// <summary>
    /// These totals are stored values, not computed here from the concept rows or from each other.
    /// </summary>
    [Display(Name = "TotalIngresos")]
    [Column("TOTALINGRESOS")]
    public double? Totalingresos { get; set; }

    [Display(Name = "TotalEgresos")]
    [Column("TOTALEGRESOS")]
    public double? Totalegresos { get; set; }

    [Display(Name = "TotalPatronales")]
    [Column("TOTALPATRONALES")]
    public double? Totalpatronales { get; set; }

    [Display(Name = "TotalProvisiones")]
    [Column("TOTALPROVISIONES")]
    public double? Totalprovisiones { get; set; }

    [Display(Name = "TotalNeto")]
    [Column("TOTALNETO")]
    public double? Totalneto { get; set; }
}
