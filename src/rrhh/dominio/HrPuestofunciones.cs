/*
 * Maps one row of HR_PUESTOFUNCIONES on top of the two-column key from HrPuestofuncionesPk. It
 * adds text, status, a decimal factor and audit columns. All the added properties are optional, so
 * validation of these members only enforces string lengths.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.rrhh.dominio
{
    [Table("HR_PUESTOFUNCIONES")]
    public class HrPuestofunciones : HrPuestofuncionesPk
    {
        

        /// <summary>
        /// Funcion is a string of up to 10 characters, separate from the decimal? Codigofuncion key
        /// that the class inherits.
        /// </summary>
        [Display(Name = "Funcion")]
        [MaxLength(10)]
        [Column("FUNCION")]
        public string Funcion { get; set; }
        [Display(Name = "Descripcion")]
        [MaxLength(40)]
        [Column("DESCRIPCION")]
        public string Descripcion { get; set; }
        [Display(Name = "DescripcionIngles")]
        [MaxLength(40)]
        [Column("DESCRIPCIONINGLES")]
        public string Descripcioningles { get; set; }
        [Display(Name = "Comentarios")]
        [MaxLength(500)]
        [Column("COMENTARIOS")]
        public string Comentarios { get; set; }
        [Display(Name = "Estado")]
        [MaxLength(1)]
        [Column("ESTADO")]
        public string Estado { get; set; }
        /// <summary>
        /// Factorparticipacion is decimal? and has no range attribute, so validation accepts any
        /// decimal value or null.
        /// </summary>
        [Display(Name = "FactorParticipacion")]
        [Column("FACTORPARTICIPACION")]
        public decimal? Factorparticipacion { get; set; }
        [Display(Name = "UnidadReplicacion")]
        [MaxLength(4)]
        [Column("UNIDADREPLICACION")]
        public string Unidadreplicacion { get; set; }
        [Display(Name = "UltimoUsuario")]
        [MaxLength(20)]
        [Column("ULTIMOUSUARIO")]
        public string Ultimousuario { get; set; }
        [Display(Name = "UltimaFechaModif")]
        [Column("ULTIMAFECHAMODIF")]
        public DateTime? Ultimafechamodif { get; set; }
        [Display(Name = "CriterioMedicion")]
        [MaxLength(500)]
        [Column("CRITERIOMEDICION")]
        public string Criteriomedicion { get; set; }
        /// <summary>
        /// Frecuencia and Estado each hold a single character; a two-character value fails the
        /// [MaxLength(1)] check.
        /// </summary>
        [Display(Name = "Frecuencia")]
        [MaxLength(1)]
        [Column("FRECUENCIA")]
        public string Frecuencia { get; set; }

        // Constructor 

        public HrPuestofunciones()
        {
        }

    
    }
}
