/*
 * Maps rows of table PR_CALENDARIOFERIADOS through data annotations. Each row is split into a key
 * class holding FECHAMESDIA and a derived class that adds the other columns. Because the entity
 * inherits the key class, one object carries both, and obtenerArreglo returns the key value as an
 * array.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace net.ralbezo.spring.planilla.dominio
{
	[Table("PR_CALENDARIOFERIADOS")]
	public class PrCalendarioferiados : PrCalendarioferiadosPk    {
	
		#region Propiedades de la tabla PR_CALENDARIOFERIADOS
		[MaxLength(1)]
		[Column("FERIADOCOMPLETOFLAG")]
		[Display(Name="FeriadoCompletoFlag")]
		public string Feriadocompletoflag { get; set; }
		[MaxLength(1)]
		[Column("ESTADO")]
		[Display(Name="Estado")]
		public string Estado { get; set; }
		[Column("ULTIMAFECHAMODIF")]
		[Display(Name="UltimaFechaModif")]
		public DateTime? Ultimafechamodif { get; set; }
		[MaxLength(4)]
		[Column("SUCURSAL")]
		[Display(Name="Sucursal")]
		public string Sucursal { get; set; }
		/// <summary>
		/// Allsucursal is the only required column outside the key, and like the other flags it is
		/// limited to one character.
		/// </summary>
		[MaxLength(1)]
		[Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
		[Column("ALLSUCURSAL")]
		[Display(Name="AllSucursal")]
		public string Allsucursal { get; set; }
		[MaxLength(100)]
		[Column("DESCRIPCION")]
		[Display(Name="Descripcion")]
		public string Descripcion { get; set; }
		#endregion
	}
	public class PrCalendarioferiadosPk
	{
	
		#region Propiedades de la tabla PR_CALENDARIOFERIADOS
		[Key]
		[MaxLength(8)]
		[Column("FECHAMESDIA")]
		[Display(Name="FechaMesDia")]
		public string Fechamesdia { get; set; }

		#endregion
		public object[] obtenerArreglo()
		{
			object[] arreglo = new Object[1]{Fechamesdia
			};
			return arreglo;
		}

		
	}
}
