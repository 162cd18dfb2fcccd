/*
 * Holds one storage listing entry: its full key, display name, size in bytes, last-modified time
 * and whether it is a file or a folder.
 */
using System;

namespace efinanceira.classe
{
    public class s3_arquivo
    {
        public string Key { get; set; }  // Chave completa do arquivo no S3
        public string Nome { get; set; } // Nome do arquivo
        public long Tamanho { get; set; } // Tamanho em bytes
        public DateTime DataModificacao { get; set; } // Última modificação
        public string Tipo { get; set; } // "Arquivo" ou "Pasta"
    }
}
