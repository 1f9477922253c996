-- Named queries of HrCapacitacionDaoImpl (prefix hrcapacitacion).

-- name: generarCodigo
-- The next counter of the training-plan codes made of :unidad plus six digits.
SELECT COALESCE(MAX(CAST(RIGHT(c.capacitacion, 6) AS integer)), 0) + 1
FROM hr_capacitacion c
WHERE c.capacitacion LIKE CONCAT(:unidad, '______')
