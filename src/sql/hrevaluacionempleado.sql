-- Named queries of HrEvaluacionempleadoDaoImpl (prefix hrevaluacionempleado).
-- Names come from personamast, cost centres from centrocostosmast, the employee's operating unit
-- from empleadomast and the column flags from hr_evaluacionseguridad (the row of the evaluation's
-- evaluator type).

-- name: listaSr
-- The employees :p_evaluador evaluates in company :p_compania and period :p_secuenciaEval.
SELECT CAST(e.empleado AS integer), CAST(pe.nombrecompleto AS varchar(200)), CAST(e.secuenciaeval AS integer),
       COALESCE(e.periodo, p.periodo), CAST(NULL AS varchar(1)),
       CAST(e.totalpuntosfuncion AS numeric), CAST(e.totalpuntosmetas AS numeric), CAST(NULL AS numeric),
       e.companyowner, e.fechaevaluacion, e.estado, e.centrocostos, CAST(cc.descripcion AS varchar(200)),
       CAST(NULL AS varchar(20)), CAST(NULL AS varchar(20)), CAST(pv.nombrecompleto AS varchar(200)),
       CAST(CASE e.estado WHEN 'EV' THEN 'EN EVALUACION' WHEN 'CE' THEN 'COMPLETADA' ELSE e.estado END AS varchar(20)),
       e.tipoevaluador, CAST(pe.documento AS varchar(20)), em.unidadoperativa,
       s.competenciaver, s.funcionver, s.metaver, s.objetivover,
       CAST(NULL AS varchar(1)), CAST(NULL AS varchar(1)), CAST(NULL AS varchar(1)),
       CAST(NULL AS varchar(1)), CAST(NULL AS varchar(1)), CAST(NULL AS varchar(1)),
       s.faltaver, s.desempenover, s.capacitacionver, s.accionver,
       CAST(e.totalpuntos AS double precision), CAST(NULL AS double precision)
FROM hr_evaluacionempleado e
LEFT JOIN hr_evaluacionperiodo p ON p.companyowner = e.companyowner AND p.secuenciaeval = e.secuenciaeval
LEFT JOIN personamast pe ON pe.persona = e.empleado
LEFT JOIN personamast pv ON pv.persona = e.empleadoevaluador
LEFT JOIN empleadomast em ON em.empleado = e.empleado AND em.companiasocio = COALESCE(e.companiaempleado, e.companyowner)
LEFT JOIN centrocostosmast cc ON cc.centrocosto = e.centrocostos
LEFT JOIN hr_evaluacionseguridad s ON s.companyowner = e.companyowner AND s.secuenciaeval = e.secuenciaeval AND s.tipoevaluador = e.tipoevaluador
WHERE e.companyowner = :p_compania AND e.secuenciaeval = :p_secuenciaEval AND e.empleadoevaluador = :p_evaluador
ORDER BY pe.nombrecompleto, e.empleado

-- name: obtenerFechaMaxAccionMejora
-- The latest evaluation date among the evaluations with improvement actions in the period
-- (of the evaluator :p_evaluador, or of every evaluator when it is null).
SELECT MAX(e.fechaevaluacion)
FROM hr_evaluacionempleado e
WHERE e.companyowner = :p_evaluadoCompania AND e.secuenciaeval = :p_secuenciaEval
  AND (CAST(:p_evaluador AS integer) IS NULL OR e.empleadoevaluador = :p_evaluador)
  AND EXISTS (SELECT 1 FROM hr_empleadoacciones a
              WHERE a.companyowner = e.companyowner AND a.secuenciaeval = e.secuenciaeval
                AND a.empleado = e.empleado AND a.empleadoevaluador = e.empleadoevaluador)

-- name: obtenerFechaAccionMejoraPorEmpleado
-- The same date for the evaluations of one evaluator type.
SELECT MAX(e.fechaevaluacion)
FROM hr_evaluacionempleado e
WHERE e.companyowner = :p_evaluadoCompania AND e.secuenciaeval = :p_secuenciaEval
  AND e.tipoevaluador = :p_tipoevaluador
  AND EXISTS (SELECT 1 FROM hr_empleadoacciones a
              WHERE a.companyowner = e.companyowner AND a.secuenciaeval = e.secuenciaeval
                AND a.empleado = e.empleado AND a.empleadoevaluador = e.empleadoevaluador)

-- name: objetivoempleado
-- The objectives of evaluated employee :par_empleado in the evaluation by :par_evaluador.
SELECT CAST(o.empleado AS integer), o.companyowner, CAST(o.objetivo AS integer), CAST(o.secuenciaeval AS integer),
       CAST(o.empleadoevaluador AS integer), o.descripcion, CAST(o.peso AS numeric), CAST(o.calificacion AS numeric),
       o.comentarios
FROM hr_eval_empleado_objetivos o
WHERE o.companyowner = :par_companyowner AND o.empleado = :par_empleado
  AND o.secuenciaeval = :par_secuenciaeval AND o.empleadoevaluador = :par_evaluador
ORDER BY o.objetivo

