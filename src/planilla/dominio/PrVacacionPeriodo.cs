/*
 * Maps one row of table PR_VACACIONPERIODO. The three key columns come from the inherited
 * PrVacacionperiodoPk, and this class adds the year, month, day and payment amounts, status and
 * audit columns. The DataAnnotations attributes bind each property to its column and drive
 * validation, with Display names filling the {0} in Required messages. Properties marked NotMapped
 * stay in memory only and are never read from or written to the table.
 */
using System.ComponentModel.DataAnnotations; 
using System.ComponentModel.DataAnnotations.Schema;
using System;

namespace net.ralbezo.spring.planilla.dominio
{  
	[Table("PR_VACACIONPERIODO")]
	public class PrVacacionperiodo:PrVacacionperiodoPk
	{
		/// <summary>
		/// Ano is the only required column besides the inherited keys; a null value fails
		/// validation with the Display name substituted, as in " El campo Ano no puede estar vacio
		/// ".
		/// </summary>
		[Display(Name = "Ano")]
		[MaxLength(4)]
		[Required(ErrorMessage = " El campo {0} no puede estar vacio " )]
		[Column("ANO")]
		public string Ano {get;set;} 

		[Display(Name = "Mes")]
		[MaxLength(2)]
		[Column("MES")]
		public string Mes {get;set;} 

		/// <summary>
		/// All day and payment amounts are nullable decimals, so a null column reads back as null
		/// rather than zero.
		/// </summary>
		[Display(Name = "Derecho")]
		[Column("DERECHO")]
		public decimal? Derecho {get;set;} 

		[Display(Name = "PendientePeriodoAnterior")]
		[Column("PENDIENTEPERIODOANTERIOR")]
		public decimal? Pendienteperiodoanterior {get;set;} 

		[Display(Name = "DiasGozados")]
		[Column("DIASGOZADOS")]
		public decimal? Diasgozados {get;set;} 

		[Display(Name = "DiasTrabajados")]
		[Column("DIASTRABAJADOS")]
		public decimal? Diastrabajados {get;set;} 

		[Display(Name = "DiasNoGozados")]
		[Column("DIASNOGOZADOS")]
		public decimal? Diasnogozados {get;set;} 

		[Display(Name = "DiasPerdidos")]
		[Column("DIASPERDIDOS")]
		public decimal? Diasperdidos {get;set;} 

		[Display(Name = "PagosRealizados")]
		[Column("PAGOSREALIZADOS")]
		public decimal? Pagosrealizados {get;set;} 

		[Display(Name = "PendientesReales")]
		[Column("PENDIENTESREALES")]
		public decimal? Pendientesreales {get;set;} 

		[Display(Name = "PendientePagoAnterior")]
		[Column("PENDIENTEPAGOANTERIOR")]
		public decimal? Pendientepagoanterior {get;set;} 

		[Display(Name = "TotalUtilizados")]
		[Column("TOTALUTILIZADOS")]
		public decimal? Totalutilizados {get;set;} 

		[Display(Name = "Pendientes")]
		[Column("PENDIENTES")]
		public decimal? Pendientes {get;set;} 

		[Display(Name = "Estado")]
		[MaxLength(1)]
		[Column("ESTADO")]
		public string Estado {get;set;} 

		[Display(Name = "UltimoUsuario")]
		[MaxLength(20)]
		[Column("ULTIMOUSUARIO")]
		public string Ultimousuario {get;set;} 

		[Display(Name = "UltimaFechaModif")]
		[Column("ULTIMAFECHAMODIF")]
		public DateTime? Ultimafechamodif {get;set;} 

		[NotMapped]
		public bool AuxFlgPreparado { get; set;}

		[NotMapped]
		public string auxPeriodo {get;set;} 

		[NotMapped]
		public int winsertofila {get;set;} 

		public PrVacacionperiodo() 
		{
			AuxFlgPreparado = false;
		}

		public static string MSG_VACIO = "La entidad de negocio no debe estar vacía"; 
	}
}
