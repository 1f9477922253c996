-- Named queries of EmpleadomastDaoImpl (prefix "empleadomast").

-- name: obtenerInformacionPorIdPersonaCompania
SELECT e.companiasocio, c.descripcion, e.empleado, p.nombrecompleto, p.sexo,
       p.documento, e.fechaingreso, p.fechanacimiento, e.codigousuario, CAST(e.codigocargo AS varchar(10)),
       pu.descripcion, e.centrocostos, cc.descripcion, e.sucursal, s.descripcion,
       e.deptoorganizacion, CAST(NULL AS varchar(10)), e.unidadnegocioasignada, CAST(NULL AS varchar(10)), e.tipoplanilla,
       tp.descripcion, e.estadoempleado, CASE e.estadoempleado WHEN 'A' THEN 'ACTIVO' ELSE 'CESADO' END, CAST(e.empleado AS varchar(10)), e.codigocargo,
       pu.descripcion, e.tipocontrato, CAST(NULL AS varchar(10)), e.fechainiciocontrato, e.fechafincontrato,
       e.unidadoperativa, e.tipohorario, CAST(NULL AS varchar(10)), 'N', CAST(e.sueldoactuallocal AS numeric),
       CAST(NULL AS integer), CAST(NULL AS varchar(10))
FROM empleadomast e
JOIN personamast p ON p.persona = e.empleado
LEFT JOIN companiamast c ON c.companiasocio = e.companiasocio
LEFT JOIN hr_puestoempresa pu ON pu.codigopuesto = e.codigocargo
LEFT JOIN centrocostosmast cc ON cc.centrocosto = e.centrocostos
LEFT JOIN sucursalmast s ON s.sucursal = e.sucursal
LEFT JOIN pr_tipoplanilla tp ON tp.tipoplanilla = e.tipoplanilla
WHERE e.empleado = :p_id_persona
  AND (CAST(:p_compania AS varchar(8)) IS NULL OR e.companiasocio = :p_compania)

-- name: obtenerParametroValorCadena
SELECT texto FROM parametrosmast
WHERE aplicacioncodigo = :p_aplicacion AND parametroclave = :p_parametro AND companyowner = :p_compania

-- name: obtenerParametroValorDescripcion
SELECT descripcionparametro FROM parametrosmast
WHERE aplicacioncodigo = :p_aplicacion AND parametroclave = :p_parametro AND companyowner = :p_compania

-- name: obtenerParametroValorExplicacion
SELECT explicacion FROM parametrosmast
WHERE aplicacioncodigo = :p_aplicacion AND parametroclave = :p_parametro AND companyowner = :p_compania

-- name: obtenerParametroValorTipoDato
SELECT tipodatoflag FROM parametrosmast
WHERE aplicacioncodigo = :p_aplicacion AND parametroclave = :p_parametro AND companyowner = :p_compania

-- name: obtenerMiscelaneoDescripcion
SELECT descripcionlocal FROM ma_miscelaneosdetalle
WHERE aplicacioncodigo = :p_aplicacion AND codigotabla = :p_codigotabla AND codigoelemento = :p_codigoelemento

-- name: obtenerafp
SELECT descripcion FROM afpmast WHERE codigoafp = :p_afp

-- name: obtenerParametroValorInteger
SELECT CAST(numero AS integer) FROM parametrosmast
WHERE aplicacioncodigo = :p_aplicacion AND parametroclave = :p_parametro AND companyowner = :p_compania
