-- Named queries of HrPuestofuncionesDaoImpl (prefix hrpuestofunciones).

-- name: dsFunciones
-- The active functions of the employee's position (empleadomast.codigocargo).
SELECT CAST(f.codigofuncion AS integer), f.comentarios, f.descripcion, CAST(f.factorparticipacion AS numeric)
FROM hr_puestofunciones f
JOIN empleadomast em ON em.codigocargo = f.codigopuesto
WHERE em.empleado = :par_empleado AND em.companiasocio = :par_compania AND f.estado = 'A'
ORDER BY f.codigofuncion
