/*
 * Merges the financial-movement event blocks of every top-level .xml file in a chosen folder into
 * one eFinanceira document. The two browse handlers only fill the input-folder and output-path
 * text boxes. btnUnificar_Click reads those boxes, validates them, and loads each file in name
 * order. From every file whose root is eFinanceira it copies each evtMovOpFin child as raw XML
 * text into a list, then writes the list under one new root whose namespace comes from the first
 * accepted file. Every step is reported through Log into the read-only log box.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Xml.Serialization;
using Microsoft.VisualBasic.FileIO;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using Microsoft.Win32;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using MySql.Data.MySqlClient;
using System.Text;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Security.Policy;
using Amazon.S3;
using Amazon.S3.Model;
using Amazon;
using System.Collections.Generic;
using Amazon.S3.Transfer;
using System.Security;
using NumericBox;
using System.Drawing;
using efinanceira.regfin;
using efinanceira.regfinImp;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using System.Drawing.Drawing2D;
using System.ServiceProcess;

namespace efinanceira.view
{
    /// <summary>
    /// The two text boxes are the only state shared between the browse handlers and the merge
    /// handler, so a path typed by hand is used just as one picked in a dialog.
    /// </summary>
    public class view_unificaXml : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblPastaEntrada;
        private System.Windows.Forms.TextBox txtPastaEntrada;
        private System.Windows.Forms.Button btnProcurarPasta;

        private System.Windows.Forms.Label lblArquivoSaida;
        private System.Windows.Forms.TextBox txtArquivoSaida;
        private System.Windows.Forms.Button btnSalvarComo;

        private System.Windows.Forms.Button btnUnificar;

        private System.Windows.Forms.Label lblLog;
        private System.Windows.Forms.TextBox txtLog;

        private System.ComponentModel.IContainer components = null;

        public view_unificaXml()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens a folder picker, starting in the current input folder only when that folder still
        /// exists.
        /// </summary>
        void btnProcurarPasta_Click(object sender, System.EventArgs e)
        {
            using (System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog())
            {
                fbd.Description = "Selecione a pasta com os XMLs a serem unificados";
                if (!string.IsNullOrEmpty(txtPastaEntrada.Text) && System.IO.Directory.Exists(txtPastaEntrada.Text))
                    fbd.SelectedPath = txtPastaEntrada.Text;

                if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    txtPastaEntrada.Text = fbd.SelectedPath;
                    // A default output name is filled in only when the output box is empty, so a
                    // path the user already chose is never overwritten. The timestamp is to the
                    // second, in yyyyMMdd_HHmmss form.
                    if (string.IsNullOrWhiteSpace(txtArquivoSaida.Text))
                    {
                        string nome = "eFinanceira_unificado_" + System.DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xml";
                        txtArquivoSaida.Text = System.IO.Path.Combine(fbd.SelectedPath, nome);
                    }
                }
            }
        }

        void btnSalvarComo_Click(object sender, System.EventArgs e)
        {
            using (System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog())
            {
                sfd.Title = "Salvar arquivo unificado";
                sfd.Filter = "Arquivo XML (*.xml)|*.xml|Todos os arquivos (*.*)|*.*";
                sfd.DefaultExt = "xml";
                // Only the file name is passed here, because the dialog's starting folder is set
                // separately just below.
                sfd.FileName = string.IsNullOrWhiteSpace(txtArquivoSaida.Text)
                    ? "eFinanceira_unificado_" + System.DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xml"
                    : System.IO.Path.GetFileName(txtArquivoSaida.Text);

                // tenta abrir na pasta do arquivo atual
                if (!string.IsNullOrEmpty(txtArquivoSaida.Text))
                {
                    string dir = System.IO.Path.GetDirectoryName(txtArquivoSaida.Text);
                    // A bare file name gives an empty directory, and a deleted folder fails
                    // Exists; in both cases the dialog keeps its own default folder.
                    if (!string.IsNullOrEmpty(dir) && System.IO.Directory.Exists(dir))
                        sfd.InitialDirectory = dir;
                }

                if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    txtArquivoSaida.Text = sfd.FileName;
            }
        }

        /// <summary>
        /// Moving the caret to the end and scrolling keeps the newest line visible. DoEvents lets
        /// the form repaint during the long loop, but it also lets it handle clicks, which is why
        /// the merge button is disabled before any logging starts.
        /// </summary>
        private void Log(string msg)
        {
            txtLog.AppendText(msg + System.Environment.NewLine);
            txtLog.SelectionStart = txtLog.TextLength;
            txtLog.ScrollToCaret();
            System.Windows.Forms.Application.DoEvents();
        }

        void btnUnificar_Click(object sender, System.EventArgs e)
        {
            txtLog.Clear();

            if (string.IsNullOrWhiteSpace(txtPastaEntrada.Text) || !System.IO.Directory.Exists(txtPastaEntrada.Text))
            {
                System.Windows.Forms.MessageBox.Show("Selecione uma pasta de entrada válida.", "Atenção",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            if (string.IsNullOrWhiteSpace(txtArquivoSaida.Text))
            {
                System.Windows.Forms.MessageBox.Show("Informe o caminho do arquivo de saída.", "Atenção",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            // Only the folder itself is searched. The ordinal case-insensitive sort fixes the
            // output order: blocks are written file by file in name order ("a.xml" before
            // "B.xml"), and in document order within each file.
            string[] arquivos = System.IO.Directory.GetFiles(txtPastaEntrada.Text, "*.xml", System.IO.SearchOption.TopDirectoryOnly);
            // Earlier merged files (the default output name, which sits in this folder) are not inputs.
            arquivos = System.Array.FindAll(arquivos, a => !System.IO.Path.GetFileName(a).StartsWith("eFinanceira_unificado_", System.StringComparison.OrdinalIgnoreCase));
            System.Array.Sort(arquivos, System.StringComparer.OrdinalIgnoreCase);

            if (arquivos.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("Nenhum arquivo .xml encontrado na pasta selecionada.", "Atenção",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            // The button is disabled here, before the try, so that the finally block re-enables it
            // on every exit, including the early return when no blocks are found.
            btnUnificar.Enabled = false;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            string arquivoSaida = txtArquivoSaida.Text;

            try
            {
                Log("INÍCIO: " + System.DateTime.Now.ToString());
                Log("Pasta:  " + txtPastaEntrada.Text);
                Log("Saída:  " + arquivoSaida);
                Log("Arquivos encontrados: " + arquivos.Length);
                Log(new string('-', 70));

                // namespace que será usado na raiz unificada (padrão do eFinanceira)
                string namespaceUtilizado = "http://www.eFinanceira.gov.br/schemas/evtMovOpFin/v1_0_1";
                // The namespace is locked by the first file that passes the root check, even if
                // that root has no namespace, in which case the default above is kept. For
                // example, if the first valid file has no namespace and the second has one that
                // differs from the default, the second file gets a warning.
                bool namespaceDefinido = false;

                var blocosUnificados = new System.Collections.Generic.List<string>();
                // Each file increments exactly one of these three counters, so together they add
                // up to the number of files found.
                int okCount = 0, errCount = 0, vaziosCount = 0;

                foreach (string arq in arquivos)
                {
                    string nomeArq = System.IO.Path.GetFileName(arq);
                    try
                    {
                        var doc = new System.Xml.XmlDocument();
                        doc.PreserveWhitespace = false;
                        doc.Load(arq);

                        System.Xml.XmlElement raiz = doc.DocumentElement;
                        // Only the local name is compared, so a prefixed root is accepted and its
                        // namespace is not checked here. A file that fails this check is skipped
                        // before it can set the namespace.
                        if (raiz == null || raiz.LocalName != "eFinanceira")
                        {
                            Log("ERRO: " + nomeArq + " → raiz não é <eFinanceira> (encontrado: <" + (raiz != null ? raiz.LocalName : "null") + ">)");
                            errCount++;
                            continue;
                        }

                        // captura o namespace do primeiro arquivo que tiver um
                        if (!namespaceDefinido)
                        {
                            if (!string.IsNullOrEmpty(raiz.NamespaceURI))
                                namespaceUtilizado = raiz.NamespaceURI;
                            namespaceDefinido = true;
                        }
                        else if (!string.Equals(raiz.NamespaceURI ?? "", namespaceUtilizado, System.StringComparison.Ordinal))
                        {
                            // A differing namespace is only logged. The file's blocks are still
                            // added and are written under the first file's root.
                            Log("AVISO: " + nomeArq + " tem namespace diferente (" + raiz.NamespaceURI + ") — usando o do primeiro arquivo");
                        }

                        int qtdBlocos = 0;
                        // percorre filhos diretos e reaproveita apenas os evtMovOpFin
                        foreach (System.Xml.XmlNode no in raiz.ChildNodes)
                        {
                            // Comments, processing instructions and any remaining text nodes are
                            // skipped, so only element children are considered.
                            if (no.NodeType != System.Xml.XmlNodeType.Element)
                                continue;

                            // comparação pelo nome local (ignora prefixos/namespaces nos filhos)
                            if (no.LocalName != "evtMovOpFin")
                                continue;

                            // OuterXml preserva os namespaces herdados declarados na origem,
                            // o que mantém os filhos íntegros no novo arquivo.
                            blocosUnificados.Add(no.OuterXml);
                            qtdBlocos++;
                        }

                        // A well-formed file with no matching blocks counts as empty, not as a
                        // failure, and it does not count in the OK figure shown in the final
                        // message.
                        if (qtdBlocos == 0)
                        {
                            Log("AVISO: " + nomeArq + " → nenhum <evtMovOpFin> encontrado");
                            vaziosCount++;
                        }
                        else
                        {
                            Log("OK:   " + nomeArq + " → " + qtdBlocos + " bloco(s) unificado(s)");
                            okCount++;
                        }
                    }
                    catch (System.Xml.XmlException xex)
                    {
                        Log("ERRO XML: " + nomeArq + " → " + xex.Message);
                        errCount++;
                    }
                    catch (System.Exception ex)
                    {
                        Log("ERRO: " + nomeArq + " → " + ex.Message);
                        errCount++;
                    }
                }

                // When no blocks were collected, the method returns before the output is opened,
                // so an existing output file is left untouched.
                if (blocosUnificados.Count == 0)
                {
                    Log(new string('-', 70));
                    Log("Nenhum bloco <evtMovOpFin> foi encontrado. Nada foi gravado.");
                    System.Windows.Forms.MessageBox.Show("Nenhum bloco <evtMovOpFin> foi encontrado nos XMLs selecionados.",
                        "Unificar XMLs", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                // grava o arquivo unificado
                string dirSaida = System.IO.Path.GetDirectoryName(arquivoSaida);
                // GetDirectoryName returns an empty string for a bare file name. In that case no
                // folder is created and the file is written relative to the current directory.
                if (!string.IsNullOrEmpty(dirSaida) && !System.IO.Directory.Exists(dirSaida))
                    System.IO.Directory.CreateDirectory(dirSaida);

                // Passing false for append truncates any existing file. The encoding writes UTF-8
                // without a byte-order mark, which matches the declaration written on the next
                // line.
                using (var sw = new System.IO.StreamWriter(arquivoSaida, false, new System.Text.UTF8Encoding(false)))
                {
                    sw.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                    // raiz única com o namespace padrão — os filhos herdam o namespace
                    // declarado aqui (não precisam redeclarar, pois o OuterXml já leva).
                    sw.WriteLine("<eFinanceira xmlns=\"" + namespaceUtilizado + "\">");
                    // Blocks are written as stored strings, one per line, so their contents are
                    // not reformatted or validated again.
                    foreach (string bloco in blocosUnificados)
                    {
                        sw.Write("  "); // indentação apenas cosmética
                        sw.WriteLine(bloco);
                    }
                    sw.WriteLine("</eFinanceira>");
                }

                Log(new string('-', 70));
                Log("FIM:  " + System.DateTime.Now.ToString());
                Log("Arquivos OK:              " + okCount);
                Log("Arquivos sem <evtMovOpFin>: " + vaziosCount);
                Log("Arquivos com falha:       " + errCount);
                Log("Total de blocos gravados: " + blocosUnificados.Count);
                Log("Arquivo gerado: " + arquivoSaida);

                // The icon switches to a warning whenever at least one file failed, even though
                // the merge itself succeeded.
                System.Windows.Forms.MessageBox.Show(
                    "Unificação concluída." + System.Environment.NewLine + System.Environment.NewLine
                    + "" + blocosUnificados.Count + " bloco(s) <evtMovOpFin> de " + okCount + " arquivo(s)."
                    + (errCount > 0 ? System.Environment.NewLine + "Arquivos com falha: " + errCount : "")
                    + System.Environment.NewLine + System.Environment.NewLine
                    + "Arquivo: " + arquivoSaida,
                    "Unificar XMLs", System.Windows.Forms.MessageBoxButtons.OK,
                    errCount > 0 ? System.Windows.Forms.MessageBoxIcon.Warning : System.Windows.Forms.MessageBoxIcon.Information);
            }
            catch (System.Exception ex)
            {
                Log("ERRO GERAL: " + ex.ToString());
                System.Windows.Forms.MessageBox.Show("Falha na unificação:" + System.Environment.NewLine + System.Environment.NewLine + ex.Message,
                    "Erro", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                // The cursor is restored and the button re-enabled on success, on error, and after
                // the early return above.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                btnUnificar.Enabled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays the controls out at fixed pixel positions. The fixed border and disabled maximize
        /// box keep the form at this size, so no anchoring is needed. The three Click handlers are
        /// wired up here, so they only respond after the constructor has run this.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPastaEntrada = new System.Windows.Forms.Label();
            this.txtPastaEntrada = new System.Windows.Forms.TextBox();
            this.btnProcurarPasta = new System.Windows.Forms.Button();

            this.lblArquivoSaida = new System.Windows.Forms.Label();
            this.txtArquivoSaida = new System.Windows.Forms.TextBox();
            this.btnSalvarComo = new System.Windows.Forms.Button();

            this.btnUnificar = new System.Windows.Forms.Button();

            this.lblLog = new System.Windows.Forms.Label();
            this.txtLog = new System.Windows.Forms.TextBox();

            this.lblPastaEntrada.Text = "Pasta com os XMLs a unificar:";
            this.lblPastaEntrada.AutoSize = true;
            this.lblPastaEntrada.Location = new System.Drawing.Point(12, 15);

            this.txtPastaEntrada.Location = new System.Drawing.Point(15, 33);
            this.txtPastaEntrada.Size = new System.Drawing.Size(670, 22);

            this.btnProcurarPasta.Text = "Procurar...";
            this.btnProcurarPasta.Location = new System.Drawing.Point(695, 32);
            this.btnProcurarPasta.Size = new System.Drawing.Size(105, 24);
            this.btnProcurarPasta.Click += new System.EventHandler(btnProcurarPasta_Click);

            this.lblArquivoSaida.Text = "Arquivo unificado (destino):";
            this.lblArquivoSaida.AutoSize = true;
            this.lblArquivoSaida.Location = new System.Drawing.Point(12, 65);

            this.txtArquivoSaida.Location = new System.Drawing.Point(15, 83);
            this.txtArquivoSaida.Size = new System.Drawing.Size(670, 22);

            this.btnSalvarComo.Text = "Salvar como...";
            this.btnSalvarComo.Location = new System.Drawing.Point(695, 82);
            this.btnSalvarComo.Size = new System.Drawing.Size(105, 24);
            this.btnSalvarComo.Click += new System.EventHandler(btnSalvarComo_Click);

            this.btnUnificar.Text = "Unificar XMLs";
            this.btnUnificar.Location = new System.Drawing.Point(15, 120);
            this.btnUnificar.Size = new System.Drawing.Size(785, 32);
            this.btnUnificar.BackColor = System.Drawing.Color.SteelBlue;
            this.btnUnificar.ForeColor = System.Drawing.Color.White;
            this.btnUnificar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUnificar.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnUnificar.Click += new System.EventHandler(btnUnificar_Click);

            this.lblLog.Text = "Log:";
            this.lblLog.AutoSize = true;
            this.lblLog.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblLog.Location = new System.Drawing.Point(12, 165);

            this.txtLog.Location = new System.Drawing.Point(15, 185);
            this.txtLog.Size = new System.Drawing.Size(785, 320);
            this.txtLog.Multiline = true;
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.WordWrap = false;
            this.txtLog.Font = new System.Drawing.Font("Consolas", 9F);
            this.txtLog.BackColor = System.Drawing.Color.White;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(815, 520);
            this.Controls.Add(this.lblPastaEntrada);
            this.Controls.Add(this.txtPastaEntrada);
            this.Controls.Add(this.btnProcurarPasta);
            this.Controls.Add(this.lblArquivoSaida);
            this.Controls.Add(this.txtArquivoSaida);
            this.Controls.Add(this.btnSalvarComo);
            this.Controls.Add(this.btnUnificar);
            this.Controls.Add(this.lblLog);
            this.Controls.Add(this.txtLog);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Unificar XMLs — eFinanceira";
        }
    }
}
