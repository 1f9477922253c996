-- Named queries of HrFactoresevaluacionDaoImpl (prefix hrfactoresevaluacion).
-- Factors and templates: hr_factoresevaluacion (CfMinimo/CfMaximo = its VALORMINIMO/VALORMAXIMO);
-- scale of a factor: hr_factoresvalores; behaviours: hr_conducta and hr_conductavalores;
-- score bands: hr_escalacalificacion.

-- name: dw_conductacalificacion
SELECT c.companyowner, CAST(c.factor AS integer), CAST(c.conducta AS integer), c.grupoconducta, c.descripcion,
       c.explicacion, CAST(c.orden AS integer), c.unidadnegocio, CAST(NULL AS numeric)
FROM hr_conducta c
WHERE c.companyowner = :par_compania AND c.estado = 'A'
ORDER BY c.factor, c.orden, c.conducta

-- name: listarCompetenciasValor
-- The behaviours of factor :par_factor1 with the rating saved for this evaluation and factor :par_factor.
SELECT c.companyowner, CAST(c.factor AS integer), CAST(c.conducta AS integer), c.grupoconducta, c.descripcion,
       c.explicacion, CAST(c.orden AS integer), c.unidadnegocio, CAST(d.calificacion AS numeric)
FROM hr_conducta c
LEFT JOIN hr_detalleevaluacionconduc d ON d.companyowner = c.companyowner AND d.secuenciaeval = :par_secuencia
     AND d.empleado = :par_empleado AND d.empleadoevaluador = :par_evaluador AND d.factor = :par_factor
     AND d.conducta = c.conducta
WHERE c.companyowner = :par_compania AND c.factor = :par_factor1 AND c.estado = 'A'
ORDER BY c.orden, c.conducta

-- name: dsFactoresValores
SELECT f.plantilla, CAST(f.factor AS integer), f.descripcion, CAST(f.ordenplantilla AS integer),
       CAST(f.valorrequerido AS numeric), CAST(f.valorminimoesperado AS integer), f.flagcalificacion,
       CAST(f.valorminimo AS numeric), CAST(f.valormaximo AS numeric)
FROM hr_factoresevaluacion f
WHERE f.plantilla = :par_plantilla AND f.estado = 'A'
ORDER BY f.ordenplantilla, f.factor

-- name: dsFactores
-- The factors of a template; columns 4, 5, 7 and 8 (weights and area) have no column.
SELECT f.flagconcepto, f.flagcalificacion, CAST(f.factor AS integer), CAST(f.ordenplantilla AS integer),
       CAST(NULL AS integer), CAST(NULL AS integer), f.area, CAST(NULL AS varchar(100)), CAST(NULL AS numeric),
       f.flagpotencial, f.descripcion, f.flagcompetencia, f.flagdesempenio, f.explicacion,
       CAST(f.valorrequerido AS numeric), CAST(f.valorminimoesperado AS real),
       CAST(f.valorminimo AS numeric), CAST(f.valormaximo AS numeric), f.tipo
FROM hr_factoresevaluacion f
WHERE f.plantilla = :par_plantilla AND f.estado = 'A'
ORDER BY f.ordenplantilla, f.factor

-- name: obtenerFactoresCompetencia
SELECT CAST(v.valor AS integer), v.nombre, v.descripcion, CAST(v.valornumerico AS numeric), CAST(v.valorreal AS numeric)
FROM hr_factoresvalores v
WHERE v.factor = :p_factor
ORDER BY v.valor

-- name: obtenerPlantillaComportamiento
-- The evaluation template of the position (the same for every company and period).
SELECT p.plantillaevaluacion
FROM hr_puestoempresa p
WHERE p.codigopuesto = :p_puesto AND p.plantillaevaluacion IS NOT NULL
  AND CAST(:p_secuencia AS integer) IS NOT NULL AND CAST(:p_compania AS varchar(8)) IS NOT NULL

-- name: dsMetas
-- The goals of the employee's position (empleadomast.codigocargo).
SELECT CAST(m.secuencia AS integer), m.descripcion, CAST(m.factorparticipacion AS numeric), CAST(m.resultado AS numeric)
FROM hr_puestometas m
JOIN empleadomast em ON em.codigocargo = m.codigopuesto
WHERE em.empleado = :par_empleado AND em.companiasocio = :par_compania
ORDER BY m.secuencia

-- name: dsObjetivos
-- The employee's own active objectives (they have no period: :par_secuencia selects nothing).
SELECT CAST(o.empleado AS integer), o.companyowner, CAST(o.secuencia AS integer), o.descripcion, o.evaluacion,
       CAST(o.peso AS numeric)
FROM hr_empleado_objetivos o
WHERE o.companyowner = :par_compania AND o.empleado = :par_empleado AND o.estado = 'A'
  AND CAST(:par_secuencia AS integer) IS NOT NULL
ORDER BY o.secuencia

-- name: dsAccionesPrevias
-- The improvement actions of the previous period (SECUENCIAEVALANT of period :par_secuencia).
SELECT a.companyowner, CAST(a.secuenciaeval AS integer), CAST(a.empleado AS integer), CAST(a.empleadoevaluador AS integer),
       a.accionesamejorar, a.propuesta, a.plazo, a.cumplio, CAST(a.secuencia AS integer)
FROM hr_empleadoacciones a
JOIN hr_evaluacionperiodo p ON p.companyowner = a.companyowner AND p.secuenciaevalant = a.secuenciaeval
WHERE p.companyowner = :par_compania AND p.secuenciaeval = :par_secuencia
  AND a.empleado = :par_empleado AND a.empleadoevaluador = :par_evaluador
ORDER BY a.secuencia

-- name: obtenerFactoresCompetenciaPorConducta
SELECT CAST(v.valor AS integer), v.nombre, v.descripcion, CAST(v.valornumerico AS numeric), CAST(v.valorreal AS numeric), v.label
FROM hr_conductavalores v
WHERE v.factor = :p_factor AND v.conducta = :p_conducta
ORDER BY v.valor

-- name: obtenerFactoresCompetenciaCabecera
SELECT CAST(f.factor AS integer), f.descripcion, f.explicacion, f.tipo, f.flagcalificacion, CAST(f.porcentaje AS numeric)
FROM hr_factoresevaluacion f
WHERE f.factor = :par_Factor

-- name: obtenerNombreCalificacion
SELECT e.nombre, CAST(e.valor AS numeric), CAST(NULL AS numeric)
FROM hr_escalacalificacion e
WHERE e.tipo = :par_tipo AND e.flagcompetencia = 'N'
ORDER BY e.valor

-- name: obtenerNombreCalificacionCompetencia
SELECT e.nombre, CAST(e.valor AS numeric), CAST(NULL AS numeric)
FROM hr_escalacalificacion e
WHERE e.tipo = :par_tipo AND e.flagcompetencia = 'S'
ORDER BY e.valor
