/*
 * Holds the single-column key of HR_PUESTOEMPRESA and returns it as a one-element array.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema; 

 
namespace net.ralbezo.spring.rrhh.dominio
{
    public class HrPuestoempresaPk
    {
        [Key]
        [Display(Name = "CodigoPuesto")]
        [Column("CODIGOPUESTO")]
        [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
        public int? Codigopuesto { get; set; }

        public HrPuestoempresaPk()
        {
        }

        public HrPuestoempresaPk(Nullable<int> Codigopuesto)
        {
            // The parameter has the same name as the property, so "this." is what makes the
            // assignment reach the property instead of the parameter itself.
            this.Codigopuesto = Codigopuesto;
        }

        public object[] obtenerArreglo()
        {
            object[] o = {Codigopuesto};
            return o;
        }
    }
}
