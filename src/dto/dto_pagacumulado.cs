/*
 * Holds six string values, including an Id_movimento and an Id_declarante, behind pass-through
 * properties. They start as null and are not checked against any other record.
 */
namespace efinanceira.dto
{
    public class dto_pagacumulado
    {
        private string id;
        private string codigo;
        private string id_movimento;
        private string anomes;
        private string tipo;
        private string id_declarante;

        public string Id { get => id; set => id = value; }
        public string Codigo { get => codigo; set => codigo = value; }
        public string Id_movimento { get => id_movimento; set => id_movimento = value; }
        public string Anomes { get => anomes; set => anomes = value; }
        public string Tipo { get => tipo; set => tipo = value; }
        public string Id_declarante { get => id_declarante; set => id_declarante = value; }
    }
}
