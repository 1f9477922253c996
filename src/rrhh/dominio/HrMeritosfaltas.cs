/*
 * Holds one row of the HR_MERITOSFALTAS table. The four key columns come from the inherited
 * HrMeritosfaltasPk, and this class adds the descriptive, date and audit columns. Every property
 * declared here is nullable and none carries [Required], so data-annotation validation on these
 * members only checks the [MaxLength] limits on the strings.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.rrhh.dominio
{
    /// <summary>
    /// [Table] names the mapped table and each [Column] fixes the column name, so renaming a C#
    /// property leaves the database mapping unchanged.
    /// </summary>
    [Table("HR_MERITOSFALTAS")]
    public class HrMeritosfaltas : HrMeritosfaltasPk
    {
        

        [Display(Name = "Descripcion")]
        [MaxLength(200)]
        [Column("DESCRIPCION")]
        public string Descripcion { get; set; }
        /// <summary>
        /// Fecha, Fechainicio and Fechafin are independent nullable dates. This class does not
        /// derive Diassuspension from them and does not check that Fechainicio comes before
        /// Fechafin.
        /// </summary>
        [Display(Name = "Fecha")]
        [Column("FECHA")]
        public DateTime? Fecha { get; set; }
        [Display(Name = "Responsable")]

        [Column("RESPONSABLE")]
        public int? Responsable { get; set; }
        [Display(Name = "Clasificacion")]
        [MaxLength(2)]
        [Column("CLASIFICACION")]
        public string Clasificacion { get; set; }
        [Display(Name = "Documento")]
        [MaxLength(30)]
        [Column("DOCUMENTO")]
        public string Documento { get; set; }
        [Display(Name = "FechaInicio")]
        [Column("FECHAINICIO")]
        public DateTime? Fechainicio { get; set; }
        [Display(Name = "FechaFin")]
        [Column("FECHAFIN")]
        public DateTime? Fechafin { get; set; }
        [Display(Name = "FlagSoloenEvaluacion")]
        [MaxLength(1)]
        [Column("FLAGSOLOENEVALUACION")]
        public string Flagsoloenevaluacion { get; set; }
        [Display(Name = "DiasSuspension")]
        [Column("DIASSUSPENSION")]
        public int? Diassuspension { get; set; }

        [Display(Name = "UltimoUsuario")]
        [MaxLength(20)]
        [Column("ULTIMOUSUARIO")]
        public string Ultimousuario { get; set; }
        [Display(Name = "UltimaFechaModif")]
        [Column("ULTIMAFECHAMODIF")]
        public DateTime? Ultimafechamodif { get; set; }

        // Constructor 

        public HrMeritosfaltas()
        {
        }




    }
}
