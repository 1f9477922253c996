/*
 * Holds a two-part key of an employee number and a company code of up to 8 characters, built empty
 * or from both values, and returned as an array in that order.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.rrhh.dominio
{
    public class EmpleadomastPk
    {
        /// <summary>
        /// Nullable so an unset number stays null and Required rejects it, instead of defaulting to
        /// 0 and passing validation.
        /// </summary>
        [Key]
		[Display(Name ="Empleado") ]   
		[Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
		[Column("EMPLEADO")]
		public int? Empleado { get; set; }
        
        [Key]
		[Display(Name ="CompaniaSocio") ]   
		[MaxLength(8)]
		[Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
		[Column("COMPANIASOCIO")]
		public string Companiasocio { get; set; }
        
        

        public EmpleadomastPk() {

        }

        public EmpleadomastPk(int? empleado, string companiasocio)

        {

			Empleado = empleado;
			Companiasocio = companiasocio;
        }

        public object[] obtenerArreglo()
        {
            object[] o =
            {
                Empleado, Companiasocio
            };
            return o;
        }
    }
}
