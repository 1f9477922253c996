/*
 * Maps a row of PR_PROCESOPERIODO, a process for one period, onto an entity whose key of company,
 * period, payroll type and process type comes from PrProcesoperiodoPk. The remaining nullable
 * columns record single-character flags and state, a date range, processing, payment, approval and
 * closing dates, who approved and who closed it, and a voucher number. No logic here links the
 * flags to the dates, so callers must set them together.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.planilla.dominio;

using System;

[Table("PR_PROCESOPERIODO")]
public class PrProcesoperiodo : PrProcesoperiodoPk
{
    /// <summary>
    /// Flags are one character wide; the values written to them are not defined in this class.
    /// </summary>
    [Display(Name = "FlagProcesado")]
    [MaxLength(1)]
    [Column("FLAGPROCESADO")]
    public string Flagprocesado { get; set; }

    [Display(Name = "FlagPeriodoMensual")]
    [MaxLength(1)]
    [Column("FLAGPERIODOMENSUAL")]
    public string Flagperiodomensual { get; set; }

    [Display(Name = "FechaDesde")]
    [Column("FECHADESDE")]
    public DateTime? Fechadesde { get; set; }

    [Display(Name = "FechaHasta")]
    [Column("FECHAHASTA")]
    public DateTime? Fechahasta { get; set; }

    [Display(Name = "FechaProceso")]
    [Column("FECHAPROCESO")]
    public DateTime? Fechaproceso { get; set; }

    [Display(Name = "FechaPago")]
    [Column("FECHAPAGO")]
    public DateTime? Fechapago { get; set; }

    [Display(Name = "Estado")]
    [MaxLength(1)]
    [Column("ESTADO")]
    public string Estado { get; set; }

    [Display(Name = "FlagAprobado")]
    [MaxLength(1)]
    [Column("FLAGAPROBADO")]
    public string Flagaprobado { get; set; }

    [Display(Name = "FechaAprobacion")]
    [Column("FECHAAPROBACION")]
    public DateTime? Fechaaprobacion { get; set; }

    [Display(Name = "AprobadoPor")]
    [Column("APROBADOPOR")]
    public int? Aprobadopor { get; set; }

    [Display(Name = "CerradoPor")]
    [Column("CERRADOPOR")]
    public int? Cerradopor { get; set; }

    [Display(Name = "FechaCierre")]
    [Column("FECHACIERRE")]
    public DateTime? Fechacierre { get; set; }

    [Display(Name = "NroVoucher")]
    [MaxLength(12)]
    [Column("NROVOUCHER")]
    public string Nrovoucher { get; set; }
}
