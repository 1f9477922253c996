using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.rrhh.dominio
{
    /// <summary>
    /// Training course (row of HR_CAPACITACION).
    /// </summary>
    [Table("HR_CAPACITACION")]
    public class HrCapacitacion : HrCapacitacionPk
    {
        ///<summary>
        /// Atributo que corresponde al campo: CURSO
        ///</summary>
        [Display(Name = "Curso")]
        [Column("CURSO")]
        public int? Curso { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: CURSODESCRIPCION
        ///</summary>
        [Display(Name = "CursoDescripcion")]
        [MaxLength(255)]
        [Column("CURSODESCRIPCION")]
        public string Cursodescripcion { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: NUMEROPARTICIPANTES
        ///</summary>
        [Display(Name = "NumeroParticipantes")]
        [Column("NUMEROPARTICIPANTES")]
        public int? Numeroparticipantes { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: NUMEROVACANTES
        ///</summary>
        [Display(Name = "NumeroVacantes")]
        [Column("NUMEROVACANTES")]
        public int? Numerovacantes { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: ESTADO
        ///</summary>
        [Display(Name = "Estado")]
        [MaxLength(1)]
        [Column("ESTADO")]
        public string Estado { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: FLAGLOGISTICA
        ///</summary>
        [Display(Name = "FlagLogistica")]
        [MaxLength(1)]
        [Column("FLAGLOGISTICA")]
        public string Flaglogistica { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: ANIOPLAN
        ///</summary>
        [Display(Name = "AnioPlan")]
        [Column("ANIOPLAN")]
        public int? Anioplan { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: TIPOCAPACITACION
        ///</summary>
        [Display(Name = "TipoCapacitacion")]
        [MaxLength(1)]
        [Column("TIPOCAPACITACION")]
        public string Tipocapacitacion { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: FLAGPROGRAMADO
        ///</summary>
        [Display(Name = "FlagProgramado")]
        [MaxLength(1)]
        [Column("FLAGPROGRAMADO")]
        public string Flagprogramado { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: FECHASOLICITUD
        ///</summary>
        [Display(Name = "FechaSolicitud")]
        [Column("FECHASOLICITUD")]
        public DateTime? Fechasolicitud { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: FLAGEVALUACION
        ///</summary>
        [Display(Name = "FlagEvaluacion")]
        [MaxLength(1)]
        [Column("FLAGEVALUACION")]
        public string Flagevaluacion { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: CODIGOPROCESO
        ///</summary>
        [Display(Name = "CodigoProceso")]
        [MaxLength(2)]
        [Column("CODIGOPROCESO")]
        public string Codigoproceso { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: NUMEROPROCESO
        ///</summary>
        [Display(Name = "NumeroProceso")]
        [Column("NUMEROPROCESO")]
        public int? Numeroproceso { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: CENTROCOSTO
        ///</summary>
        [Display(Name = "CentroCosto")]
        [MaxLength(10)]
        [Column("CENTROCOSTO")]
        public string Centrocosto { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: COSTOTOTAL
        ///</summary>
        [Display(Name = "CostoTotal")]
        [Column("COSTOTOTAL")]
        public double? Costototal { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: COSTOTOTALESTIMADOLOCAL
        ///</summary>
        [Display(Name = "CostoTotalEstimadoLocal")]
        [Column("COSTOTOTALESTIMADOLOCAL")]
        public double? CostoTotalEstimadoLocal { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: ULTIMOUSUARIO
        ///</summary>
        [Display(Name = "UltimoUsuario")]
        [MaxLength(20)]
        [Column("ULTIMOUSUARIO")]
        public string Ultimousuario { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: ULTIMAFECHAMODIF
        ///</summary>
        [Display(Name = "UltimaFechaModif")]
        [Column("ULTIMAFECHAMODIF")]
        public DateTime? Ultimafechamodif { get; set; }

        public HrCapacitacion()
        {

        }
    }
}
