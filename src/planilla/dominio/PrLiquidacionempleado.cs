/*
 * Maps one settlement row of PR_LIQUIDACIONEMPLEADO. The key (company, employee, settlement date)
 * comes from PrLiquidacionempleadoPk, which this class extends. The columns hold the cease
 * details, the accounting assignment, employment dates, salary and totals in local and foreign
 * currency, and text time fields. Every column is nullable, and only MaxLength is checked by
 * validation, so any field may be left empty.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.planilla.dominio;

[Table("PR_LIQUIDACIONEMPLEADO")]
public class PrLiquidacionempleado : PrLiquidacionempleadoPk
{
    [Display(Name = "MontoLiquidacion")]
    [Column("MONTOLIQUIDACION")]
    public decimal? Montoliquidacion { get; set; }

    [Display(Name = "FechaProceso")]
    [Column("FECHAPROCESO")]
    public DateTime? Fechaproceso { get; set; }

    /// <summary>
    /// Motivocese is numeric, while Razoncese is free text of up to 30 characters. Nothing here
    /// ties one to the other, so the caller must fill each one.
    /// </summary>
    [Display(Name = "MotivoCese")]
    [Column("MOTIVOCESE")]
    public int? Motivocese { get; set; }

    [Display(Name = "RazonCese")]
    [MaxLength(30)]
    [Column("RAZONCESE")]
    public string? Razoncese { get; set; }

    /// <summary>
    /// Periodo, Tipoplanilla and Tipoproceso have the same maximum lengths (8, 2 and 3) as the
    /// matching key columns of PrPlanillaempleadoPk. A value valid in one class therefore also
    /// passes length validation in the other.
    /// </summary>
    [Display(Name = "Periodo")]
    [MaxLength(8)]
    [Column("PERIODO")]
    public string? Periodo { get; set; }

    [Display(Name = "NumeroVoucher")]
    [MaxLength(6)]
    [Column("NUMEROVOUCHER")]
    public string? Numerovoucher { get; set; }

    [Display(Name = "CentroCostos")]
    [MaxLength(10)]
    [Column("CENTROCOSTOS")]
    public string? Centrocostos { get; set; }

    [Display(Name = "AFE")]
    [MaxLength(15)]
    [Column("AFE")]
    public string? Afe { get; set; }

    [Display(Name = "UnidadNegocio")]
    [MaxLength(4)]
    [Column("UNIDADNEGOCIO")]
    public string? Unidadnegocio { get; set; }

    [Display(Name = "LocaciondePago")]
    [MaxLength(4)]
    [Column("LOCACIONDEPAGO")]
    public string? Locaciondepago { get; set; }

    /// <summary>
    /// Fechaingreso and Fechacese are both optional, and no rule here checks that the cease date
    /// falls after the entry date.
    /// </summary>
    [Display(Name = "FechaIngreso")]
    [Column("FECHAINGRESO")]
    public DateTime? Fechaingreso { get; set; }

    [Display(Name = "FechaCese")]
    [Column("FECHACESE")]
    public DateTime? Fechacese { get; set; }

    [Display(Name = "TipoPlanilla")]
    [MaxLength(2)]
    [Column("TIPOPLANILLA")]
    public string? Tipoplanilla { get; set; }

    /// <summary>
    /// Afp has the same three-character limit as Codigoafp in PrPlanillaempleado.
    /// </summary>
    [Display(Name = "AFP")]
    [MaxLength(3)]
    [Column("AFP")]
    public string? Afp { get; set; }

    [Display(Name = "CodigoCargo")]
    [Column("CODIGOCARGO")]
    public int? Codigocargo { get; set; }

    [Display(Name = "TipoContrato")]
    [MaxLength(2)]
    [Column("TIPOCONTRATO")]
    public string? Tipocontrato { get; set; }

    /// <summary>
    /// Amounts come in pairs: a local value and one with the Extranjero/Extranjera suffix, with
    /// Tipocambio stored beside them. The class keeps each value independently and computes none
    /// from another.
    /// </summary>
    [Display(Name = "SueldoLocal")]
    [Column("SUELDOLOCAL")]
    public decimal? Sueldolocal { get; set; }

    [Display(Name = "SueldoExtranjero")]
    [Column("SUELDOEXTRANJERO")]
    public decimal? Sueldoextranjero { get; set; }

    [Display(Name = "TotalIngresos")]
    [Column("TOTALINGRESOS")]
    public decimal? Totalingresos { get; set; }

    [Display(Name = "TotalDescuentos")]
    [Column("TOTALDESCUENTOS")]
    public decimal? Totaldescuentos { get; set; }

    /// <summary>
    /// Totalneto is stored as given. It is not derived from Totalingresos and Totaldescuentos
    /// inside this class.
    /// </summary>
    [Display(Name = "TotalNeto")]
    [Column("TOTALNETO")]
    public decimal? Totalneto { get; set; }

    [Display(Name = "TipoCambio")]
    [Column("TIPOCAMBIO")]
    public decimal? Tipocambio { get; set; }

    /// <summary>
    /// Tiempoliquidado, Tiemponoservicio and Tiemposervicio are text of at most six characters, not
    /// numbers. Any arithmetic on them needs the caller to parse them first.
    /// </summary>
    [Display(Name = "TiempoLiquidado")]
    [MaxLength(6)]
    [Column("TIEMPOLIQUIDADO")]
    public string? Tiempoliquidado { get; set; }

    [Display(Name = "TotalPatronal")]
    [Column("TOTALPATRONAL")]
    public decimal? Totalpatronal { get; set; }

    /// <summary>
    /// A single-character status. MaxLength(1) rejects longer values at validation.
    /// </summary>
    [Display(Name = "EstadoLiquidacion")]
    [MaxLength(1)]
    [Column("ESTADOLIQUIDACION")]
    public string? Estadoliquidacion { get; set; }

    [Display(Name = "TiempoNoServicio")]
    [MaxLength(6)]
    [Column("TIEMPONOSERVICIO")]
    public string? Tiemponoservicio { get; set; }

    [Display(Name = "TiempoServicio")]
    [MaxLength(6)]
    [Column("TIEMPOSERVICIO")]
    public string? Tiemposervicio { get; set; }

    [Display(Name = "TipoProceso")]
    [MaxLength(3)]
    [Column("TIPOPROCESO")]
    public string? Tipoproceso { get; set; }

    [Display(Name = "TotalDescuentosExtranjera")]
    [Column("TOTALDESCUENTOSEXTRANJERA")]
    public decimal? Totaldescuentosextranjera { get; set; }

    [Display(Name = "TotalIngresosExtranjera")]
    [Column("TOTALINGRESOSEXTRANJERA")]
    public decimal? Totalingresosextranjera { get; set; }

    [Display(Name = "TotalNetoExtranjera")]
    [Column("TOTALNETOEXTRANJERA")]
    public decimal? Totalnetoextranjera { get; set; }

    [Display(Name = "TotalPatronalExtranjera")]
    [Column("TOTALPATRONALEXTRANJERA")]
    public decimal? Totalpatronalextranjera { get; set; }
}
