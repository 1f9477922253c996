-- Named queries of HrEmpleadoObjetivosDaoImpl (prefix hrempleadoobjetivos).

-- name: listar
-- An employee's own objectives; UNIDADMEDIDA and META have no column (columns 7 and 8).
SELECT CAST(o.empleado AS integer), o.companyowner, CAST(o.secuencia AS integer), o.descripcion, o.evaluacion,
       CAST(o.peso AS numeric), o.estado, CAST(NULL AS varchar(20)), CAST(NULL AS numeric),
       CAST(CASE o.estado WHEN 'A' THEN 'ACTIVO' WHEN 'I' THEN 'INACTIVO' ELSE o.estado END AS varchar(20))
FROM hr_empleado_objetivos o
WHERE o.companyowner = :p_compania AND o.empleado = :p_empleado
ORDER BY o.secuencia
