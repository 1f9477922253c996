/*
 * Queries and derives values for HrCapacitacion records through the query source from getCriteria,
 * narrowing it with chained Where filters before materializing with ToList. Two
 * obtenerCapacitacion overloads find a record by company, plan year and estado, plus either curso
 * or capacitacion, and both also require Flagevaluacion to be "S". Process numbers are looked up
 * and allocated as the current maximum plus one. Codes are built from a unit code and a padded
 * value from the named query hrcapacitacion.generarCodigo, and sumaPresupuesto totals two cost
 * columns for the current calendar year.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using net.ralbezo.spring.framework.constante;
using net.ralbezo.spring.framework.web.dao;
using net.ralbezo.spring.framework.web.dao.impl;
using net.ralbezo.spring.rrhh.dominio;
using net.ralbezo.spring.framework.core.dominio;

namespace net.ralbezo.spring.rrhh.dao.impl
{
    public class HrCapacitacionDaoImpl : GenericoDaoImpl<HrCapacitacion>
    {
        private IServiceProvider servicioProveedor;

        public HrCapacitacionDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor) : base(context, "hrcapacitacion")
        {
            servicioProveedor = _servicioProveedor;
        }

        /// <summary>
        /// Returns the first matching row, or null when none match; no ordering is applied, so
        /// which row comes first among several matches depends on the order the query returns them.
        /// </summary>
        public HrCapacitacion obtenerCapacitacion(string Companyowner, int anioplan, string estado, int? curso)
        {
            IQueryable<HrCapacitacion> criteria = getCriteria();
            criteria = criteria.Where(x => x.Companyowner == Companyowner);
            criteria = criteria.Where(x => x.Anioplan == anioplan);
            criteria = criteria.Where(x => x.Estado == estado);
            criteria = criteria.Where(x => x.Curso == curso);
            criteria = criteria.Where(x => x.Flagevaluacion == "S");
            List<HrCapacitacion> filteredRecord = criteria.ToList();
            if (filteredRecord.Count > 0)
            {
                return filteredRecord[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Uses the same filters as the curso overload, except that the course is matched by the
        /// capacitacion text; several matches still yield only the first row.
        /// </summary>
        public HrCapacitacion obtenerCapacitacion(string Companyowner, int anioplan, string estado, String capacitacion)
        {
            IQueryable<HrCapacitacion> criteria = getCriteria();
            criteria = criteria.Where(x => x.Companyowner == Companyowner);
            criteria = criteria.Where(x => x.Anioplan == anioplan);
            criteria = criteria.Where(x => x.Estado == estado);
            criteria = criteria.Where(x => x.Capacitacion == capacitacion);
            criteria = criteria.Where(x => x.Flagevaluacion == "S");
            List<HrCapacitacion> filteredRecord = criteria.ToList();
            if (filteredRecord.Count > 0)
            {
                return filteredRecord[0];
            }
            else
            {
                return null;
            }
        }

        public string generarCodigo(string unidadNegocioAsignadaCodigo)
        {
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();
            parametros.Add(new ParametroPersistenciaGenerico("unidad", ConstanteUtil.TipoDato.STRING, unidadNegocioAsignadaCodigo));

            // contar runs the named query with the unidad parameter; a null result becomes an
            // empty string through Convert.ToString, which is then padded to six zeros.
            int? correlativo = contar("hrcapacitacion.generarCodigo", parametros);

            string correlativoTexto = Convert.ToString(correlativo);
            // PadLeft only adds zeros up to six characters and never truncates: unit "U1" with 42
            // gives "U1000042", and with 1234567 gives "U11234567".
            return unidadNegocioAsignadaCodigo + correlativoTexto.PadLeft(6, '0');
        }

        public HrCapacitacion obtenerPorNumeroProceso(int? numeroProceso)
        {
            IQueryable<HrCapacitacion> criteria = getCriteria();
            criteria = criteria.Where(p => p.Numeroproceso == numeroProceso);
            List<HrCapacitacion> filteredRecord = criteria.ToList();
            // Requires exactly one match, so both no match and a duplicated process number return
            // null.
            if (filteredRecord.Count == 1)
            {
                return filteredRecord[0];
            }
            else
            {
                return null;
            }
        }

        public int obtenerNumeroProceso()
        {
            IQueryable<HrCapacitacion> criteria = getCriteria();
            // Nulls are removed and DefaultIfEmpty(0) keeps Max from failing on an empty table, so
            // an empty table yields 1 and existing numbers 5 and 7 yield 8.
            int numeroProceso = (criteria.Select(p => p.Numeroproceso)
                .Where(p => p != null) //se adiciona el Where para remover nullables
                .DefaultIfEmpty(0) //devuelve un Default (0) para poder obtener algún resultado y no tener error al obtener el máximo
                .Max() ?? 0) + 1;

            return numeroProceso;
        }
        public decimal? sumaPresupuesto(string Companyowner, string Centro_costo)
        {
            IQueryable<HrCapacitacion> criteria = getCriteria();
            criteria = criteria.Where(x => x.Companyowner == Companyowner);
            criteria = criteria.Where(x => x.Centrocosto == Centro_costo);
            criteria = criteria.Where(x => x.Estado != "R");
            criteria = criteria.Where(x => x.Estado != "N");
            // Only plans whose Anioplan equals the server's current calendar year are summed, and
            // rows with estado "R" or "N" are excluded.
            criteria = criteria.Where(x => x.Anioplan == DateTime.Today.Year);
            List<HrCapacitacion> lista = criteria.ToList();

            // Enumerable.Sum over double? skips null costs and returns 0 for an empty list, so a
            // record missing one cost still contributes the other.
            double? sumaCostoTotal = lista.Sum(x => x.Costototal);
            decimal? costoTotal = (decimal?)(sumaCostoTotal);

            double? sumaCostoEstimadoLocal = lista.Sum(x => x.CostoTotalEstimadoLocal);
            decimal? costoEstimadoLocal = (decimal?)(sumaCostoEstimadoLocal);

            if (costoTotal == null || costoEstimadoLocal == null)
            {
                return null;
            }
            else
            {
                return costoTotal + costoEstimadoLocal;
            }

        }
    }

}
