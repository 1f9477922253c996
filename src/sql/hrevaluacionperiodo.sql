-- Named queries of HrEvaluacionperiodoDaoImpl (prefix hrevaluacionperiodo).

-- name: obtenerListaEvaluaciones
-- The periods in which the person :evaluados has evaluations to do.
SELECT p.companyowner, CAST(p.secuenciaeval AS integer), CAST(c.descripcion AS varchar(200)), p.periodo, p.descripcion,
       p.fechainicio, p.fechafin, p.fechaplaninicio, p.fechaplanfin, p.fecharealinicio, p.fecharealfin,
       p.ultimousuario, p.ultimafechamodif, p.estado, p.estadoproceso,
       CAST(CASE p.estado WHEN 'A' THEN 'ACTIVO' WHEN 'I' THEN 'INACTIVO' ELSE p.estado END AS varchar(20)),
       CAST(p.secuenciaevalant AS integer)
FROM hr_evaluacionperiodo p
LEFT JOIN companiamast c ON c.companiasocio = p.companyowner
WHERE EXISTS (SELECT 1 FROM hr_evaluacionempleado e
              WHERE e.companyowner = p.companyowner AND e.secuenciaeval = p.secuenciaeval
                AND e.empleadoevaluador = :evaluados)
ORDER BY p.companyowner, p.secuenciaeval DESC

-- name: obtenerListaVerEvaluaciones
-- The periods in which the employee :p_id_empleado has an evaluation to view.
SELECT p.companyowner, CAST(p.secuenciaeval AS integer), CAST(c.descripcion AS varchar(200)), p.periodo, p.descripcion,
       p.fechainicio, p.fechafin, p.fechaplaninicio, p.fechaplanfin, p.fecharealinicio, p.fecharealfin,
       p.ultimousuario, p.ultimafechamodif, p.estado, p.estadoproceso,
       CAST(CASE p.estado WHEN 'A' THEN 'ACTIVO' WHEN 'I' THEN 'INACTIVO' ELSE p.estado END AS varchar(20)),
       CAST(p.secuenciaevalant AS integer)
FROM hr_evaluacionperiodo p
LEFT JOIN companiamast c ON c.companiasocio = p.companyowner
WHERE EXISTS (SELECT 1 FROM hr_evaluacionempleado e
              WHERE e.companyowner = p.companyowner AND e.secuenciaeval = p.secuenciaeval
                AND e.empleado = :p_id_empleado)
ORDER BY p.companyowner, p.secuenciaeval DESC

-- name: contarEvaluacionesPaginacion
SELECT CAST(COUNT(*) AS integer) FROM hr_evaluacionperiodo

-- name: listarEvaluacionesPaginacion
SELECT p.companyowner, CAST(p.secuenciaeval AS integer), p.periodo, p.descripcion, p.fechainicio, p.fechafin,
       CAST('N' AS varchar(1)), p.estado, p.estadoproceso, CAST(c.descripcion AS varchar(200))
FROM hr_evaluacionperiodo p
LEFT JOIN companiamast c ON c.companiasocio = p.companyowner
ORDER BY p.companyowner, p.secuenciaeval

-- name: obtenerListaRangoColores
-- The colour bands of result type :par_tipo in period :par_secuencia for position :par_puesto.
SELECT CAST(r.codigopuesto AS integer), CAST(r.tipo AS integer), CAST(r.secuenciaeval AS integer),
       CAST(r.secuenciatipo AS integer), r.descripcion, CAST(r.valor AS numeric), r.comentarios,
       CAST(r.color AS integer), CAST(r.valorinicial AS numeric)
FROM hr_rangocolores r
WHERE r.tipo = :par_tipo AND r.secuenciaeval = :par_secuencia AND r.codigopuesto = :par_puesto
ORDER BY r.valorinicial, r.secuenciatipo
