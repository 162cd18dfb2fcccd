using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using efinanceira.classe;

namespace efinanceira.view
{
    /// <summary>The events of the receipt analysis (view_analise_recibos) with a problem, filtered by situação.</summary>
    public partial class view_resultado_recibos : Form
    {
        private List<LinhaResultadoRecibo> linhas;

        public view_resultado_recibos(List<LinhaResultadoRecibo> linhas)
        {
            InitializeComponent();
            this.linhas = linhas;
            cboSituacao.Items.Add("TODOS");
            foreach (string situacao in linhas.Select(l => l.SituacaoLabel).Distinct())
            {
                cboSituacao.Items.Add(situacao);
            }
            cboSituacao.SelectedIndex = 0;
        }

        private void cboSituacao_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<LinhaResultadoRecibo> filtradas = cboSituacao.SelectedIndex == 0 ? linhas : linhas.Where(l => l.SituacaoLabel == cboSituacao.Text).ToList();
            gridResultado.DataSource = filtradas;
            lblTotal.Text = "Registros : " + filtradas.Count;
        }

        private void btnFechar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
