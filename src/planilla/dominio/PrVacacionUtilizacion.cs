/*
 * Maps one row of PR_VACACIONUTILIZACION, a use of vacation days within a period, keyed by the
 * inherited PrVacacionutilizacionPk, which adds a sequence to the period key. Its columns cover
 * the date range, type, day counts, approval and process data, a rejection reason and audit
 * fields, each bound and length-checked through DataAnnotations.
 */
using System.ComponentModel.DataAnnotations; 
using System.ComponentModel.DataAnnotations.Schema;
using System;

namespace net.ralbezo.spring.planilla.dominio
{  
	[Table("PR_VACACIONUTILIZACION")]
	public class PrVacacionutilizacion:PrVacacionutilizacionPk
	{
		[Display(Name = "FechaInicio")]
		[Column("FECHAINICIO")]
		public DateTime? Fechainicio {get;set;} 

		[Display(Name = "FechaFin")]
		[Column("FECHAFIN")]
		public DateTime? Fechafin {get;set;} 

		[Display(Name = "TipoUtilizacion")]
		[MaxLength(3)]
		[Column("TIPOUTILIZACION")]
		public string Tipoutilizacion {get;set;} 

		/// <summary>
		/// Stored as a nullable double, unlike the decimal day amounts on PrVacacionperiodo, so
		/// arithmetic mixing the two needs an explicit conversion.
		/// </summary>
		[Display(Name = "DiasUtilizacion")]
		[Column("DIASUTILIZACION")]
		public double? Diasutilizacion {get;set;} 

		[Display(Name = "UltimoUsuario")]
		[MaxLength(20)]
		[Column("ULTIMOUSUARIO")]
		public string Ultimousuario {get;set;} 

		[Display(Name = "UltimaFechaModif")]
		[Column("ULTIMAFECHAMODIF")]
		public DateTime? Ultimafechamodif {get;set;} 

		[Display(Name = "NumeroSolicitud")]
		[Column("NUMEROSOLICITUD")]
		public int? Numerosolicitud {get;set;} 

		[Display(Name = "DiasUtiles")]
		[Column("DIASUTILES")]
		public int? Diasutiles {get;set;} 

		[Display(Name = "ESTADO")]
		[MaxLength(1)]
		[Column("ESTADO")]
		public string Estado {get;set;} 

		[Display(Name = "CODIGOPROCESO")]
		[MaxLength(2)]
		[Column("CODIGOPROCESO")]
		public string Codigoproceso {get;set;} 

		/// <summary>
		/// The only required column outside the key; validation rejects a null value with " El
		/// campo NUMEROPROCESO no puede estar vacio ".
		/// </summary>
		[Display(Name = "NUMEROPROCESO")]
		[Required(ErrorMessage = " El campo {0} no puede estar vacio " )]
		[Column("NUMEROPROCESO")]
		public int? Numeroproceso {get;set;} 

		[Display(Name = "NIVELAPROBACION")]
		[Column("NIVELAPROBACION")]
		public int? Nivelaprobacion {get;set;} 

		[Display(Name = "MOTIVO_RECHAZO")]
		[MaxLength(5000)]
		[Column("MOTIVO_RECHAZO")]
		public string MotivoRechazo {get;set;} 

		[Display(Name = "FlagValidacion")]
		[MaxLength(1)]
		[Column("FLAGVALIDACION")]
		public string Flagvalidacion {get;set;} 

		/// <summary>
		/// In-memory helper values marked NotMapped, so they are never persisted.
		/// </summary>
		[NotMapped]
		public bool AuxFlgPreparado { get; set;}

		[NotMapped]
		public string UtilizacionAux {get;set;} 

		[NotMapped]
		public double? DiasutilizacionAux {get;set;} 


		public PrVacacionutilizacion() 
		{
			AuxFlgPreparado = false;
		}

		public static string MSG_VACIO = "La entidad de negocio no debe estar vacía"; 
	}
}
