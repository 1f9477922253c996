using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace net.ralbezo.spring.rrhh.dominio
{
    /// <summary>
    /// Row of HR_EMPLEADODESEMPENO. The five key columns come from HrEmpleadodesempenoPk, so only
    /// Tipo and Descripcion are declared here.
    /// </summary>
    [Table("HR_EMPLEADODESEMPENO")]
    public class HrEmpleadodesempeno : HrEmpleadodesempenoPk
    {
///<summary>
		/// Atributo que corresponde al campo: TIPO 
		///</summary>
		[Display(Name = "Tipo")]
        [MaxLength(2)]
        [Column("TIPO")]
		public string Tipo { get; set; }


///<summary>
		/// Atributo que corresponde al campo: DESCRIPCION 
		///</summary>
		[Display(Name = "Descripcion")]
        [MaxLength(100)]
        [Column("DESCRIPCION")]
		public string Descripcion { get; set; }

        /// <summary>
        /// Left empty. The base parameterless constructor runs, so every key property starts null
        /// until it is set.
        /// </summary>
        public HrEmpleadodesempeno()
        {

        }

        
    }
}
