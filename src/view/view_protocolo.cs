using System;
using System.Data;
using System.Windows.Forms;
using efinanceira.classe;

namespace efinanceira.view
{
    /// <summary>
    /// Impressão Protocolos Retorno: the declarante's protocolo rows (with the declarado's name, period and NI
    /// from the movimento, câmbio or previdência event of the same id) and the PROTOCOLO report of them.
    /// </summary>
    public partial class view_protocolo : Form
    {
        public string idUser = "";
        public string id_declarante = "";
        public string nome_declarante = "";
        public string cnpj_declarante = "";
        public string banco = "";
        public string adm_user = "";

        private DataTable dados = new DataTable();

        private const string consultaProtocolos =
            "select p.ideve, p.cnpj, p.dhproc, p.tpeve, p.hash, p.numrec, p.cdret, p.descret, p.ocortp, p.ocorcod, p.ocordesc, p.ambiente, " +
            "m.nome_declarado, m.anomes, c.nome_declarado nome_declaradoC, c.anomes anomesC, pr.nome_declarado nome_declaradoP, pr.anomes anomesP, d.numni " +
            "from protocolo p " +
            "left join (select id_declarante, idevento, max(id_declarado) id_declarado, max(nome_declarado) nome_declarado, max(anomes) anomes from movimento group by id_declarante, idevento) m " +
            "on m.id_declarante = p.id_declarante and concat('ID', m.idevento) = p.ideve " +
            "left join (select id_declarante, idevento, max(id_declarado) id_declarado, max(nome_declarado) nome_declarado, max(anomes) anomes from cambio group by id_declarante, idevento) c " +
            "on c.id_declarante = p.id_declarante and concat('ID', c.idevento) = p.ideve " +
            "left join (select id_declarante, idevento, max(id_declarado) id_declarado, max(nome_declarado) nome_declarado, max(anomes) anomes from previdencia group by id_declarante, idevento) pr " +
            "on pr.id_declarante = p.id_declarante and concat('ID', pr.idevento) = p.ideve " +
            "left join declarado d on d.id = coalesce(m.id_declarado, c.id_declarado, pr.id_declarado) " +
            "where p.id_declarante = @id_declarante and (@ambiente = '' or p.ambiente = @ambiente) order by p.id";

        public view_protocolo()
        {
            InitializeComponent();
        }

        private void view_protocolo_Load(object sender, EventArgs e)
        {
            if (!VerificaPermissao(idUser, "node15"))
            {
                Close();
                return;
            }
            cboAmbiente.SelectedIndex = 0;
        }

        public bool VerificaPermissao(string idUser, string tag)
        {
            if (idUser.Equals("-1")) return true;

            Conexao conn = new Conexao();
            string retorno = conn.executeQueryComStringRetornoParametros("Select " + tag + " from permissao where id_usuario = @id_usuario", 1, "@id_usuario", idUser).Replace("|", "");
            if (retorno.Equals("") || retorno.Equals("N"))
            {
                MessageBox.Show("Acesso negado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        private void cboAmbiente_SelectedIndexChanged(object sender, EventArgs e)
        {
            string ambiente = cboAmbiente.SelectedIndex == 0 ? "" : cboAmbiente.Text;
            dados = new Conexao().executeQueryParametros(consultaProtocolos, "@id_declarante", id_declarante, "@ambiente", ambiente);
            gridProtocolo.DataSource = dados;
            lblTotal.Text = "Protocolos : " + dados.Rows.Count;
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            if (dados.Rows.Count == 0)
            {
                MessageBox.Show("Não há protocolos a serem impressos.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            view_visualizador_relatorio visualizador = new view_visualizador_relatorio();
            visualizador.tipo_rel = "PROTOCOLO";
            visualizador.dados = dados;
            visualizador.nome_declarante = nome_declarante;
            visualizador.ShowDialog();
        }
    }
}
