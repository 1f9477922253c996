/*
 * Maps a loan row of the PR_PRESTAMO table onto an entity whose four key columns come from
 * PrPrestamoPk, so the identity lives in the base class and every other column lives in this
 * subclass. Column attributes bind each property to its column, and MaxLength and Display supply
 * length limits and field names for validation. NotMapped members hold data kept only in memory: a
 * list of PrCuentacorriente entries, a DtoSolicitud and three helper values.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace net.ralbezo.spring.planilla.dominio;

using System;
using System.Collections.Generic;

using net.ralbezo.spring.planilla.dto;

[Table("PR_PRESTAMO")]
public class PrPrestamo : PrPrestamoPk
{
    /// <summary>
    /// Public field rather than property, and marked NotMapped, so the entries are not stored with
    /// the loan row. The constructor starts it as an empty list, so code can add to it without a
    /// null check unless something later assigns null.
    /// </summary>
    [NotMapped]
    public List<PrCuentacorriente> ListaCuentaCorriente;
    
    [Display(Name = "NumeroCuotas")]
    [Column("NUMEROCUOTAS")]
    public int? Numerocuotas { get; set; }

    [Display(Name = "PeriodoInicio")]
    [Column("PERIODOINICIO")]
    public string Periodoinicio { get; set; }

    [Display(Name = "FechaSolicitud")]
    [Column("FECHASOLICITUD")]
    public DateTime? Fechasolicitud { get; set; }

    [Display(Name = "FechaAprobacion")]
    [Column("FECHAAPROBACION")]
    public DateTime? Fechaaprobacion { get; set; }

    [Display(Name = "MonedaDocumento")]
    [MaxLength(2)]
    [Column("MONEDADOCUMENTO")]
    public string Monedadocumento { get; set; }

    [Display(Name = "MontoSolicitado")]
    [Column("MONTOSOLICITADO")]
    public decimal? Montosolicitado { get; set; }

    /// <summary>
    /// Interest is a double while every amount is a decimal, so arithmetic mixing them needs an
    /// explicit cast and carries binary floating-point rounding.
    /// </summary>
    [Display(Name = "InteresPrestamo")]
    [Column("INTERESPRESTAMO")]
    public double? Interesprestamo { get; set; }

    [Display(Name = "MontoPrestamo")]
    [Column("MONTOPRESTAMO")]
    public decimal? Montoprestamo { get; set; }

    [Display(Name = "MonedaPago")]
    [MaxLength(2)]
    [Column("MONEDAPAGO")]
    public string Monedapago { get; set; }

    [Display(Name = "MontoPagado")]
    [Column("MONTOPAGADO")]
    public decimal? Montopagado { get; set; }

    [Display(Name = "SaldoDeuda")]
    [Column("SALDODEUDA")]
    public decimal? Saldodeuda { get; set; }

    [Display(Name = "OtorgadoFlag")]
    [MaxLength(1)]
    [Column("OTORGADOFLAG")]
    public string Otorgadoflag { get; set; }

    [Display(Name = "TipoPago")]
    [MaxLength(1)]
    [Column("TIPOPAGO")]
    public string Tipopago { get; set; }

    [Display(Name = "NumeroCheque")]
    [Column("NUMEROCHEQUE")]
    public int? Numerocheque { get; set; }

    [Display(Name = "CuentaBancaria")]
    [MaxLength(15)]
    [Column("CUENTABANCARIA")]
    public string Cuentabancaria { get; set; }

    [Display(Name = "PreparadoPor")]
    [Column("PREPARADOPOR")]
    public int? Preparadopor { get; set; }

    [Display(Name = "AprobadoPor")]
    [Column("APROBADOPOR")]
    public int? Aprobadopor { get; set; }

    /// <summary>
    /// Separate from MotivoRechazo further down: this one maps MOTIVORECHAZO with at most 255
    /// characters, that one maps MOTIVO_RECHAZO with up to 5000. The two names differ only in
    /// letter case, so choose the property by its column.
    /// </summary>
    [Display(Name = "MotivoRechazo")]
    [MaxLength(255)]
    [Column("MOTIVORECHAZO")]
    public string Motivorechazo { get; set; }

    /// <summary>
    /// The loan amount, and below it the outstanding balance, each have three columns: a plain
    /// value plus local and foreign-currency values. Nothing in this class keeps them consistent,
    /// so code that updates one must update the others.
    /// </summary>
    [Display(Name = "MontoPrestamoLocal")]
    [Column("MONTOPRESTAMOLOCAL")]
    public decimal? Montoprestamolocal { get; set; }

    [Display(Name = "MontoPrestamoExtranjera")]
    [Column("MONTOPRESTAMOEXTRANJERA")]
    public decimal? Montoprestamoextranjera { get; set; }

    [Display(Name = "SaldoDeudaLocal")]
    [Column("SALDODEUDALOCAL")]
    public decimal? Saldodeudalocal { get; set; }

    [Display(Name = "SaldoDeudaExtranjera")]
    [Column("SALDODEUDAEXTRANJERA")]
    public decimal? Saldodeudaextranjera { get; set; }

    [Display(Name = "Voucher")]
    [MaxLength(12)]
    [Column("VOUCHER")]
    public string Voucher { get; set; }

    [Display(Name = "NumeroRecibo")]
    [MaxLength(12)]
    [Column("NUMERORECIBO")]
    public string Numerorecibo { get; set; }

    [Display(Name = "Comentario")]
    [MaxLength(255)]
    [Column("COMENTARIO")]
    public string Comentario { get; set; }

    [Display(Name = "Estado")]
    [MaxLength(1)]
    [Column("ESTADO")]
    public string Estado { get; set; }

    [Display(Name = "UltimoUsuario")]
    [MaxLength(20)]
    [Column("ULTIMOUSUARIO")]
    public string Ultimousuario { get; set; }

    [Display(Name = "UltimaFechaModif")]
    [Column("ULTIMAFECHAMODIF")]
    public DateTime? Ultimafechamodif { get; set; }

    [Display(Name = "TipoDocumentoRef")]
    [MaxLength(5)]
    [Column("TIPODOCUMENTOREF")]
    public string Tipodocumentoref { get; set; }

    [Display(Name = "DocumentoRef")]
    [MaxLength(20)]
    [Column("DOCUMENTOREF")]
    public string Documentoref { get; set; }

    [Display(Name = "Concepto")]
    [MaxLength(4)]
    [Column("CONCEPTO")]
    public string Concepto { get; set; }

    [Display(Name = "CODIGOPROCESO")]
    [MaxLength(2)]
    [Column("CODIGOPROCESO")]
    public string Codigoproceso { get; set; }

    [Display(Name = "NUMEROPROCESO")]
    [Column("NUMEROPROCESO")]
    public int? Numeroproceso { get; set; }

    [Display(Name = "NIVELAPROBACION")]
    [Column("NIVELAPROBACION")]
    public int? Nivelaprobacion { get; set; }

    /// <summary>
    /// Longer rejection text column; see Motivorechazo above for the 255-character one.
    /// </summary>
    [Display(Name = "MOTIVO_RECHAZO")]
    [MaxLength(5000)]
    [Column("MOTIVO_RECHAZO")]
    public string MotivoRechazo { get; set; }

    [NotMapped]
    public DtoSolicitud DtoSolicitud { get; set; }

    /// <summary>
    /// maximo, antiguo and auxComentario are NotMapped and start at 0 or null. They exist only on
    /// the object in memory and are not filled when the row is read.
    /// </summary>
    [NotMapped]
    public int maximo { get; set; }

    [NotMapped]
    public int antiguo { get; set; }

    [NotMapped]
    public string auxComentario { get; set; }
    
    /// <summary>
    /// Only initializes ListaCuentaCorriente; every mapped property stays null until set.
    /// </summary>
    public PrPrestamo()
    {
        ListaCuentaCorriente = new List<PrCuentacorriente>();
    }
}
