using net.ralbezo.spring.framework.constante;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.planilla.dominio;

namespace net.ralbezo.spring.planilla.dao.impl
{
    /// <summary>
    /// The half of PrVacacionperiodoDaoImpl that prepares an employee's periods and works out their totals.
    /// </summary>
    public partial class PrVacacionperiodoDaoImpl
    {
        /// <summary>
        /// Marks each period not yet prepared as prepared, giving it diasDefecto days of right when it
        /// has none and its year is not before periodoDesdeDerecho. The first period (lowest number)
        /// carries in winsertofila how many were prepared now, which asks for the totals to be
        /// recomputed. Null when the employee has no period.
        /// </summary>
        public List<PrVacacionperiodo> wfPrepararPeriodos(UsuarioActual usuarioActual, int diasDefecto, string periodoDesdeDerecho, List<PrVacacionperiodo> lista)
        {
            if (lista == null || lista.Count == 0)
            {
                return null;
            }
            lista = lista.OrderBy(p => p.Numeroperiodo).ToList();
            int preparados = 0;
            foreach (PrVacacionperiodo periodo in lista.Where(p => !p.AuxFlgPreparado))
            {
                if (periodo.Derecho == null && string.Compare(periodo.Ano + periodo.Mes, periodoDesdeDerecho, StringComparison.Ordinal) >= 0)
                {
                    periodo.Derecho = diasDefecto;
                }
                periodo.AuxFlgPreparado = true;
                preparados++;
            }
            lista[0].winsertofila = preparados;
            return lista;
        }

        /// <summary>
        /// Totals of one period: the usages and payments of that period not voided, the days pending from
        /// the period before, and what is still pending. Returns that period, changed in the list. The
        /// lists handed in may hold another period's rows only (wfInitListarPorEmpleado loads the highest
        /// period's), so each period reads its own usages and payments.
        /// </summary>
        public PrVacacionperiodo wfActualizartotales(List<PrVacacionperiodo> lista, int numeroPeriodo, int empleado,
            List<PrVacacionpago> pagos, List<PrVacacionutilizacion> utilizaciones)
        {
            PrVacacionperiodo periodo = lista.FirstOrDefault(p => p.Numeroperiodo == numeroPeriodo && p.Empleado == empleado);
            if (periodo == null)
            {
                return null;
            }
            pagos = prVacacionpagoDao.listaPrVacacionPago(empleado, periodo.Companiasocio, numeroPeriodo);
            utilizaciones = prVacacionutilizacionDao.listarPrVacacionUtilizacion(empleado, periodo.Companiasocio, numeroPeriodo);
            PrVacacionperiodo anterior = lista.Where(p => p.Numeroperiodo < numeroPeriodo && p.Empleado == empleado)
                .OrderByDescending(p => p.Numeroperiodo).FirstOrDefault();
            decimal utilizados = (decimal)utilizaciones
                .Where(u => u.Estado != ConstanteEstadoGenerico.INACTIVO)
                .Sum(u => u.Diasutilizacion ?? 0);
            decimal pagados = pagos
                .Where(p => p.Estado != ConstanteEstadoGenerico.INACTIVO)
                .Sum(p => p.Diaspago ?? 0);
            periodo.Pendienteperiodoanterior = anterior?.Pendientes ?? 0;
            periodo.Totalutilizados = utilizados + pagados;
            periodo.Diasgozados = utilizados;
            periodo.Pagosrealizados = pagados;
            periodo.Pendientes = (periodo.Derecho ?? 0) - periodo.Totalutilizados - (periodo.Diasperdidos ?? 0);
            periodo.Pendientesreales = periodo.Pendientes + periodo.Pendienteperiodoanterior;
            return periodo;
        }
    }
}
