/*
 * Describes one factor of an evaluation template. It joins template, factor, area and weighting
 * data with string flags that mark which evaluation kinds the factor belongs to. All values are
 * plain settable properties with no logic.
 */
namespace net.ralbezo.spring.rrhh.dominio.dto
{
    public class DtoFactoresPlantilla
    {
        public string Plantilla { get; set; }
        public string FlagConcepto { get; set; }
        public string FlagCalificacion { get; set; }

        public string Descripcion { get; set; }
        public int? Factor { get; set; }
        public int? OrdenPlantilla { get; set; }
        /// <summary>
        /// Factor weights are int?, while the area weight is decimal? and the expected minimum is
        /// float?, so mixing them in arithmetic needs explicit conversions.
        /// </summary>
        public int? PonderacionFactor { get; set; }
        public int? FactorParticipacion { get; set; }
        public string Area { get; set; }
        public string DescripcionArea { get; set; }
        public decimal? PonderacionArea { get; set; }
        public string FlagPotencial { get; set; }
        public string FlagCompetencia { get; set; }
        public string FlagDesempenio { get; set; }
        public string DescripcionFactor { get; set; }
        public string ExplicacionFactor { get; set; }
        public decimal? ValorRequerido { get; set; }
        public float? ValorMinimoEsperado { get; set; }
        public decimal? CfMinimo { get; set; }
        public decimal? CfMaximo { get; set; }
        public string Tipo { get; set; }
    }


}
