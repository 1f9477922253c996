/*
 * Holds one vacation period's figures together with the leave ranges already used in it. The
 * constructor truncates the decimal pending and entitled day counts to whole numbers. It then
 * sorts the used ranges by start date and numbers them 1, 2, 3 and so on. Each DtoRangoAprobado
 * works out its day count once, when it is built. diasAInsertar starts at zero, and the insert
 * dates keep their default until something sets them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Extensions.Logging;

namespace net.ralbezo.spring.planilla.servicio.validar
{
    public class DtoPeriodoVacacional
    {
        public int numeroPeriodo { get; set; }

        public int correspondePorPeriodo { get; set; }

        public int anio { get; set; }

        public int pendientesPorPeriodo { get; set; }

        public int diasAInsertar { get; set; }

        public DateTime inicioInsertar { get; set; }

        public DateTime finInsertar { get; set; }

        public List<DtoRangoAprobado> lstUtilizadosPorPeriodo { get; set; }

        public List<int> lstDiasDescanso { get; set; }

        public DtoPeriodoVacacional(int _numeroPeriodo, int _anio, decimal _pendientesPorPeriodo, decimal _correspondePorPeriodo, List<DtoRangoAprobado> _lstUtilizadosPorPeriodo, List<int> _lstDiasDescanso)
        {
            lstDiasDescanso = _lstDiasDescanso;
            numeroPeriodo = _numeroPeriodo;
            anio = _anio;
            // Math.Truncate drops the fraction toward zero, so 12.75 becomes 12 and -1.5 becomes
            // -1. Convert.ToInt32 alone would round half to even (12.5 to 12, 13.5 to 14). Values
            // outside the int range throw OverflowException.
            pendientesPorPeriodo = Convert.ToInt32(Math.Truncate(_pendientesPorPeriodo));
            correspondePorPeriodo = Convert.ToInt32(Math.Truncate(_correspondePorPeriodo));
            diasAInsertar = 0;
            // A null list makes the OrderBy below throw. The sorted list is a new list, but it
            // holds the same DtoRangoAprobado objects, so the caller's list sees the sequence
            // numbers too.
            lstUtilizadosPorPeriodo = _lstUtilizadosPorPeriodo;

            // Sorted oldest start first, so the sequence numbers below count from the oldest
            // range, as the property name says.
            lstUtilizadosPorPeriodo = lstUtilizadosPorPeriodo
                .OrderBy(rango => rango.inicio)
                .ToList();

            // Ranges starting 10 Mar, 2 Jan and 5 Feb get 3, 1 and 2. OrderBy is stable, so ranges
            // with equal starts keep their input order.
            int j = 1;
            foreach (DtoRangoAprobado x in lstUtilizadosPorPeriodo)
            {
                x.secuenciaIniciandoDesdeElMasAntiguo = j;
                j++;
            }
        }

        /// <summary>
        /// correspondePorPeriodo and the used ranges are not logged. The final ":" line marks the
        /// end of one period's block.
        /// </summary>
        public void logger(Microsoft.Extensions.Logging.ILogger logger)
        {
            logger.LogInformation("DtoPeriodoVacacional.numeroPeriodo :: {0}", this.numeroPeriodo);
            logger.LogInformation("DtoPeriodoVacacional.anio :: {0}", this.anio);
            logger.LogInformation("DtoPeriodoVacacional.pendientesPorPeriodo :: {0}", this.pendientesPorPeriodo);
            logger.LogInformation("DtoPeriodoVacacional.diasAInsertar :: {0}", this.diasAInsertar);
            logger.LogInformation("DtoPeriodoVacacional.inicioInsertar :: {0}", this.inicioInsertar);
            logger.LogInformation("DtoPeriodoVacacional.finInsertar :: {0}", this.finInsertar);
            logger.LogInformation(":");
        }
    }

    public class DtoRangoAprobado
    {
        /// <summary>
        /// Stays 0 until a DtoPeriodoVacacional constructor numbers the range.
        /// </summary>
        public int secuenciaIniciandoDesdeElMasAntiguo { get; set; } = 0;

        public DateTime inicio { get; set; }

        public DateTime fin { get; set; }

        public int dias { get; set; }

        public DtoRangoAprobado(DateTime _inicio, DateTime _fin)
        {
            this.inicio = _inicio;
            this.fin = _fin;
            // The day count is fixed here; setting inicio or fin later does not update it.
            this.dias = PrVacacionReglasServicioValidar.calcularDiasEntreFechas(inicio, fin);
        }
    }
}
