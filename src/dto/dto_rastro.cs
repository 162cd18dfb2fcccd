/*
 * Holds one trail entry: who acted (Id_user and Nome_user), when, in which module, what operation,
 * on which record, and for which declarant. Each is a private field behind a get/set property.
 */
using System;
using System.Web;

namespace efinanceira.dto
{
    public class dto_rastro
    {
        string id;
        string id_user;
        string nome_user;
        DateTime data_hora;
        string modulo;
        string operacao;
        string registro;
        string id_declarante;
        public string Id
        {
            get => id;
            set => id = value;
        }
        public string Id_user
        {
            get => id_user;
            set => id_user = value;
        }
        public string Nome_user
        {
            get => nome_user;
            set => nome_user = value;
        }
        /// <summary>
        /// Unlike the string fields, Data_hora is a DateTime value type. An unset instance reads
        /// DateTime.MinValue rather than null, and its Kind is whatever the caller supplied.
        /// </summary>
        public DateTime Data_hora
        {
            get => data_hora;
            set => data_hora = value;
        }
        public string Modulo
        {
            get => modulo;
            set => modulo = value;
        }
        public string Operacao
        {
            get => operacao;
            set => operacao = value;
        }
        public string Registro
        {
            get => registro;
            set => registro = value;
        }
        public string Id_declarante
        {
            get => id_declarante;
            set => id_declarante = value;
        }
    }
}
