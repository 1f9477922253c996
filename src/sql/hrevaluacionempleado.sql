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

-- name: listarEnEvaluacion
-- The evaluations assigned to :p_id_evaluador that are not completed ("CE").
SELECT e.companyowner, CAST(e.empleado AS integer), e.estado, CAST(pe.nombrecompleto AS varchar(200)),
       CAST(NULL AS varchar(1)), CAST(pu.descripcion AS varchar(500)), CAST(e.secuenciaeval AS integer)
FROM hr_evaluacionempleado e
LEFT JOIN personamast pe ON pe.persona = e.empleado
LEFT JOIN hr_puestoempresa pu ON pu.codigopuesto = e.codigopuesto
WHERE e.empleadoevaluador = :p_id_evaluador AND COALESCE(e.estado, 'EV') <> 'CE'
ORDER BY e.companyowner, e.secuenciaeval, pe.nombrecompleto, e.empleado

-- name: obtenerEvaluacionCabecera
-- Header of one evaluation; column 13 is COMENTARIOEVALUADO and 14 COMENTARIO (as the save writes
-- them); columns 5, 9 and 15-26 have no column.
SELECT CAST(pe.nombrecompleto AS varchar(200)), p.descripcion, e.tipoevaluador, e.companyowner, CAST(e.empleado AS integer),
       CAST(NULL AS numeric), CAST(e.totalpuntos AS double precision), CAST(e.totalpuntosfuncion AS numeric),
       CAST(e.totalpuntosmetas AS numeric), CAST(NULL AS numeric), CAST(pv.nombrecompleto AS varchar(200)),
       CAST(pu.descripcion AS varchar(500)), CAST(puv.descripcion AS varchar(500)), e.comentarioevaluado, e.comentario,
       CAST(NULL AS varchar(1)), CAST(NULL AS varchar(1)), CAST(NULL AS varchar(1)), CAST(NULL AS varchar(1)),
       CAST(NULL AS varchar(1)), CAST(NULL AS varchar(1)), CAST(NULL AS varchar(1)), CAST(NULL AS varchar(1)),
       CAST(NULL AS varchar(1)), CAST(NULL AS varchar(1)), CAST(NULL AS varchar(1)), CAST(NULL AS varchar(1)),
       COALESCE(e.periodo, p.periodo)
FROM hr_evaluacionempleado e
LEFT JOIN hr_evaluacionperiodo p ON p.companyowner = e.companyowner AND p.secuenciaeval = e.secuenciaeval
LEFT JOIN personamast pe ON pe.persona = e.empleado
LEFT JOIN personamast pv ON pv.persona = e.empleadoevaluador
LEFT JOIN hr_puestoempresa pu ON pu.codigopuesto = e.codigopuesto
LEFT JOIN empleadomast ev ON ev.empleado = e.empleadoevaluador AND ev.companiasocio = COALESCE(e.companiaevaluador, e.companyowner)
LEFT JOIN hr_puestoempresa puv ON puv.codigopuesto = ev.codigocargo
WHERE e.empleado = :par_empleado AND e.secuenciaeval = :par_secuencia AND e.empleadoevaluador = :par_EmpleadoEvaluador
ORDER BY e.companyowner

-- name: listarCompetencias
-- The competency rows of one evaluation with their factor and its scale (hr_factoresvalores).
SELECT d.companyowner, CAST(d.secuenciaeval AS integer), CAST(d.empleado AS integer), CAST(d.secuencia AS integer),
       CAST(d.factor AS integer), d.comentario, CAST(d.calificacion AS real), f.flagcalificacion, f.tipo, f.explicacion,
       f.descripcion, CAST(NULL AS double precision),
       CAST((SELECT COUNT(*) FROM hr_factoresvalores v WHERE v.factor = d.factor) AS integer),
       d.tipo, d.plantilla, CAST(d.factorponderacion AS varchar(40)), CAST(d.empleadoevaluador AS integer),
       CAST(d.factorcompetencia AS real), CAST(d.secuenciacompetencia AS real), CAST(d.valorcompetencia AS numeric),
       CAST(d.valorhastacompetencia AS numeric), CAST(d.ordenfactor AS integer), CAST(f.ordenplantilla AS integer),
       CAST(d.valorrequerido AS numeric), CAST(f.valorminimo AS real), CAST(f.valormaximo AS real),
       (SELECT v.nombre FROM hr_factoresvalores v WHERE v.factor = d.factor AND v.valor = f.valorminimo),
       (SELECT v.nombre FROM hr_factoresvalores v WHERE v.factor = d.factor AND v.valor = f.valormaximo),
       CAST((SELECT COUNT(*) FROM hr_factoresvalores v WHERE v.factor = d.factor) AS integer)
FROM hr_detalleevaluacion d
LEFT JOIN hr_factoresevaluacion f ON f.factor = d.factor
WHERE d.companyowner = :p_evaluadoCompania AND d.empleado = :p_evaluadoId AND d.secuenciaeval = :p_secuenciaEval
  AND d.empleadoevaluador = :p_evaluador
ORDER BY d.ordenfactor, d.secuencia

-- name: listarFunciones
SELECT x.funcion, CAST(x.factorparticipacion AS numeric), CAST(x.alcanzado AS numeric),
       CAST(x.calificacion AS numeric), x.comentarios, CAST(x.secuencia AS integer)
FROM hr_empleadofuncion x
WHERE x.companyowner = :p_evaluadoCompania AND x.empleado = :p_evaluadoId AND x.secuenciaeval = :p_secuenciaEval
  AND x.empleadoevaluador = :p_evaluador
