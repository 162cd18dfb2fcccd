/*
 * Holds one user account record: ids and codes, Id_usuario and name, Senha, start, end and expiry
 * dates, and the Admin, Renova, Troca and Ad values. All are plain strings behind get/set
 * properties with no checks, starting null.
 */
using System.Web;

namespace efinanceira.dto
{
    public class dto_usuario
    {
        string id;
        string codigo_aux;
        string codigo;
        string id_usuario;
        string nome_usuario;
        string senha;
        string dtini;
        string dtfim;
        string admin;
        string renova;
        string troca;
        string dtvenc;
        string ad;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        public string Codigo_aux
        {
            get { return codigo_aux; }
            set { codigo_aux = value; }
        }
        public string Codigo
        {
            get { return codigo; }
            set { codigo = value; }
        }
        public string Id_usuario
        {
            get => id_usuario;
            set => id_usuario = value;
        }
        public string Nome_usuario
        {
            get => nome_usuario;
            set => nome_usuario = value;
        }
        public string Senha
        {
            get => senha;
            set => senha = value;
        }
        /// <summary>
        /// Dtini, Dtfim and Dtvenc are strings, so the class neither parses them nor checks that
        /// the start comes before the end or the expiry.
        /// </summary>
        public string Dtini
        {
            get => dtini;
            set => dtini = value;
        }
        public string Dtfim
        {
            get => dtfim;
            set => dtfim = value;
        }
        /// <summary>
        /// Admin, Renova, Troca and Ad are strings rather than bools. Their true and false values
        /// are whatever the storing code uses, and the class does not interpret them.
        /// </summary>
        public string Admin
        {
            get => admin;
            set => admin = value;
        }
        public string Renova
        {
            get => renova;
            set => renova = value;
        }
        public string Troca
        {
            get => troca;
            set => troca = value;
        }
        public string Dtvenc
        {
            get => dtvenc;
            set => dtvenc = value;
        }
        public string Ad
        {
            get => ad;
            set => ad = value;
        }
    }
}
