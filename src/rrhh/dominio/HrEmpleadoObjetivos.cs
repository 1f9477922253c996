using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace net.ralbezo.spring.rrhh.dominio
{
    /// <summary>
    /// Row of HR_EMPLEADO_OBJETIVOS. Its key is only company, employee and sequence, so an
    /// objective is not tied to an evaluation sequence or an evaluator.
    /// </summary>
    [Table("HR_EMPLEADO_OBJETIVOS")]
    public class HrEmpleadoObjetivos : HrEmpleadoObjetivosPk
    {
///<summary>
		/// Atributo que corresponde al campo: DESCRIPCION 
		///</summary>
		[Display(Name = "Descripcion")]
        [MaxLength(4000)]
        [Column("DESCRIPCION")]
		public string Descripcion { get; set; }


///<summary>
		/// Atributo que corresponde al campo: EVALUACION 
		///</summary>
		[Display(Name = "Evaluacion")]
        [MaxLength(4000)]
        [Column("EVALUACION")]
		public string Evaluacion { get; set; }


///<summary>
		/// Atributo que corresponde al campo: PESO 
		///</summary>
		[Display(Name = "Peso")]
        [Column("PESO")]
		public decimal? Peso { get; set; }


		/// <summary>
		/// Not stored in the table. A value set here is not saved and comes back null after
		/// reloading.
		/// </summary>
		[NotMapped]
		public decimal? Meta { get; set; }


		/// <summary>
		/// Also not stored. It must be filled in each time the object is built.
		/// </summary>
		[NotMapped]
		public string UnidadMedida { get; set; }


///<summary>
		/// Atributo que corresponde al campo: ESTADO 
		///</summary>
		[Display(Name = "Estado")]
        [MaxLength(1)]
        [Column("ESTADO")]
		public string Estado { get; set; }


///<summary>
		/// Atributo que corresponde al campo: ULTIMOUSUARIO 
		///</summary>
		[Display(Name = "UltimoUsuario")]
        [MaxLength(20)]
        [Column("ULTIMOUSUARIO")]
		public string Ultimousuario { get; set; }


///<summary>
		/// Atributo que corresponde al campo: ULTIMAFECHAMODIF 
		///</summary>
		[Display(Name = "UltimaFechaModif")]
        [Column("ULTIMAFECHAMODIF")]
		public DateTime? Ultimafechamodif { get; set; }

        /// <summary>
        /// Empty. The base constructor leaves the three key columns null.
        /// </summary>
        public HrEmpleadoObjetivos()
        {

        }

        
    }
}