ORDER BY x.secuencia

-- name: listarMetas
SELECT x.companyowner, CAST(x.secuenciaeval AS integer), CAST(x.empleado AS integer), CAST(x.empleadoevaluador AS integer),
       CAST(x.secuencia AS integer), x.periodo, x.descripcion, CAST(x.secuenciaevalpos AS integer),
       CAST(x.alcanzado AS numeric), x.comentarios, CAST(x.factorsecuencia AS integer), CAST(x.calificacion AS numeric),
       CAST(x.factorparticipacion AS numeric), x.plazo
FROM hr_empleadometas x
WHERE x.companyowner = :p_evaluadoCompania AND x.empleado = :p_evaluadoId AND x.secuenciaeval = :p_secuenciaEval
  AND x.empleadoevaluador = :p_evaluador
ORDER BY x.secuencia

-- name: listarObjetivos
SELECT CAST(x.empleado AS integer), x.companyowner, CAST(x.objetivo AS integer), CAST(x.secuenciaeval AS integer),
       CAST(x.empleadoevaluador AS integer), x.descripcion, CAST(x.peso AS numeric), CAST(x.calificacion AS numeric),
       x.comentarios
FROM hr_eval_empleado_objetivos x
WHERE x.companyowner = :p_evaluadoCompania AND x.empleado = :p_evaluadoId AND x.secuenciaeval = :p_secuenciaEval
  AND x.empleadoevaluador = :p_evaluador
ORDER BY x.objetivo

-- name: listarDesempeno
SELECT x.tipo, CAST(CASE x.tipo WHEN 'FO' THEN 'FORTALEZA' WHEN 'DE' THEN 'DEBILIDAD' ELSE x.tipo END AS varchar(20)),
       x.descripcion, CAST(x.secuencia AS integer)
FROM hr_empleadodesempeno x
WHERE x.companyowner = :p_evaluadoCompania AND x.empleado = :p_evaluadoId AND x.secuenciaeval = :p_secuenciaEval
  AND x.empleadoevaluador = :p_evaluador
ORDER BY x.secuencia

-- name: listarAcciones
SELECT x.accionesamejorar, x.propuesta, x.plazo, CAST(x.secuencia AS integer)
FROM hr_empleadoacciones x
WHERE x.companyowner = :p_evaluadoCompania AND x.empleado = :p_evaluadoId AND x.secuenciaeval = :p_secuenciaEval
  AND x.empleadoevaluador = :p_evaluador
ORDER BY x.secuencia

-- name: listarRevisiones
SELECT x.cumplio, x.descripcion, x.periodo, x.observacion, CAST(x.secuencia AS integer)
FROM hr_empleadorevision x
WHERE x.companyowner = :p_evaluadoCompania AND x.empleado = :p_evaluadoId AND x.secuenciaeval = :p_secuenciaEval
  AND x.empleadoevaluador = :p_evaluador
ORDER BY x.secuencia

-- name: listarCapacitaciones
-- The training needs of the employee in the period, of every evaluator.
SELECT x.necesidad, x.capacitacion, CAST(x.prioridad AS integer), c.cursodescripcion, x.objetivo,
       CAST(x.secuencia AS integer), CAST(x.curso AS integer)
FROM hr_empleadonecesidadcapacita x
LEFT JOIN hr_capacitacion c ON c.companyowner = x.companyowner AND c.capacitacion = x.capacitacion
WHERE x.companyowner = :p_evaluadoCompania AND x.empleado = :p_evaluadoId AND x.secuenciaeval = :p_secuenciaEval
ORDER BY x.empleadoevaluador, x.secuencia

-- name: obtenerSeguridad
SELECT s.accionver, s.capacitacionver, s.desempenover, s.faltaver, s.objetivover, s.metaver, s.funcionver,
       s.competenciaver, s.competenciahabilitar, s.competenciatecnicahabilitar, s.funcionhabilitar, s.metahabilitar,
       s.objetivohabilitar, s.desempenohabilitar, s.capacitacionhabilitar, s.accionhabilitar, s.faltahabilitar,
       s.revisionhabilitar
FROM hr_evaluacionseguridad s
WHERE s.tipoevaluador = :p_tipo_evaluador AND s.companyowner = :p_compania AND s.secuenciaeval = :p_secuencia

-- name: listarMeritos
-- The merits and faults of the employee dated within the period (hr_meritosfaltas has no period).
SELECT m.companyowner, CAST(m.secuencia AS integer), CAST(m.empleado AS integer), m.tipo, m.descripcion, m.fecha,
       CAST(m.responsable AS integer), m.flagsoloenevaluacion, m.clasificacion, CAST(c.peso AS double precision),
       CAST(m.responsable AS integer), m.documento, CAST(m.diassuspension AS integer), m.fechainicio, m.fechafin,
       CAST('N' AS varchar(1)),
       CAST(CASE m.tipo WHEN 'M' THEN 'MERITO' WHEN 'F' THEN 'FALTA' ELSE m.tipo END AS varchar(20)),
       CAST(c.descripcion AS varchar(200))
FROM hr_meritosfaltas m
JOIN hr_evaluacionperiodo p ON p.companyowner = m.companyowner AND p.secuenciaeval = :p_secuenciaEval
LEFT JOIN hr_clasificacionmerito c ON c.clasificacion = m.clasificacion
WHERE m.companyowner = :p_evaluadoCompania AND m.empleado = :p_evaluadoId
  AND m.fecha >= p.fechainicio AND m.fecha <= p.fechafin
ORDER BY m.fecha, m.tipo, m.secuencia
