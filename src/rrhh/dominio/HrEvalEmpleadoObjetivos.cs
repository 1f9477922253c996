using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace net.ralbezo.spring.rrhh.dominio
{
    /// <summary>
    /// Row of HR_EVAL_EMPLEADO_OBJETIVOS. Descripcion is the only required non-key field, so a null
    /// or empty description fails validation. It allows up to 5000 characters.
    /// </summary>
    [Table("HR_EVAL_EMPLEADO_OBJETIVOS")]
    public class HrEvalEmpleadoObjetivos : HrEvalEmpleadoObjetivosPk
    {
///<summary>
		/// Atributo que corresponde al campo: DESCRIPCION 
		///</summary>
		[Display(Name = "DESCRIPCION")]
        [MaxLength(5000)]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        [Column("DESCRIPCION")]
		public string Descripcion { get; set; }


		/// <summary>
		/// Not stored in the table. It is null after a reload unless set again.
		/// </summary>
		[NotMapped]
		public string UnidadMedida { get; set; }


///<summary>
		/// Atributo que corresponde al campo: PESO 
		///</summary>
		[Display(Name = "PESO")]
        [Column("PESO")]
		public decimal? Peso { get; set; }


///<summary>
		/// Atributo que corresponde al campo: CALIFICACION 
		///</summary>
		[Display(Name = "CALIFICACION")]
        [Column("CALIFICACION")]
		public decimal? Calificacion { get; set; }


///<summary>
		/// Atributo que corresponde al campo: COMENTARIOS 
		///</summary>
		[Display(Name = "Comentarios")]
        [MaxLength(4000)]
        [Column("COMENTARIOS")]
		public string Comentarios { get; set; }

        /// <summary>
        /// Empty. Base construction leaves the key unset.
        /// </summary>
        public HrEvalEmpleadoObjetivos()
        {

        }

        
    }
}
