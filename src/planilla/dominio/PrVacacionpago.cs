/*
 * Maps a vacation payment row of PR_VACACIONPAGO onto an entity whose five-column key comes from
 * PrVacacionpagoPk. The nullable columns hold days paid, a date range, concept, process code and
 * number, approval level, state and rejection text. NUMEROPROCESO_UTILIZACION is kept separately
 * from NUMEROPROCESO, and a NotMapped flag lives only in memory.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.planilla.dominio;

using System;

[Table("PR_VACACIONPAGO")]
public class PrVacacionpago : PrVacacionpagoPk
{
    public static string MSG_VACIO = "La entidad de negocio no debe estar vacía";

    /// <summary>
    /// Days are a decimal, so fractional days such as 7.5 can be stored.
    /// </summary>
    [Display(Name = "DiasPago")]
    [Column("DIASPAGO")]
    public decimal? Diaspago { get; set; }

    [Display(Name = "FechaInicio")]
    [Column("FECHAINICIO")]
    public DateTime? Fechainicio { get; set; }

    [Display(Name = "FechaFin")]
    [Column("FECHAFIN")]
    public DateTime? Fechafin { get; set; }

    [Display(Name = "Concepto")]
    [MaxLength(4)]
    [Column("CONCEPTO")]
    public string Concepto { get; set; }

    [Display(Name = "UltimoUsuario")]
    [MaxLength(20)]
    [Column("ULTIMOUSUARIO")]
    public string Ultimousuario { get; set; }

    [Display(Name = "UltimaFechaModif")]
    [Column("ULTIMAFECHAMODIF")]
    public DateTime? Ultimafechamodif { get; set; }

    [Display(Name = "CODIGOPROCESO")]
    [MaxLength(2)]
    [Column("CODIGOPROCESO")]
    public string Codigoproceso { get; set; }

    /// <summary>
    /// Required although it is not part of the key, so validation rejects a null process number
    /// even when the key is complete.
    /// </summary>
    [Display(Name = "NUMEROPROCESO")]
    [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
    [Column("NUMEROPROCESO")]
    public int? Numeroproceso { get; set; }

    [Display(Name = "NIVELAPROBACION")]
    [Column("NIVELAPROBACION")]
    public int? Nivelaprobacion { get; set; }

    [Display(Name = "ESTADO")]
    [MaxLength(1)]
    [Column("ESTADO")]
    public string Estado { get; set; }

    [Display(Name = "MOTIVO_RECHAZO")]
    [MaxLength(5000)]
    [Column("MOTIVO_RECHAZO")]
    public string MotivoRechazo { get; set; }

    [Display(Name = "NUMEROPROCESO_UTILIZACION")]
    [Column("NUMEROPROCESO_UTILIZACION")]
    public int? NumeroprocesoUtilizacion { get; set; }

    [NotMapped]
    public bool AuxFlgPreparado { get; set; }

    public PrVacacionpago()
    {
        AuxFlgPreparado = false;
    }
}
