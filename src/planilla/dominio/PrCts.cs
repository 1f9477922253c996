/*
 * Maps rows of table PR_CTS through data annotations, as a key class plus a derived entity holding
 * the remaining dates, amounts and flags. The key combines COMPANIASOCIO, EMPLEADO and NUMEROCTS,
 * and each part is marked required. obtenerArreglo returns the key parts in that order so callers
 * can pass them as one key array. Nullable types on the non-key columns let NULL column values map
 * to null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace net.ralbezo.spring.planilla.dominio
{
	[Table("PR_CTS")]
	public class PrCts : PrCtsPk    {
	
		#region Propiedades de la tabla PR_CTS
		/// <summary>
		/// This is a single-character flag; MaxLength only bounds the length and does not check
		/// which codes are allowed.
		/// </summary>
		[MaxLength(1)]
		[Column("REGIMEN")]
		[Display(Name="Regimen")]
		public string Regimen { get; set; }
		[MaxLength(3)]
		[Column("TIPOCANCELACION")]
		[Display(Name="TipoCancelacion")]
		public string Tipocancelacion { get; set; }
		[MaxLength(2)]
		[Column("TIPOPLANILLA")]
		[Display(Name="TipoPlanilla")]
		public string Tipoplanilla { get; set; }
		[Column("FECHAPAGO")]
		[Display(Name="FechaPago")]
		public DateTime? Fechapago { get; set; }
		[Column("FECHAINICIO")]
		[Display(Name="FechaInicio")]
		public DateTime? Fechainicio { get; set; }
		[Column("FECHAFIN")]
		[Display(Name="FechaFin")]
		public DateTime? Fechafin { get; set; }
		[Column("REMUNERACION")]
		[Display(Name="Remuneracion")]
		public decimal? Remuneracion { get; set; }
		[Column("IML")]
		[Display(Name="IML")]
		public decimal? Iml { get; set; }
		[Column("INDEMNIZACIONANUAL")]
		[Display(Name="IndemnizacionAnual")]
		public decimal? Indemnizacionanual { get; set; }
		/// <summary>
		/// Tiempoacancelar is stored as text of up to six characters, while Tiempovalorizado below
		/// is numeric.
		/// </summary>
		[MaxLength(6)]
		[Column("TIEMPOACANCELAR")]
		[Display(Name="TiempoaCancelar")]
		public string Tiempoacancelar { get; set; }
		[Column("TIEMPOVALORIZADO")]
		[Display(Name="TiempoValorizado")]
		public decimal? Tiempovalorizado { get; set; }
		[Column("INASISTENCIAS")]
		[Display(Name="Inasistencias")]
		public int? Inasistencias { get; set; }
		[MaxLength(1)]
		[Column("MANEJOLOCALCTS")]
		[Display(Name="ManejoLocalCTS")]
		public string Manejolocalcts { get; set; }
		[MaxLength(3)]
		[Column("BANCO")]
		[Display(Name="Banco")]
		public string Banco { get; set; }
		[MaxLength(3)]
		[Column("TIPOCUENTACTS")]
		[Display(Name="TipoCuentaCTS")]
		public string Tipocuentacts { get; set; }
		[MaxLength(2)]
		[Column("MONEDACUENTACTS")]
		[Display(Name="MonedaCuentaCTS")]
		public string Monedacuentacts { get; set; }
		[MaxLength(20)]
		[Column("NUMEROCUENTACTS")]
		[Display(Name="NumeroCuentaCTS")]
		public string Numerocuentacts { get; set; }
		[MaxLength(1)]
		[Column("ESTADOCTS")]
		[Display(Name="EstadoCTS")]
		public string Estadocts { get; set; }
		[Column("TIPOCAMBIO")]
		[Display(Name="TipoCambio")]
		public decimal? Tipocambio { get; set; }
		[Column("MONTOLOCAL")]
		[Display(Name="MontoLocal")]
		public decimal? Montolocal { get; set; }
		[Column("MONTODOLAR")]
		[Display(Name="MontoDolar")]
		public decimal? Montodolar { get; set; }
		[MaxLength(2)]
		[Column("MONEDACTS")]
		[Display(Name="MonedaCTS")]
		public string Monedacts { get; set; }
		[MaxLength(1)]
		[Column("FLAGTIENEDETALLE")]
		[Display(Name="FlagTieneDetalle")]
		public string Flagtienedetalle { get; set; }
		[Column("RETENCIONJUDICIAL")]
		[Display(Name="RetencionJudicial")]
		public decimal? Retencionjudicial { get; set; }
		[Column("MONTOINTERES")]
		[Display(Name="MontoInteres")]
		public decimal? Montointeres { get; set; }
		[Column("INTERES")]
		[Display(Name="interes")]
		public decimal? Interes { get; set; }
		[Column("FECHACALCULO")]
		[Display(Name="FechaCalculo")]
		public DateTime? Fechacalculo { get; set; }
		[Column("TASAEFECTIVAANUAL")]
		[Display(Name="TasaEfectivaAnual")]
		public decimal? Tasaefectivaanual { get; set; }
		/// <summary>
		/// Unlike the other columns, Ultimousuario and Ultimafechamodif carry no Display attribute.
		/// </summary>
		[MaxLength(20)]
		[Column("ULTIMOUSUARIO")]
		public string Ultimousuario { get; set; }
		[Column("ULTIMAFECHAMODIF")]
		public DateTime? Ultimafechamodif { get; set; }
		#endregion
	}
	public class PrCtsPk
	{
	
		#region Propiedades de la tabla PR_CTS
		/// <summary>
		/// The three [Key] properties form a composite key. Each is also Required, so validation
		/// rejects a null Empleado or Numerocts even though their types are nullable.
		/// </summary>
		[Key]
		[MaxLength(8)]
		[Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
		[Column("COMPANIASOCIO")]
		[Display(Name="CompaniaSocio")]
		public string Companiasocio { get; set; }
		/// <summary>
		/// The [Key] attribute written at the end of the Empleado line applies to Numerocts, the
		/// next property.
		/// </summary>
		[Key]
		[Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
		[Column("EMPLEADO")]
		[Display(Name="Empleado")]
		public int? Empleado { get; set; }		[Key]
		[Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
		[Column("NUMEROCTS")]
		[Display(Name="NumeroCTS")]
		public int? Numerocts { get; set; }

		#endregion
		/// <summary>
		/// Returns the key in declaration order: Companiasocio, Empleado, Numerocts. For example,
		/// company "01", employee 15 and CTS 2 give {"01", 15, 2}. Null parts stay null in the
		/// array.
		/// </summary>
		public object[] obtenerArreglo()
		{
			object[] arreglo = new Object[3]{Companiasocio
			,Empleado
			,Numerocts
			};
			return arreglo;
		}

		
	}
}
