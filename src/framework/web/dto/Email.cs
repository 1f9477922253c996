/*
 * Two small holders for parts of a message: a recipient address tagged TO, CC or BCC, and an
 * attachment made of a byte array with an optional file name.
 */
using net.ralbezo.spring.framework.core.dominio.dto;
using System;

namespace net.ralbezo.spring.framework.web.dto
{
    public class EmailDestino
    {
        public enum tipo_destino
        {
            TO,
            CC,
            BCC
        };

        /// <summary>
        /// Left unset, Destino defaults to TO, the enum's first member (0); the one-argument
        /// constructor also leaves it at TO.
        /// </summary>
        public tipo_destino Destino { get; set; }
        public String CorreoDestino { get; set; }
        public EmailDestino() { }
        public EmailDestino(String _correoDestino) { this.CorreoDestino = _correoDestino; }
    }

    public class EmailAdjunto
    {
        public string NombreArchivo { get; set; }
        public byte[] ArchivoAdjunto { get; set; }

        public EmailAdjunto() { }
        /// <summary>
        /// Stores the array reference itself, not a copy, so later changes to the caller's array
        /// show up here; NombreArchivo stays null.
        /// </summary>
        public EmailAdjunto(byte[] _archivoAdjunto) { this.ArchivoAdjunto = _archivoAdjunto; }
        public EmailAdjunto(String _nombreArchivo, byte[] _archivoAdjunto) 
        { 
            this.NombreArchivo = _nombreArchivo;
            this.ArchivoAdjunto = _archivoAdjunto;
        }
    }
}
