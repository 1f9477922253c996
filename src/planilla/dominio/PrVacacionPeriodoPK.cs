/*
 * Holds the composite key of a vacation period: employee, partner company and period number.
 * PrVacacionperiodo inherits it, so its key columns map through these properties.
 */
using System.ComponentModel.DataAnnotations; 
using System.ComponentModel.DataAnnotations.Schema; 

namespace net.ralbezo.spring.planilla.dominio
{
	public class PrVacacionperiodoPk
	{
		[Key] 
		[Display(Name = "Empleado")]
		[Required(ErrorMessage = " El campo {0} no puede estar vacio " )]
		[Column("EMPLEADO")]
		public int? Empleado {get;set;} 

		[Key] 
		[Display(Name = "CompaniaSocio")]
		[MaxLength(8)]
		[Required(ErrorMessage = " El campo {0} no puede estar vacio " )]
		[Column("COMPANIASOCIO")]
		public string Companiasocio {get;set;} 

		[Key] 
		[Display(Name = "NumeroPeriodo")]
		[Required(ErrorMessage = " El campo {0} no puede estar vacio " )]
		[Column("NUMEROPERIODO")]
		public int? Numeroperiodo {get;set;} 

		public PrVacacionperiodoPk() {}

		public PrVacacionperiodoPk(int? empleado, string companiasocio, int? numeroperiodo)
		{
			this.Empleado = empleado; 
			this.Companiasocio = companiasocio; 
			this.Numeroperiodo = numeroperiodo; 
		}

		/// <summary>
		/// Returns the key values in the same order as the constructor parameters; an unset
		/// nullable int appears as a null element.
		/// </summary>
		public object[] obtenerArreglo()
		{
			object[] o = { Empleado, Companiasocio, Numeroperiodo}; 
			return o;
		}
	}
}