-- name: listarPorUnidadOperativa
-- The evaluations in company :p_compania (and period :p_secuenciaEval, all when null) whose
-- evaluated employee belongs to the operating unit of :p_evaluado.
SELECT CAST(e.empleado AS integer), CAST(pe.nombrecompleto AS varchar(200)), CAST(e.secuenciaeval AS integer),
       COALESCE(e.periodo, p.periodo), CAST(NULL AS numeric), CAST(e.totalpuntos AS double precision),
       CAST(e.totalpuntosfuncion AS numeric), CAST(e.totalpuntosmetas AS numeric), CAST(NULL AS numeric),
       e.companyowner, e.fechaevaluacion, e.estado, e.centrocostos, CAST(cc.descripcion AS varchar(200)),
       CAST(NULL AS varchar(20)), CAST(NULL AS varchar(20)), CAST(pv.nombrecompleto AS varchar(200)),
       CAST(CASE e.estado WHEN 'EV' THEN 'EN EVALUACION' WHEN 'CE' THEN 'COMPLETADA' ELSE e.estado END AS varchar(20)),
       e.tipoevaluador, CAST(e.empleadoevaluador AS integer),
       s.competenciaver, s.funcionver, s.metaver, s.objetivover
FROM hr_evaluacionempleado e
LEFT JOIN hr_evaluacionperiodo p ON p.companyowner = e.companyowner AND p.secuenciaeval = e.secuenciaeval
LEFT JOIN personamast pe ON pe.persona = e.empleado
LEFT JOIN personamast pv ON pv.persona = e.empleadoevaluador
JOIN empleadomast em ON em.empleado = e.empleado AND em.companiasocio = COALESCE(e.companiaempleado, e.companyowner)
LEFT JOIN centrocostosmast cc ON cc.centrocosto = e.centrocostos
LEFT JOIN hr_evaluacionseguridad s ON s.companyowner = e.companyowner AND s.secuenciaeval = e.secuenciaeval AND s.tipoevaluador = e.tipoevaluador
WHERE e.companyowner = :p_compania
  AND (CAST(:p_secuenciaEval AS integer) IS NULL OR e.secuenciaeval = :p_secuenciaEval)
  AND em.unidadoperativa = (SELECT u.unidadoperativa FROM empleadomast u
                            WHERE u.empleado = :p_evaluado AND u.companiasocio = :p_compania)
ORDER BY e.secuenciaeval, pe.nombrecompleto, e.empleado, e.empleadoevaluador

-- name: listarConformidad
-- The sign-off list: the evaluations in company :p_compania, filtered by period, evaluator and
-- operating unit when given; the page starts at record :p_numpagina (0 = first) and holds
-- :p_numregistros rows; column 21 is the total of rows found.
SELECT e.companyowner, CAST(e.secuenciaeval AS integer), CAST(e.empleado AS integer), CAST(e.empleadoevaluador AS integer),
       e.flagpresento, CAST(pe.nombrecompleto AS varchar(200)), COALESCE(e.periodo, p.periodo),
       CAST(NULL AS numeric), CAST(e.totalpuntos AS numeric), CAST(e.totalpuntosfuncion AS numeric),
       CAST(e.totalpuntosmetas AS numeric), CAST(NULL AS numeric), e.fechaevaluacion, e.estado, e.centrocostos,
       CAST(cc.descripcion AS varchar(200)), CAST(NULL AS varchar(20)), CAST(pv.nombrecompleto AS varchar(200)),
       e.tipoevaluador, CAST(NULL AS varchar(20)), CAST(NULL AS varchar(1)), CAST(COUNT(*) OVER () AS integer),
       CAST(CASE e.estado WHEN 'EV' THEN 'EN EVALUACION' WHEN 'CE' THEN 'COMPLETADA' ELSE e.estado END AS varchar(20)),
       s.competenciaver, s.funcionver, s.metaver, s.objetivover
FROM hr_evaluacionempleado e
LEFT JOIN hr_evaluacionperiodo p ON p.companyowner = e.companyowner AND p.secuenciaeval = e.secuenciaeval
LEFT JOIN personamast pe ON pe.persona = e.empleado
LEFT JOIN personamast pv ON pv.persona = e.empleadoevaluador
LEFT JOIN empleadomast em ON em.empleado = e.empleado AND em.companiasocio = COALESCE(e.companiaempleado, e.companyowner)
LEFT JOIN centrocostosmast cc ON cc.centrocosto = e.centrocostos
LEFT JOIN hr_evaluacionseguridad s ON s.companyowner = e.companyowner AND s.secuenciaeval = e.secuenciaeval AND s.tipoevaluador = e.tipoevaluador
WHERE e.companyowner = :p_compania
  AND (CAST(:p_secuenciaEval AS integer) IS NULL OR e.secuenciaeval = :p_secuenciaEval)
  AND (CAST(:p_evaluador AS integer) IS NULL OR e.empleadoevaluador = :p_evaluador)
  AND (CAST(:p_unidad AS varchar(4)) IS NULL OR em.unidadoperativa = :p_unidad)
ORDER BY pe.nombrecompleto, e.empleado, e.secuenciaeval, e.empleadoevaluador
OFFSET COALESCE(:p_numpagina, 0) ROWS FETCH NEXT COALESCE(:p_numregistros, 2147483647) ROWS ONLY
