-- Reference rows of the vacation jobs (issue 6).
-- Weekly rest days read by prsolicitudvacacion.generarHistorial (S = rest day).
DELETE FROM parametrosmast WHERE aplicacioncodigo = 'PR' AND parametroclave IN ('VACDESCSAB', 'VACDESCDOM', 'CORREOVAC');
INSERT INTO parametrosmast (aplicacioncodigo, parametroclave, companyowner, descripcionparametro, texto, tipodatoflag) VALUES
 ('PR', 'VACDESCSAB', '999999', 'VACACIONES: SABADO ES DIA DE DESCANSO (S/N)', 'S', 'T'),
 ('PR', 'VACDESCDOM', '999999', 'VACACIONES: DOMINGO ES DIA DE DESCANSO (S/N)', 'S', 'T'),
 ('PR', 'CORREOVAC', '999999', 'CORREO QUE RECIBE LAS OBSERVACIONES DE VACACIONES', 'vacaciones@empresademo.com', 'T');

-- Descriptions of the request states and of the usage types.
DELETE FROM ma_miscelaneosdetalle WHERE aplicacioncodigo = 'PR' AND codigotabla IN ('ESTSOLVAC', 'SOLVACUTIL');
INSERT INTO ma_miscelaneosdetalle (aplicacioncodigo, codigotabla, codigoelemento, descripcionlocal, estado) VALUES
 ('PR', 'ESTSOLVAC', 'S', 'SOLICITADO', 'A'),
 ('PR', 'ESTSOLVAC', 'A', 'APROBADO', 'A'),
 ('PR', 'ESTSOLVAC', 'R', 'RECHAZADO', 'A'),
 ('PR', 'ESTSOLVAC', 'N', 'ANULADO', 'A'),
 ('PR', 'SOLVACUTIL', 'VAC', 'VACACIONES GOZADAS', 'A'),
 ('PR', 'SOLVACUTIL', 'ADE', 'VACACIONES ADELANTADAS', 'A'),
 ('PR', 'SOLVACUTIL', 'COM', 'COMPENSACION', 'A');
