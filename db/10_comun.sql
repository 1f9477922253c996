-- Reference tables that several modules' named queries read, and the rows every job needs.
-- Parameters are kept per application, key and company owner ('999999' for all companies).

CREATE TABLE personamast (
    persona integer NOT NULL PRIMARY KEY,
    nombrecompleto varchar(200),
    apellidopaterno varchar(60),
    apellidomaterno varchar(60),
    nombres varchar(80),
    tipodocumento varchar(3),
    documento varchar(20),
    documentoidentidad varchar(20),
    direccion varchar(200),
    nacionalidad varchar(3),
    fechanacimiento timestamp without time zone,
    sexo varchar(1),
    anexo varchar(10),
    correoelectronico varchar(255)
);

CREATE TABLE companiamast (
    companiasocio varchar(8) NOT NULL PRIMARY KEY,
    descripcion varchar(200),
    ruc varchar(20),
    direccioncomun varchar(200),
    direccionadicional varchar(200),
    departamento varchar(60),
    provincia varchar(60),
    distrito varchar(60),
    estado varchar(1)
);

CREATE TABLE parametrosmast (
    aplicacioncodigo varchar(2) NOT NULL,
    parametroclave varchar(20) NOT NULL,
    companyowner varchar(6) NOT NULL,
    descripcionparametro varchar(200),
    texto varchar(500),
    numero numeric,
    fecha timestamp without time zone,
    explicacion varchar(2000),
    tipodatoflag varchar(1),
    PRIMARY KEY (aplicacioncodigo, parametroclave, companyowner)
);

CREATE TABLE ma_miscelaneosdetalle (
    aplicacioncodigo varchar(2) NOT NULL,
    codigotabla varchar(10) NOT NULL,
    codigoelemento varchar(10) NOT NULL,
    descripcionlocal varchar(200),
    estado varchar(1),
    PRIMARY KEY (aplicacioncodigo, codigotabla, codigoelemento)
);

CREATE TABLE pr_tipoplanilla (
    tipoplanilla varchar(2) NOT NULL PRIMARY KEY,
    descripcion varchar(100),
    estado varchar(1)
);

CREATE TABLE pr_tipoproceso (
    tipoproceso varchar(3) NOT NULL PRIMARY KEY,
    descripcion varchar(100)
);

CREATE TABLE monedamast (
    monedacodigo varchar(2) NOT NULL PRIMARY KEY,
    descripcioncorta varchar(10),
    descripcion varchar(60)
);

CREATE TABLE bancomast (
    banco varchar(3) NOT NULL PRIMARY KEY,
    descripcion varchar(100)
);

CREATE TABLE centrocostosmast (
    centrocosto varchar(10) NOT NULL PRIMARY KEY,
    descripcion varchar(100),
    estado varchar(1)
);

CREATE TABLE sucursalmast (
    sucursal varchar(4) NOT NULL PRIMARY KEY,
    descripcion varchar(100),
    estado varchar(1)
);

CREATE TABLE afpmast (
    codigoafp varchar(3) NOT NULL PRIMARY KEY,
    descripcion varchar(100)
);

INSERT INTO companiamast VALUES ('00100001', 'EMPRESA DEMO S.A.', '20100000001', 'AV. PRINCIPAL 100', 'PISO 2', 'LIMA', 'LIMA', 'MIRAFLORES', 'A');
INSERT INTO pr_tipoplanilla VALUES ('EM', 'EMPLEADOS', 'A'), ('OB', 'OBREROS', 'A');
INSERT INTO pr_tipoproceso VALUES ('NO0', 'NORMAL'), ('SM1', 'SEMANA 1'), ('SM2', 'SEMANA 2'), ('SM3', 'SEMANA 3'), ('SM4', 'SEMANA 4'), ('SM5', 'SEMANA 5'), ('GR0', 'GRATIFICACION'), ('VA0', 'VACACIONES');
INSERT INTO monedamast VALUES ('LO', 'S/', 'SOLES'), ('EX', 'US$', 'DOLARES AMERICANOS');
INSERT INTO bancomast VALUES ('BCP', 'BANCO DE CREDITO DEL PERU'), ('BBV', 'BBVA');
INSERT INTO sucursalmast VALUES ('LIMA', 'SEDE LIMA', 'A');
INSERT INTO centrocostosmast VALUES ('ADM', 'ADMINISTRACION', 'A');
INSERT INTO afpmast VALUES ('INT', 'AFP INTEGRA'), ('PRI', 'PRIMA AFP');
