using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.proceso.dominio
{
    /// <summary>
    /// Audit entry: who used which process and function (row of BP_AUDITORIA).
    /// </summary>
    [Table("BP_AUDITORIA")]
    public class BpAuditoria : BpAuditoriaPk
    {
        ///<summary>
        /// Atributo que corresponde al campo: ID_PERIODO
        ///</summary>
        [Display(Name = "ID_PERIODO")]
        [MaxLength(8)]
        [Column("ID_PERIODO")]
        public string IdPeriodo { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: ID_TIPOPLANILLA
        ///</summary>
        [Display(Name = "ID_TIPOPLANILLA")]
        [MaxLength(2)]
        [Column("ID_TIPOPLANILLA")]
        public string IdTipoPlanilla { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: ID_SUCURSAL
        ///</summary>
        [Display(Name = "ID_SUCURSAL")]
        [MaxLength(4)]
        [Column("ID_SUCURSAL")]
        public string IdSucursal { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: ID_CENTROCOSTO
        ///</summary>
        [Display(Name = "ID_CENTROCOSTO")]
        [MaxLength(10)]
        [Column("ID_CENTROCOSTO")]
        public string IdCentrocosto { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: ID_COMPANIASOCIO
        ///</summary>
        [Display(Name = "ID_COMPANIASOCIO")]
        [MaxLength(8)]
        [Column("ID_COMPANIASOCIO")]
        public string IdCompaniasocio { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: CREACION_FECHA
        ///</summary>
        [Display(Name = "CREACION_FECHA")]
        [Column("CREACION_FECHA")]
        public DateTime? CreacionFecha { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: CREACION_USUARIO
        ///</summary>
        [Display(Name = "CREACION_USUARIO")]
        [MaxLength(20)]
        [Column("CREACION_USUARIO")]
        public string CreacionUsuario { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: CREACION_TERMINAL
        ///</summary>
        [Display(Name = "CREACION_TERMINAL")]
        [MaxLength(50)]
        [Column("CREACION_TERMINAL")]
        public string CreacionTerminal { get; set; }

        ///<summary>
        /// Atributo que corresponde al campo: MODIFICACION_FECHA
        ///</summary>
        [Display(Name = "MODIFICACION_FECHA")]
        [Column("MODIFICACION_FECHA")]
        public DateTime? ModificacionFecha { get; set; }

        public BpAuditoria()
        {

        }
    }
}
