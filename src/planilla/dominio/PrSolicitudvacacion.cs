/*
 * Maps a vacation request row of PR_SOLICITUDVACACION onto an entity keyed only by the request
 * number from PrSolicitudvacacionPk, so the employee is an ordinary column here. Static strings
 * supply state codes and a message about an empty entity for code that checks requests.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.planilla.dominio;

using System;

[Table("PR_SOLICITUDVACACION")]
public class PrSolicitudvacacion : PrSolicitudvacacionPk
{
    /// <summary>
    /// The state codes are single letters although Estado allows two characters. They are static
    /// fields rather than constants, so any code can reassign them.
    /// </summary>
    public static string ESTADO_SOLICITUD = "S";
    public static string ESTADO_APROBADO = "A";
    public static string ESTADO_RECHAZADO = "R";
    public static string ESTADO_ANULADO = "N";
    public static string MSG_VACIO = "La entidad de negocio no debe estar vacía";

    [Display(Name = "FECHAREGISTRO")]
    [Column("FECHAREGISTRO")]
    public DateTime? Fecharegistro { get; set; }

    [Display(Name = "EMPLEADO")]
    [Column("EMPLEADO")]
    public int? Empleado { get; set; }

    [Display(Name = "numeroProceso")]
    [Column("numeroProceso")]
    public int? numeroProceso { get; set; }

    [Display(Name = "FECHAINICIO")]
    [Column("FECHAINICIO")]
    public DateTime? Fechainicio { get; set; }

    [Display(Name = "FECHAFIN")]
    [Column("FECHAFIN")]
    public DateTime? Fechafin { get; set; }

    [Display(Name = "DIAS")]
    [Column("DIAS")]
    public int? Dias { get; set; }

    [Column("Nivelaprobacion")]
    public int? Nivelaprobacion { get; set; }

    [Display(Name = "ESTADO")]
    [MaxLength(2)]
    [Column("ESTADO")]
    public string Estado { get; set; }

    [Display(Name = "COMENTARIO")]
    [MaxLength(4000)]
    [Column("COMENTARIO")]
    public string Comentario { get; set; }

    /// <summary>
    /// The property name differs from its column: it maps ULTIMAFECHAACTUALIZACION.
    /// </summary>
    [Display(Name = "Ultimafechamodif")]
    [Column("ULTIMAFECHAACTUALIZACION")]
    public DateTime? Ultimafechamodif { get; set; }

    [Display(Name = "ULTIMOUSUARIO")]
    [MaxLength(20)]
    [Column("ULTIMOUSUARIO")]
    public string Ultimousuario { get; set; }

    [Display(Name = "COMPANYOWNER")]
    [MaxLength(20)]
    [Column("COMPANYOWNER")]
    public string Companyowner { get; set; }

    /// <summary>
    /// NotMapped helper flag that is never stored; the constructor sets it to false.
    /// </summary>
    [NotMapped]
    public bool AuxFlgPreparado { get; set; }

    public PrSolicitudvacacion()
    {
        AuxFlgPreparado = false;
    }
}
