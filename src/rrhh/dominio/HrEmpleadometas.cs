using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace net.ralbezo.spring.rrhh.dominio
{
    /// <summary>
    /// Row of HR_EMPLEADOMETAS. Secuenciaevalpos is an ordinary nullable column outside the key, so
    /// changing it never changes which row is addressed. The length limits, 6 for Periodo, 60 for
    /// Plazo and 4000 for Comentarios, are checked by validation before saving.
    /// </summary>
    [Table("HR_EMPLEADOMETAS")]
    public class HrEmpleadometas : HrEmpleadometasPk
    {
///<summary>
		/// Atributo que corresponde al campo: PERIODO 
		///</summary>
		[Display(Name = "Periodo")]
        [MaxLength(6)]
        [Column("PERIODO")]
		public string Periodo { get; set; }


///<summary>
		/// Atributo que corresponde al campo: DESCRIPCION 
		///</summary>
		[Display(Name = "Descripcion")]
        [MaxLength(300)]
        [Column("DESCRIPCION")]
		public string Descripcion { get; set; }


///<summary>
		/// Atributo que corresponde al campo: SECUENCIAEVALPOS 
		///</summary>
		[Display(Name = "SecuenciaEvalPos")]
        [Column("SECUENCIAEVALPOS")]
		public int? Secuenciaevalpos { get; set; }


///<summary>
		/// Atributo que corresponde al campo: ALCANZADO 
		///</summary>
		[Display(Name = "Alcanzado")]
        [Column("ALCANZADO")]
		public decimal? Alcanzado { get; set; }


///<summary>
		/// Atributo que corresponde al campo: COMENTARIOS 
		///</summary>
		[Display(Name = "Comentarios")]
        [MaxLength(4000)]
        [Column("COMENTARIOS")]
		public string Comentarios { get; set; }


///<summary>
		/// Atributo que corresponde al campo: FACTORSECUENCIA 
		///</summary>
		[Display(Name = "FactorSecuencia")]
        [Column("FACTORSECUENCIA")]
		public int? Factorsecuencia { get; set; }


///<summary>
		/// Atributo que corresponde al campo: CALIFICACION 
		///</summary>
		[Display(Name = "Calificacion")]
        [Column("CALIFICACION")]
		public decimal? Calificacion { get; set; }


///<summary>
		/// Atributo que corresponde al campo: FACTORPARTICIPACION 
		///</summary>
		[Display(Name = "FactorParticipacion")]
        [Column("FACTORPARTICIPACION")]
		public decimal? FactorParticipacion { get; set; }


///<summary>
		/// Atributo que corresponde al campo: PLAZO 
		///</summary>
		[Display(Name = "plazo")]
        [MaxLength(60)]
        [Column("PLAZO")]
		public string Plazo { get; set; }

        /// <summary>
        /// Empty. Key properties start null until assigned.
        /// </summary>
        public HrEmpleadometas()
        {

        }

        
    }
}
