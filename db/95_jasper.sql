-- JasperServicioImpl: the connection value the report runner gets as P_DB
-- (AsAccesosdiariosDaoImpl.obtenerValorExplicacion("SERVJASPER", "SY")).
DELETE FROM parametrosmast WHERE aplicacioncodigo = 'SY' AND parametroclave = 'SERVJASPER' AND companyowner = '999999';
INSERT INTO parametrosmast (aplicacioncodigo, parametroclave, companyowner, descripcionparametro, explicacion, tipodatoflag)
VALUES ('SY', 'SERVJASPER', '999999', 'CONEXION DEL SERVIDOR DE REPORTES', 'jdbc:postgresql://127.0.0.1/springrrhh', 'T');
