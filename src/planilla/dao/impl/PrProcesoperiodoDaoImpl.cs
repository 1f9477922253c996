/*
 * Reads payroll process-period rows for a company and turns them into text: a "dd/MM/yyyy al
 * dd/MM/yyyy" span covering every row that matches a process type, period and company, and a week
 * label fetched through a named query. The span is computed in memory from a filtered LINQ query.
 * The week lookup reads through the inherited _reader and calls dispose() once all rows are read,
 * the same read-then-dispose order every reading method in these classes follows.
 */
using net.ralbezo.spring.framework.constante;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.core.dominio.filtro;
using net.ralbezo.spring.framework.web.dao;
using net.ralbezo.spring.framework.web.dao.impl;
using net.ralbezo.spring.planilla.dominio;
using System;
using System.Collections.Generic;
using System.Linq;

namespace net.ralbezo.spring.planilla.dao.impl
{
    public class PrProcesoperiodoDaoImpl : GenericoDaoImpl<PrProcesoperiodo>
    {
       
        private IServiceProvider servicioProveedor;

        public PrProcesoperiodoDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor)
            : base(context, "prprocesoperiodo")
        {
            servicioProveedor = _servicioProveedor;
        }

        /// <summary>
        /// The result is typed Object but is always a string; it is an empty string when no row
        /// matches all three filters.
        /// </summary>
        public Object listarPeriodosBoleta(string tipoproceso, string periodo, string companiasocio)
        {
            // The three Where calls are combined with AND and nothing runs until ToList.
            var query = getCriteria();
            query = query.Where(p => p.Tipoproceso == tipoproceso);
            query = query.Where(p => p.Periodo == periodo);
            query = query.Where(p => p.Companiasocio == companiasocio);

            List<PrProcesoperiodo> lst = query.ToList();

            if (lst.Count == 0)
            {
                return "";
            }

            DateTime? fechainicio = null;
            DateTime? fechafin = null;

            // The start is the earliest Fechadesde and the end the latest Fechahasta. Rows from
            // 01/03 to 15/03 and 16/03 to 31/03 give "01/03/yyyy al 31/03/yyyy".
            for (int i = 0; i < lst.Count; i++)
            {
                // The first row seeds both bounds; later rows replace them only when they start
                // earlier or end later.
                if (!fechainicio.HasValue)
                {
                    fechainicio = lst[i].Fechadesde;
                }
                else if (lst[i].Fechadesde < fechainicio)
                {
                    fechainicio = lst[i].Fechadesde;
                }

                if (!fechafin.HasValue)
                {
                    fechafin = lst[i].Fechahasta;
                }
                else if (fechafin.Value.CompareTo(lst[i].Fechahasta) < 0)
                {
                    //Si la fecha de lst[i].Fechaperiodohasta es mayor a la Fechaperiodohasta
                    fechafin = lst[i].Fechahasta;
                }
            }
            // A bound that never got a value becomes an empty string, so the result can read
            // "01/03/yyyy al " with an empty end.
            string desde = fechainicio.HasValue ?fechainicio.Value.ToString("dd/MM/yyyy"):"";
            string hasta = fechafin.HasValue ?fechafin.Value.ToString("dd/MM/yyyy"):"";

            return (desde + " al " + hasta);
        }


        /// <summary>
        /// Flattens the composite key into the value array the base lookup takes.
        /// </summary>
        public PrProcesoperiodo obtenerPorId(PrProcesoperiodoPk pk)
        {
            return base.obtenerPorId(pk.obtenerArreglo());
        }

        /// <summary>
        /// The value is overwritten on every row with a non-null first column, so the last such row
        /// wins; it stays empty when there are no rows or every value is null.
        /// </summary>
        public string obtenerSemana(string tipoproceso, string periodo, string planilla)
        {
            string semana = "";
            List<ParametroPersistenciaGenerico> listaParametro = new List<ParametroPersistenciaGenerico>();
            listaParametro.Add(new ParametroPersistenciaGenerico("p_proceso", ConstanteUtil.TipoDato.TEXTO, tipoproceso));
            listaParametro.Add(new ParametroPersistenciaGenerico("p_periodo", ConstanteUtil.TipoDato.TEXTO, periodo));
            listaParametro.Add(new ParametroPersistenciaGenerico("p_planilla", ConstanteUtil.TipoDato.TEXTO, planilla));
            _reader = listarPorQuery("prprocesoperiodo.obtenerSemana", listaParametro);
            while (_reader.Read())
            {
                if (!_reader.IsDBNull(0))
                {
                    semana = _reader.GetString(0);
                }
            }
            dispose();
            return semana;
        }
    }
}
