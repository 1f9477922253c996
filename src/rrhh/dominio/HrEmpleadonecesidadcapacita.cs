using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace net.ralbezo.spring.rrhh.dominio
{
    /// <summary>
    /// Row of HR_EMPLEADONECESIDADCAPACITA. Prioridad and Curso are nullable ints with no range
    /// attribute, so any integer validates, including zero or negative values. Capacitacion is
    /// capped at 10 characters.
    /// </summary>
    [Table("HR_EMPLEADONECESIDADCAPACITA")]
    public class HrEmpleadonecesidadcapacita : HrEmpleadonecesidadcapacitaPk
    {
///<summary>
		/// Atributo que corresponde al campo: PRIORIDAD 
		///</summary>
		[Display(Name = "Prioridad")]
        [Column("PRIORIDAD")]
		public int? Prioridad { get; set; }


///<summary>
		/// Atributo que corresponde al campo: CURSO 
		///</summary>
		[Display(Name = "Curso")]
        [Column("CURSO")]
		public int? Curso { get; set; }


///<summary>
		/// Atributo que corresponde al campo: OBJETIVO 
		///</summary>
		[Display(Name = "Objetivo")]
        [MaxLength(100)]
        [Column("OBJETIVO")]
		public string Objetivo { get; set; }


///<summary>
		/// Atributo que corresponde al campo: NECESIDAD 
		///</summary>
		[Display(Name = "Necesidad")]
        [MaxLength(100)]
        [Column("NECESIDAD")]
		public string Necesidad { get; set; }


///<summary>
		/// Atributo que corresponde al campo: CAPACITACION 
		///</summary>
		[Display(Name = "Capacitacion")]
        [MaxLength(10)]
        [Column("CAPACITACION")]
		public string Capacitacion { get; set; }

        /// <summary>
        /// Empty. The base constructor leaves the key unset.
        /// </summary>
        public HrEmpleadonecesidadcapacita()
        {

        }

        
    }
}
