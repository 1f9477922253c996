using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace net.ralbezo.spring.rrhh.dominio
{
    /// <summary>
    /// Row of HR_EMPLEADOFUNCION, keyed through HrEmpleadofuncionPk. Alcanzado, Calificacion and
    /// Factorparticipacion are nullable decimals, so an unrated line stays null rather than zero.
    /// </summary>
    [Table("HR_EMPLEADOFUNCION")]
    public class HrEmpleadofuncion : HrEmpleadofuncionPk
    {
///<summary>
		/// Atributo que corresponde al campo: FUNCION 
		///</summary>
		[Display(Name = "Funcion")]
        [MaxLength(2000)]
        [Column("FUNCION")]
		public string Funcion { get; set; }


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
        [MaxLength(100)]
        [Column("COMENTARIOS")]
		public string Comentarios { get; set; }


///<summary>
		/// Atributo que corresponde al campo: CALIFICACION 
		///</summary>
		[Display(Name = "Calificacion")]
        [Column("CALIFICACION")]
		public decimal? Calificacion { get; set; }


///<summary>
		/// Atributo que corresponde al campo: FACTORSECUENCIA 
		///</summary>
		[Display(Name = "FactorSecuencia")]
        [Column("FACTORSECUENCIA")]
		public int? Factorsecuencia { get; set; }


///<summary>
		/// Atributo que corresponde al campo: FACTORPARTICIPACION 
		///</summary>
		[Display(Name = "FactorParticipacion")]
        [Column("FACTORPARTICIPACION")]
		public decimal? Factorparticipacion { get; set; }

        /// <summary>
        /// Empty. The base constructor leaves every key column null.
        /// </summary>
        public HrEmpleadofuncion()
        {

        }

        
    }
}
