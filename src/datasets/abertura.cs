namespace efinanceira.datasets
{
    /// <summary>Typed dataset of reports\abertura.rpt: its table "DataTable" holds the columns the code writes.</summary>
    public class abertura : dataset_relatorio
    {
        public abertura() : base("semestre", "ano", "cpf", "nome", "setor", "ddd", "telefone", "ramal", "logradouro", "numero", "complemento", "bairro", "cep", "municipio", "uf", "cpfr", "setorr", "dddr", "telefoner", "ramalr", "nome_declarante") { }
    }
}
