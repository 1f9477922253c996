/*
 * Declares the five-column key of HR_ORGANIGRAMA_HIST_CAB: Companyowner, Ano, Unidadnegocio,
 * Secuencia and Fecha.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema; 

 
namespace net.ralbezo.spring.rrhh.dominio
{
    public class HrOrganigramaHistCabPk
    {
        /// <summary>
        /// All five properties are [Key] and [Required], so validation rejects a null in any of
        /// them, including the DateTime? Fecha. This class has no value constructor and no
        /// obtenerArreglo, so callers must set each property one by one.
        /// </summary>
        [Key]     [Display(Name = "COMPANYOWNER")]     [MaxLength(8)]     [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]     [Column("COMPANYOWNER")]       public string Companyowner { get; set; }        [Key]     [Display(Name = "ANO")]     [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]     [Column("ANO")]       public int? Ano { get; set; }        [Key]     [Display(Name = "UNIDADNEGOCIO")]     [MaxLength(8)]     [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]     [Column("UNIDADNEGOCIO")]       public string Unidadnegocio { get; set; }        [Key]     [Display(Name = "SECUENCIA")]     [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]     [Column("SECUENCIA")]       public int? Secuencia { get; set; }        [Key]     [Display(Name = "FECHA")]     [Required(ErrorMessage = " El campo {0} no puede estar vacio ")]     [Column("FECHA")]       public DateTime? Fecha { get; set; }            public HrOrganigramaHistCabPk() {}    }
}
