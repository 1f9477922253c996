/*
 * Maps rows of table PR_CUENTACORRIENTE through data annotations, as a key class plus a derived
 * entity carrying installment amounts, balances, status and audit columns. The key has five
 * required parts: company, employee, period, loan type and loan number. obtenerArreglo returns
 * those five values in that order for use as one key array.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace net.ralbezo.spring.planilla.dominio
{
	[Table("PR_CUENTACORRIENTE")]
	public class PrCuentacorriente : PrCuentacorrientePk    {
	
		#region Propiedades de la tabla PR_CUENTACORRIENTE
		/// <summary>
		/// All amounts are nullable decimals, so a NULL column value maps to null rather than zero.
		/// </summary>
		[Column("CUOTAPAGO")]
		[Display(Name="CuotaPago")]
		public decimal? Cuotapago { get; set; }
		[Column("SALDOINICIAL")]
		[Display(Name="SaldoInicial")]
		public decimal? Saldoinicial { get; set; }
		[Column("MONTODESCUENTO")]
		[Display(Name="MontoDescuento")]
		public decimal? Montodescuento { get; set; }
		[Column("MONTOEFECTIVO")]
		[Display(Name="MontoEfectivo")]
		public decimal? Montoefectivo { get; set; }
		[Column("SALDOFINAL")]
		[Display(Name="SaldoFinal")]
		public decimal? Saldofinal { get; set; }
		[Column("CUOTAFINDEMES")]
		[Display(Name="CuotaFindeMes")]
		public decimal? Cuotafindemes { get; set; }
		[Column("CUOTAGRATIFICACION")]
		[Display(Name="CuotaGratificacion")]
		public decimal? Cuotagratificacion { get; set; }
		[Column("CUOTAQUINCENA")]
		[Display(Name="CuotaQuincena")]
		public decimal? Cuotaquincena { get; set; }
		[Column("CUOTAUTILIDADES")]
		[Display(Name="CuotaUtilidades")]
		public decimal? Cuotautilidades { get; set; }
		[MaxLength(1)]
		[Column("ESTADO")]
		[Display(Name="Estado")]
		public string Estado { get; set; }
		[MaxLength(20)]
		[Column("ULTIMOUSUARIO")]
		[Display(Name="ULTIMOUSUARIO")]
		public string Ultimousuario { get; set; }
		[Column("ULTIMAFECHAMODIF")]
		[Display(Name="ULTIMAFECHAMODIF")]
		public DateTime? Ultimafechamodif { get; set; }
		/// <summary>
		/// FlagTipoProcesoCta and TipoProcesoCta keep mixed-case names in both property and column,
		/// unlike the uppercase column names used elsewhere.
		/// </summary>
		[MaxLength(1)]
		[Column("FlagTipoProcesoCta")]
		[Display(Name="FlagTipoProcesoCta")]
		public string FlagTipoProcesoCta { get; set; }
		[MaxLength(255)]
		[Column("TipoProcesoCta")]
		[Display(Name="TipoProcesoCta")]
		public string TipoProcesoCta { get; set; }
		#endregion
	}
	public class PrCuentacorrientePk
	{
	
		#region Propiedades de la tabla PR_CUENTACORRIENTE
		[Key]
		[MaxLength(8)]
		[Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
		[Column("COMPANIASOCIO")]
		[Display(Name="CompaniaSocio")]
		public string Companiasocio { get; set; }
		[Key]
		[Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
		[Column("EMPLEADO")]
		[Display(Name="Empleado")]
		public int? Empleado { get; set; }
		/// <summary>
		/// Periodo is text of up to eight characters, not a date.
		/// </summary>
		[Key]
		[MaxLength(8)]
		[Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
		[Column("PERIODO")]
		[Display(Name="Periodo")]
		public string Periodo { get; set; }
		/// <summary>
		/// The [Key] attribute after the Tipoprestamo property applies to Nroprestamo on the next
		/// line.
		/// </summary>
		[Key]
		[MaxLength(4)]
		[Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
		[Column("TIPOPRESTAMO")]
		[Display(Name="TipoPrestamo")]
		public string Tipoprestamo { get; set; }		[Key]
		[Required(ErrorMessage = " El campo {0} no puede estar vacio ")]
		[Column("NROPRESTAMO")]
		[Display(Name="NroPrestamo")]
		public int? Nroprestamo { get; set; }

		#endregion
		/// <summary>
		/// The order matters: Companiasocio, Empleado, Periodo, Tipoprestamo, Nroprestamo, which
		/// matches the declaration order of the key properties.
		/// </summary>
		public object[] obtenerArreglo()
		{
			object[] arreglo = new Object[5]{Companiasocio
			,Empleado
			,Periodo
			,Tipoprestamo
			,Nroprestamo
			};
			return arreglo;
		}

		
	}
}
