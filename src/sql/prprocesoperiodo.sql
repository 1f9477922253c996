-- Named queries of PrProcesoperiodoDaoImpl (prefix "prprocesoperiodo").

-- name: obtenerSemana
SELECT semana FROM pr_procesosemana
WHERE tipoproceso = :p_proceso AND periodo = :p_periodo AND tipoplanilla = :p_planilla
