using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace net.ralbezo.spring.rrhh.dominio
{
    /// <summary>
    /// Row of HR_EMPLEADOREVISION. Cumplio holds at most one character, and Descripcion and
    /// Observacion at most 800. The Display names here are the uppercase column names.
    /// </summary>
    [Table("HR_EMPLEADOREVISION")]
    public class HrEmpleadorevision : HrEmpleadorevisionPk
    {
///<summary>
		/// Atributo que corresponde al campo: DESCRIPCION 
		///</summary>
		[Display(Name = "DESCRIPCION")]
        [MaxLength(800)]
        [Column("DESCRIPCION")]
		public string Descripcion { get; set; }


///<summary>
		/// Atributo que corresponde al campo: PERIODO 
		///</summary>
		[Display(Name = "PERIODO")]
        [MaxLength(6)]
        [Column("PERIODO")]
		public string Periodo { get; set; }


///<summary>
		/// Atributo que corresponde al campo: OBSERVACION 
		///</summary>
		[Display(Name = "OBSERVACION")]
        [MaxLength(800)]
        [Column("OBSERVACION")]
		public string Observacion { get; set; }


///<summary>
		/// Atributo que corresponde al campo: CUMPLIO 
		///</summary>
		[Display(Name = "CUMPLIO")]
        [MaxLength(1)]
        [Column("CUMPLIO")]
		public string Cumplio { get; set; }

        /// <summary>
        /// Empty. The key stays unset until assigned.
        /// </summary>
        public HrEmpleadorevision()
        {

        }

        
    }
}
