/*
 * Defines the four-part key of a vacation use: the employee, partner company and period number
 * shared with PrVacacionperiodoPk, plus Secuencia to tell apart several uses within one period.
 */
using System.ComponentModel.DataAnnotations; 
using System.ComponentModel.DataAnnotations.Schema; 

namespace net.ralbezo.spring.planilla.dominio
{
	public class PrVacacionutilizacionPk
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

		[Key] 
		[Display(Name = "Secuencia")]
		[Required(ErrorMessage = " El campo {0} no puede estar vacio " )]
		[Column("SECUENCIA")]
		public int? Secuencia {get;set;} 

		public PrVacacionutilizacionPk() {}

		/// <summary>
		/// Copies the four values as given, with no checks; null values pass through and are left
		/// for the Required validation to reject.
		/// </summary>
		public PrVacacionutilizacionPk(int? empleado, string companiasocio, int? numeroperiodo, int? secuencia)
		{
			this.Empleado = empleado; 
			this.Companiasocio = companiasocio; 
			this.Numeroperiodo = numeroperiodo; 
			this.Secuencia = secuencia; 
		}

		/// <summary>
		/// Returns the key values in declaration order, with Secuencia last.
		/// </summary>
		public object[] obtenerArreglo()
		{
			object[] o = { Empleado, Companiasocio, Numeroperiodo, Secuencia}; 
			return o;
		}
	}
}
