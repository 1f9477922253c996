/*
 * Carries a two-part key: a company owner code of up to 8 characters and a capacitacion code of up
 * to 10, each required and mapped to its own column.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.rrhh.dominio
{
    public class HrCapacitacionPk
    {
        [Key]
		[Display(Name ="CompanyOwner") ]   
		[MaxLength(8)]
		[Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
		[Column("COMPANYOWNER")]
		public string Companyowner { get; set; }
        
        [Key]
		[Display(Name ="Capacitacion") ]   
		[MaxLength(10)]
		[Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
		[Column("CAPACITACION")]
		public string Capacitacion { get; set; }
        
        
        

        /// <summary>
        /// Returns a new two-element array, Companyowner first and Capacitacion second, so callers
        /// always get the key values in that fixed order.
        /// </summary>
        public object[] obtenerArreglo()
        {
            object[] o =
            {
                Companyowner, Capacitacion
            };
            return o;

        }

        public HrCapacitacionPk() {
			
        }


    }
}
