using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using efinanceira.dal;
using efinanceira.dto;
using MySql.Data.MySqlClient;

namespace efinanceira.view
{
    public partial class view_xml : Form
    {
        private void btnGerar_Click(object sender, EventArgs e)
        {
            if (versao_sistema.Equals("DEMO"))
            {
                MessageBox.Show("***VERSÃO DEMONSTRAÇÃO***" + Environment.NewLine + Environment.NewLine + 
                                "Para adquirir a versão completa entre" + Environment.NewLine + 
                                "em contato por e-mail :" + Environment.NewLine + Environment.NewLine + 
                                "contato@fornecedor.example ou pelo WhattsApp (000) 00000-0000" + Environment.NewLine + Environment.NewLine + 
                                "Especificar o assunto como : ATIVAÇÃO EFINANCEIRA", 
                                "VERSÃO DEMO", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                bool validado = true;

                if (!contra_chave)
                {
                    validado = VerificaLicenca();
                }
                
                if (validado)
                {
                    semestreXML = radioButton1.Checked ? "1" : "2";
                    
                    if (txtLocal.Text.Equals(""))
                    {
                        MessageBox.Show("Por favor informe o caminho que será salvo os XMLS.", "Atenção!!!", MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                    else if ((chkMovimentoLote.Checked || chkMovimentoUnico.Checked || chkMovimentoLoteAnual.Checked || 
                             chkPrevidenciaPrivada.Checked || chkPrevidenciaPrivadaUnico.Checked) && 
                             txtAno.Text.Replace("/","").Replace(" ", "").Equals(""))
                    {
                        MessageBox.Show("Por favor informe o Ano/Mês.", "Atenção!!!", MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Dependendo a quantidade de registros a serem gerados a aplicação pode" + Environment.NewLine +
                                        "aparacer que está travada ou não respondendo, não feche ou encerre o processo, aguarde o término.",
                                        "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        
                        anoXML = txtAno.Text.Substring(0, 4);
                        mesXML = txtAno.Text.Substring(5, 2);
                        anomesXML = txtAno.Text;


                        if (chkDeclarante.Checked)
                        {
                            lblStatus.Text = "Gerando XML Declarante...";
                            

                            string SqlDataDeclarante = "Select * From declarante where id = " + id_declarante;
                            DataTable dataDeclarante = new DataTable();
                            dataDeclarante = conn.executeQuery(SqlDataDeclarante);

                            string idDeclarante          = "";
                            string idGiin                = "";
                            string idCategoria           = "";
                            string idLocalidadeResidente = "";
                            string idAplicacao           = "";

                            string sqlIdDeclarante = BuscaControle("declarante");
                            if (!txtNumRecDeclarante.Text.Equals(""))
                            {
                                idDeclarante = "<nrRecibo>" + txtNumRecDeclarante.Text.Trim() + "</nrRecibo>";
                            }

                            if (cboAplicacao.Text.Substring(0, 1).Equals("1"))
                            {
                                idAplicacao = "<verAplic>00000000000000000001</verAplic>";
                            }
                            else
                            {
                                idAplicacao = "<verAplic>00000000000000000002</verAplic>";
                            }

                            if (!dataDeclarante.Rows[0][3].ToString().Trim().Replace(",", "").Replace(" ", "").Equals(""))
                            {
                                idGiin = "<GIIN>" + dataDeclarante.Rows[0][3].ToString().Trim().Replace(",", ".").Replace(" ", "") + "</GIIN>";
                            }

                            if (!dataDeclarante.Rows[0][12].ToString().Trim().Equals(""))
                            {
                                idCategoria = "<CategoriaDeclarante>" + dataDeclarante.Rows[0][12].ToString().Trim() + "</CategoriaDeclarante>";
                            }

                            if (!dataDeclarante.Rows[0][13].ToString().Trim().Equals(""))
                            {
                                idLocalidadeResidente = "<NIF><NumeroNIF>" + dataDeclarante.Rows[0][13].ToString().Trim() +
                                                        "</NumeroNIF><PaisEmissao>" + dataDeclarante.Rows[0][14].ToString().Trim() +
                                                        "</PaisEmissao><tpNIF>" + dataDeclarante.Rows[0][15].ToString().Trim() + 
                                                        "</tpNIF></NIF>";
                            }

                            string Texto = "<loteEventosAssincrono>" + 
                                                "<cnpjDeclarante>" +
                                                cnpj_declarante.Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "") + 
                                                "</cnpjDeclarante>" + 
                                            "<eventos>" + 
                                                "<evento id=\"ID" + sqlIdDeclarante + "\">" +
                                                "<eFinanceira xmlns=\"http://www.eFinanceira.gov.br/schemas/evtCadDeclarante/v1_2_0\">" +  
                                                "<evtCadDeclarante id=\"ID" + sqlIdDeclarante + "\">" +
                                                "<ideEvento>" + 
                                                "<indRetificacao>" + cboTransmissao.Text.Substring(0, 1) + "</indRetificacao>" + 
                                                idDeclarante + 
                                                "<tpAmb>" + cboAmbiente.Text.Substring(0, 1) + "</tpAmb>" + 
                                                "<aplicEmi>" + cboAplicacao.Text.Substring(0, 1) + "</aplicEmi>" + 
                                                idAplicacao + 
                                                "</ideEvento>" + 
                                                "<ideDeclarante>" +  
                                                "<cnpjDeclarante>" + 
                                                dataDeclarante.Rows[0][2].ToString().Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "") +
                                                "</cnpjDeclarante>" +
                                                "</ideDeclarante>" +  
                                                "<infoCadastro>" +
                                                idGiin +    
                                                idCategoria + 
                                                idLocalidadeResidente + 
                                                "<nome>" + dataDeclarante.Rows[0][4].ToString().Trim() + "</nome>" + 
                                                "<enderecoLivre>" + dataDeclarante.Rows[0][5].ToString().Trim() + "</enderecoLivre>" + 
                                                "<municipio>" + dataDeclarante.Rows[0][6].ToString().Trim() + "</municipio>" + 
                                                "<UF>" + dataDeclarante.Rows[0][7].ToString().Trim() + "</UF>" + 
                                                "<CEP>" + 
                                                dataDeclarante.Rows[0][10].ToString().Trim().Replace("-", "").Replace(".", "").Replace(" ", "") + 
                                                "</CEP>" +
                                                "<Pais>" + dataDeclarante.Rows[0][8].ToString().Trim() + "</Pais>" + 
                                                    "<paisResid>" +
                                                    "<Pais>" + dataDeclarante.Rows[0][9].ToString().Trim() + "</Pais>" + 
                                                    "</paisResid>" +
                                                "</infoCadastro>" +                    
                                                "</evtCadDeclarante>" + 
                                                "</eFinanceira>" + 
                                                "</evento>" +
                                            "</eventos>" + 
                                            "</loteEventosAssincrono>";

                            
                            XmlDocument doc = new XmlDocument();
                            doc.LoadXml(Texto);

                            doc.Save(txtLocal.Text.Trim() + "\\declarante\\declarante_" +
                                     System.DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".xml");


                            SqlDataDeclarante = "Update controle set declarante = " + sqlIdDeclarante + " where id_declarante = " + id_declarante;
                            conn.executeCommand(SqlDataDeclarante);

                            dal_declarante cls_dal_declarante = new dal_declarante();
                            cls_dal_declarante.UpdateIdXML(id_declarante, sqlIdDeclarante);
                        }

                        //geração da abertura
                        if (chkAbertura.Checked)
                        {
                            string SqlDataAbertura = "Select * From abertura where id_declarante = " + id_declarante +
                                                     " and semestre = '" + semestreXML + "' and ano = '" + anoXML + "'";
                            DataTable dataAbertura = new DataTable();
                            dataAbertura = conn.executeQuery(SqlDataAbertura);

                            string sqlIdAbertura  = "";
                            string cnpjDeclarante = "";
                            string idProtocolo    = "";
                            string idAplicacao    = "";
                            string conteudoXML    = "";

                            cnpjDeclarante = conn.executeQueryComStringRetorno("Select CNPJ from declarante where id = " +
                                                                          id_declarante);
                            cnpjDeclarante = cnpjDeclarante.Trim().Replace(",", "").Replace(".", "").Replace("-", "")
                                .Replace("/", "").Replace(" ", "");

                            if (!txtNumRecAbertura.Text.Equals(""))
                            {
                                idProtocolo = "<nrRecibo>" + txtNumRecAbertura.Text.Trim() + "</nrRecibo>";
                            }

                            if (cboAplicacao.Text.Substring(0, 1).Equals("1"))
                            {
                                idAplicacao = "<verAplic>00000000000000000001</verAplic>";
                            }
                            else
                            {
                                idAplicacao = "<verAplic>00000000000000000002</verAplic>";
                            }


                            if (chkNadaDeclararAbertura.Checked)
                            {
                                sqlIdAbertura = BuscaControle("abertura");
                                string dataInicio = radioButton1.Checked ? txtAno.Text.Substring(0, 4) + "-01-01" : txtAno.Text.Substring(0, 4) + "-07-01";
                                string dataFim    = radioButton1.Checked ? txtAno.Text.Substring(0, 4) + "-06-30" : txtAno.Text.Substring(0, 4) + "-12-31";

                                conteudoXML = "<loteEventosAssincrono>" +
                                              "<cnpjDeclarante>" +
                                              cnpjDeclarante +
                                              "</cnpjDeclarante>" +
                                              "<eventos>" +
                                              "<evento id=\"ID" + sqlIdAbertura + "\">" +
                                              "<eFinanceira xmlns=\"http://www.eFinanceira.gov.br/schemas/evtAberturaeFinanceira/v1_2_1\">" +
                                              "<evtAberturaeFinanceira id=\"ID" + sqlIdAbertura + "\">" +
                                              "<ideEvento>" +
                                              "<indRetificacao>" + cboTransmissao.Text.Substring(0, 1) +
                                              "</indRetificacao>" +
                                              idProtocolo +
                                              "<tpAmb>" + cboAmbiente.Text.Substring(0, 1) + "</tpAmb>" +
                                              "<aplicEmi>" + cboAplicacao.Text.Substring(0, 1) + "</aplicEmi>" +
                                              idAplicacao +
                                              "</ideEvento>" +
                                              "<ideDeclarante>" +
                                              "<cnpjDeclarante>" +
                                              cnpjDeclarante +
                                              "</cnpjDeclarante>" +
                                              "</ideDeclarante>" +
                                              "<infoAbertura>" +
                                              "<dtInicio>" + dataInicio + "</dtInicio>" +
                                              "<dtFim>" + dataFim + "</dtFim>" +
                                              "</infoAbertura>" +
                                              "</evtAberturaeFinanceira>" +
                                              "</eFinanceira>" +
                                              "</evento>" +
                                              "</eventos>" +
                                              "</loteEventosAssincrono>";

                                XmlDocument docAbertura = new XmlDocument();
                                docAbertura.LoadXml(conteudoXML);

                                docAbertura.Save(txtLocal.Text.Trim() + "\\abertura\\abertura_" + dataInicio + "_" +
                                                 System.DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".xml");


                                SqlDataAbertura = "Update controle set abertura = " + sqlIdAbertura + " where id_declarante = " + id_declarante;
                                conn.executeCommand(SqlDataAbertura);

                                dal_abertura cls_dal_abertura = new dal_abertura();
                                cls_dal_abertura.UpdateIdXML(id_declarante, semestreXML, anoXML, sqlIdAbertura);
                            }


                            if (!chkNadaDeclararAbertura.Checked)
                            {
                                for (int i = 0; i < dataAbertura.Rows.Count; i++)
                                {
                                    sqlIdAbertura = BuscaControle("abertura");
                                    string ramalResp = "";
                                    if (!dataAbertura.Rows[i][11].ToString().Equals(""))
                                    {
                                        ramalResp = "<Ramal>" + dataAbertura.Rows[i][11].ToString() + "</Ramal>";
                                    }

                                    string compResp = "";
                                    if (!dataAbertura.Rows[i][14].ToString().Equals(""))
                                    {
                                        compResp = "<Complemento>" + dataAbertura.Rows[i][14].ToString() + "</Complemento>";
                                    }

                                    string ramalRespFinan = "";
                                    if (!dataAbertura.Rows[i][23].ToString().Equals(""))
                                    {
                                        ramalRespFinan = "<Ramal>" + dataAbertura.Rows[i][23].ToString() + "</Ramal>";
                                    }

                                    string dataInicio = dataAbertura.Rows[i][4].ToString().Equals("1")
                                        ? dataAbertura.Rows[i][5].ToString() + "-01-01"
                                        : dataAbertura.Rows[i][5].ToString() + "-07-01";
                                    string dataFim = dataAbertura.Rows[i][4].ToString().Equals("1")
                                        ? dataAbertura.Rows[i][5].ToString() + "-06-30"
                                        : dataAbertura.Rows[i][5].ToString() + "-12-31";

                                    string idAberturaPP = "";
                                    if (dataAbertura.Rows[i][36].ToString().Equals("S"))
                                    {
                                        string tipoEmpPP  = dataAbertura.Rows[i][37].ToString().Substring(0, 1);
                                        idAberturaPP = "<AberturaPP>" +
                                                       "<tpEmpresa>" +
                                                       "<tpPrevPriv>" + tipoEmpPP + "</tpPrevPriv>" +
                                                       "</tpEmpresa>" +
                                                       "</AberturaPP>";
                                    }

                                    conteudoXML = "<loteEventosAssincrono>" +
                                                  "<cnpjDeclarante>" + cnpjDeclarante + "</cnpjDeclarante>" +
                                                  "<eventos>" +
                                                  "<evento id=\"ID" + sqlIdAbertura + "\">" +
                                                  "<eFinanceira xmlns=\"http://www.eFinanceira.gov.br/schemas/evtAberturaeFinanceira/v1_2_1\">" +
                                                  "<evtAberturaeFinanceira id=\"ID" + sqlIdAbertura + "\">" +
                                                  "<ideEvento>" +
                                                  "<indRetificacao>" + cboTransmissao.Text.Substring(0, 1) + "</indRetificacao>" +
                                                  idProtocolo +
                                                  "<tpAmb>" + cboAmbiente.Text.Substring(0, 1) + "</tpAmb>" +
                                                  "<aplicEmi>" + cboAplicacao.Text.Substring(0, 1) + "</aplicEmi>" +
                                                  idAplicacao +
                                                  "</ideEvento>" +
                                                  "<ideDeclarante>" +
                                                  "<cnpjDeclarante>" + cnpjDeclarante + "</cnpjDeclarante>" +
                                                  "</ideDeclarante>" +
                                                  "<infoAbertura>" +
                                                  "<dtInicio>" + dataInicio + "</dtInicio>" +
                                                  "<dtFim>" + dataFim + "</dtFim>" +
                                                  "</infoAbertura>" +
                                                  idAberturaPP +
                                                  "<AberturaMovOpFin>" +
                                                  "<ResponsavelRMF>" +
                                                  "<CNPJ>" + dataAbertura.Rows[i][39].ToString().Replace(",", "").Replace(".", "").Replace(" ", "").Replace("-", "").Replace("/", "") + "</CNPJ>" +
                                                  "<CPF>" + dataAbertura.Rows[i][6].ToString().Replace(",", "").Replace(".", "").Replace(" ", "").Replace("-", "") + "</CPF>" +
                                                  "<Nome>" + dataAbertura.Rows[i][7].ToString().Trim() + "</Nome>" +
                                                  "<Setor>" + dataAbertura.Rows[i][8].ToString().Trim() + "</Setor>" +
                                                  "<Telefone>" +
                                                  "<DDD>" + dataAbertura.Rows[i][9].ToString().Trim() + "</DDD>" +
                                                  "<Numero>" + dataAbertura.Rows[i][10].ToString().Trim() + "</Numero>" + ramalResp +
                                                  "</Telefone>" +
                                                  "<Endereco>" +
                                                  "<Logradouro>" + dataAbertura.Rows[i][12].ToString().Trim() + "</Logradouro>" +
                                                  "<Numero>" + dataAbertura.Rows[i][13].ToString().Trim() + "</Numero>" + compResp +
                                                  "<Bairro>" + dataAbertura.Rows[i][15].ToString().Trim() + "</Bairro>" +
                                                  "<CEP>" + dataAbertura.Rows[i][16].ToString().Replace("-", "").Trim() + "</CEP>" +
                                                  "<Municipio>" + dataAbertura.Rows[i][17].ToString().Replace("-", "").Trim() + "</Municipio>" +
                                                  "<UF>" + dataAbertura.Rows[i][18].ToString().Replace("-", "").Trim() + "</UF>" +
                                                  "</Endereco>" +
                                                  "</ResponsavelRMF>" +
                                                  "<RespeFin>" +
                                                  "<CPF>" + dataAbertura.Rows[i][24].ToString().Replace(",", "").Replace(".", "").Replace(" ", "").Replace("-", "") + "</CPF>" +
                                                  "<Nome>" + dataAbertura.Rows[i][25].ToString().Trim() + "</Nome>" +
                                                  "<Setor>" + dataAbertura.Rows[i][26].ToString().Trim() + "</Setor>" +
                                                  "<Telefone>" +
                                                  "<DDD>" + dataAbertura.Rows[i][27].ToString().Trim() + "</DDD>" +
                                                  "<Numero>" + dataAbertura.Rows[i][28].ToString().Trim() + "</Numero>" +
                                                  "</Telefone>" +
                                                  "<Endereco>" +
                                                  "<Logradouro>" + dataAbertura.Rows[i][29].ToString().Trim() + "</Logradouro>" +
                                                  "<Numero>" + dataAbertura.Rows[i][30].ToString().Trim() + "</Numero>" +
                                                  "<Bairro>" + dataAbertura.Rows[i][31].ToString().Trim() + "</Bairro>" +
                                                  "<CEP>" + dataAbertura.Rows[i][32].ToString().Trim().Replace("-", "").Replace(".", "").Replace(" ", "") + "</CEP>" +
                                                  "<Municipio>" + dataAbertura.Rows[i][33].ToString().Trim() + "</Municipio>" +
                                                  "<UF>" + dataAbertura.Rows[i][34].ToString().Trim() + "</UF>" +
                                                  "</Endereco>" +
                                                  "<Email>" + dataAbertura.Rows[i][35].ToString().Trim() + "</Email>" +
                                                  "</RespeFin>" +
                                                  "<RepresLegal>" +
                                                  "<CPF>" + dataAbertura.Rows[i][19].ToString().Replace(",", "").Replace(".", "").Replace(" ", "").Replace("-", "").Replace("-", "").Replace("-", "") + "</CPF>" +
                                                  "<Setor>" + dataAbertura.Rows[i][20].ToString().Trim() + "</Setor>" +
                                                  "<Telefone>" +
                                                  "<DDD>" + dataAbertura.Rows[i][21].ToString().Trim() + "</DDD>" +
                                                  "<Numero>" + dataAbertura.Rows[i][22].ToString().Trim() + "</Numero>" + ramalRespFinan +
                                                  "</Telefone>" +
                                                  "</RepresLegal>" +
                                                  "</AberturaMovOpFin>" +
                                                  "</evtAberturaeFinanceira>" +
                                                  "</eFinanceira>" +
                                                  "</evento>" +
                                                  "</eventos>" +
                                                  "</loteEventosAssincrono>";

                                    XmlDocument docAbertura = new XmlDocument();
                                    docAbertura.LoadXml(conteudoXML);

                                    docAbertura.Save(txtLocal.Text.Trim() + "\\abertura\\abertura_" + dataInicio + "_" +
                                                     System.DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".xml");


                                    SqlDataAbertura = "Update controle set abertura = " + sqlIdAbertura + " where id_declarante = " + id_declarante;
                                    conn.executeCommand(SqlDataAbertura);

                                    dal_abertura cls_dal_abertura = new dal_abertura();
                                    cls_dal_abertura.UpdateIdXML(id_declarante, semestreXML, anoXML, sqlIdAbertura);
                                }
                            }
                        }


                        //geração do fechamento
                        if (chkFechamento.Checked)
                        {
                            if (cboFechamento.Text.Equals(""))
                            {
                                MessageBox.Show("Por favor informe o tipo de fechamento.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                cboFechamento.Focus();
                                return;
                            }

                            string idFechamento    = cboFechamento.Text;
                            string idFechamentoPat = "";
                            string idNadaDeclarar  = "";
                            //1 = Somente PATROCINADO
                            if (idFechamento.Substring(0, 1).Equals("1"))
                            {
                                idFechamentoPat = "<FechamentoMovOpFin><FechamentoMovOpFin>1</FechamentoMovOpFin>PATROCINADO" +
                                                  "</FechamentoMovOpFin>";
                                idNadaDeclarar  = "";
                            }

                            //2 = Somente PP
                            if (idFechamento.Substring(0, 1).Equals("2"))
                            {
                                idFechamentoPat = "<FechamentoPP><FechamentoPP>1</FechamentoPP></FechamentoPP>"; 
                                idNadaDeclarar  = "";
                            }

                            //3 = PATROCINADO E PP
                            if (idFechamento.Substring(0, 1).Equals("3"))
                            {
                                idFechamentoPat = "<FechamentoPP><FechamentoPP>1</FechamentoPP></FechamentoPP><FechamentoMovOpFin>" +
                                                  "<FechamentoMovOpFin>1</FechamentoMovOpFin>PATROCINADO</FechamentoMovOpFin>";
                                idNadaDeclarar = "";
                            }

                            //4 = NADA A DECLARAR
                            if (idFechamento.Substring(0, 1).Equals("4"))
                            {
                                idNadaDeclarar = "<nadaADeclarar>1</nadaADeclarar>";
                                idFechamentoPat = "";
                            }

                            //5 = NADA com PATROCINADO
                            if (idFechamento.Substring(0, 1).Equals("5"))
                            {
                                idFechamentoPat = "<FechamentoMovOpFin><FechamentoMovOpFin>0</FechamentoMovOpFin>PATROCINADO" +
                                                  "</FechamentoMovOpFin>";
                                idNadaDeclarar = "";
                            }

                            //6 = NADA com PP
                            if (idFechamento.Substring(0, 1).Equals("6"))
                            {
                                idFechamentoPat = "<FechamentoPP><FechamentoPP>0</FechamentoPP></FechamentoPP>";
                                idNadaDeclarar  = "";
                            }


                            string SqlDataFechamento = "Select * From fechamento where id_declarante = " + id_declarante +
                                " and semestre = '" + semestreXML + "' and ano = '" + anoXML + "'";
                            DataTable dataFechamento = new DataTable();
                            dataFechamento = conn.executeQuery(SqlDataFechamento);

                            string sqlIdFechamento = "";
                            string cnpjDeclarante  = "";
                            string idProtocolo      = "";
                            string idAplicacao      = "";
                            string conteudoXML      = "";

                            cnpjDeclarante = conn.executeQueryComStringRetorno("Select CNPJ from declarante where id = " +
                                                                          id_declarante);
                            cnpjDeclarante = cnpjDeclarante.Trim().Replace(",", "").Replace(".", "").Replace("-", "")
                                .Replace("/", "").Replace(" ", "");

                            if (!txtNumRecFechamento.Text.Equals(""))
                            {
                                idProtocolo = "<nrRecibo>" + txtNumRecFechamento.Text.Trim() + "</nrRecibo>";
                            }

                            if (cboAplicacao.Text.Substring(0, 1).Equals("1"))
                            {
                                idAplicacao = "<verAplic>00000000000000000001</verAplic>";
                            }
                            else
                            {
                                idAplicacao = "<verAplic>00000000000000000002</verAplic>";
                            }


                            for (int i = 0; i < dataFechamento.Rows.Count; i++)
                            {
                                sqlIdFechamento = BuscaControle("fechamento");
                                
                                string dataInicio = dataFechamento.Rows[i][4].ToString().Equals("1")
                                            ? dataFechamento.Rows[i][5].ToString() + "-01-01"
                                            : dataFechamento.Rows[i][5].ToString() + "-07-01";
                                string dataFim = dataFechamento.Rows[i][4].ToString().Equals("1")
                                    ? dataFechamento.Rows[i][5].ToString() + "-06-30"
                                    : dataFechamento.Rows[i][5].ToString() + "-12-31";
                                string entrecon             = "";
                                string idFechamentoFechado  = dataFechamento.Rows[i][0].ToString();

                                string SqlPatroFechado = "Select * from patrocinado_fechamento where id_fechamento = '" +
                                                         idFechamentoFechado + "' order by cnpj";
                                DataTable dataPatroFechado = new DataTable();
                                dataPatroFechado = conn.executeQuery(SqlPatroFechado);

                                string textoEntPatDecExterior = "";
                                string textoEntPat            = "";

                                for (int pp = 0; pp < dataPatroFechado.Rows.Count; pp++)
                                {
                                    string idCnpj      = dataPatroFechado.Rows[pp][2].ToString();
                                    idCnpj             = idCnpj.Replace(",", "").Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "");
                                    string idGiint     = dataPatroFechado.Rows[pp][3].ToString();
                                    idGiint            = idGiint.Replace(",", ".");
                                    string idContas    = dataPatroFechado.Rows[pp][4].ToString();
                                    string idPatFechad = dataPatroFechado.Rows[pp][5].ToString();
                                    string idGiintFech = dataPatroFechado.Rows[pp][6].ToString();
                                    string text1       = idContas.Equals("") ? "" : "<ContasAReportar>" + idContas.Substring(0, 1).ToString() +
                                                                                    "</ContasAReportar>";
                                    string text2       = idPatFechad.Equals("") ? "" : "<inCadPatrocinadoEncerrado>" +
                                                                                    idPatFechad.Substring(0, 1).ToString() +
                                                                                    "</inCadPatrocinadoEncerrado>";
                                    string text3       = idGiintFech.Equals("") ? "" : "<inGIINEncerrado>" + idGiintFech.Substring(0, 1).ToString() +
                                                                                    "</inGIINEncerrado>";

                                    textoEntPatDecExterior += "<EntPatDecExterior>" + 
                                                              "<GIIN>" + 
                                                              idGiint + 
                                                              "</GIIN>" +
                                                              "<CNPJ>" + 
                                                              idCnpj + 
                                                              "</CNPJ>" + 
                                                              text1 + 
                                                              text2 + 
                                                              text3 +
                                                              "</EntPatDecExterior>";
                                }

                                textoEntPat = textoEntPatDecExterior.Equals("") ? "" : textoEntPatDecExterior;
                                textoEntPatDecExterior = "";

                                entrecon = dataFechamento.Rows[i][23].ToString();
                                entrecon = entrecon.Equals("0 - Não") ? "<EntDecExterior><ContasAReportar>0</ContasAReportar></EntDecExterior>" : "";
                                string idFechamentoPatLinha = "";
                                if (!entrecon.Equals(""))
                                {
                                    string AddEntDecExterior = entrecon + textoEntPat;
                                    idFechamentoPatLinha = idFechamentoPat.Replace("PATROCINADO", AddEntDecExterior);
                                }
                                else
                                {
                                    idFechamentoPatLinha = idFechamentoPat.Replace("PATROCINADO", "");
                                }

                                conteudoXML = "<loteEventosAssincrono>" +
                                              "<cnpjDeclarante>" +
                                              cnpjDeclarante +
                                              "</cnpjDeclarante>" +
                                              "<eventos>" +
                                              "<evento id=\"ID" + sqlIdFechamento + "\">" +
                                              "<eFinanceira xmlns=\"http://www.eFinanceira.gov.br/schemas/evtFechamentoeFinanceira/v1_3_0\">" +
                                              "<evtFechamentoeFinanceira id=\"ID" + sqlIdFechamento + "\">" +
                                              "<ideEvento>" +
                                            "<indRetificacao>" + cboTransmissao.Text.Substring(0, 1) + "</indRetificacao>" +
                                              idProtocolo +
                                              "<tpAmb>" + cboAmbiente.Text.Substring(0, 1) + "</tpAmb>" +
                                              "<aplicEmi>" + cboAplicacao.Text.Substring(0, 1) + "</aplicEmi>" + 
                                              idAplicacao + 
                                              "</ideEvento>" + 
                                              "<ideDeclarante>" +
                                              "<cnpjDeclarante>" + cnpjDeclarante + "</cnpjDeclarante>" +
                                              "</ideDeclarante>" +
                                              "<infoFechamento>" +
                                              "<dtInicio>" + dataInicio + "</dtInicio>" +
                                              "<dtFim>" + dataFim + "</dtFim>" +
                                              "<sitEspecial>" + dataFechamento.Rows[i][6].ToString().Trim() + "</sitEspecial>" +
                                              idNadaDeclarar +
                                              "</infoFechamento>" +
                                              idFechamentoPatLinha +
                                              "</evtFechamentoeFinanceira>" +
                                              "</eFinanceira>" +
                                              "</evento>" +
                                              "</eventos>" +
                                              "</loteEventosAssincrono>";

                                textoEntPat = "";


                                XmlDocument docFechamento = new XmlDocument();
                                docFechamento.LoadXml(conteudoXML);

                                docFechamento.Save(txtLocal.Text.Trim() + "\\fechamento\\fechamento_" + dataInicio + "_" +
                                                System.DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".xml");


                                SqlDataFechamento = "Update controle set fechamento = " + sqlIdFechamento + " where id_declarante = " + id_declarante;
                                conn.executeCommand(SqlDataFechamento);

                                dal_fechamento cls_dal_fechamento = new dal_fechamento();
                                cls_dal_fechamento.UpdateIdXML(id_declarante, semestreXML, anoXML, sqlIdFechamento);
                            }
                        }


                        //geração do patrocinado
                        if (chkPatrocinado.Checked)
                        {
                            string SqlDataPatrocinado = "Select * From patrocinado where id_declarante = " + id_declarante;
                            DataTable dataPatrocinado = new DataTable();
                            dataPatrocinado = conn.executeQuery(SqlDataPatrocinado);

                            string idPatrocinado        = "";
                            string SqlDataPatrocinador  = conn.executeQueryComStringRetorno("Select CNPJ,giin,categoria from declarante where id = " + id_declarante, 3);
                            string cnpjDeclarante       = SqlDataPatrocinador.Split('|')[1].ToString().Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                            string girrPatrocinador     = SqlDataPatrocinador.Split('|')[2].ToString().Replace(",", ".").Replace(" ", "");
                            string idProtocolo              = "";
                            string idAplicacao              = "";
                            string conteudoXML              = "";


                            if (!txtNumRecPatrocinado.Text.Equals(""))
                            {
                                idProtocolo = "<nrRecibo>" + txtNumRecPatrocinado.Text.Trim() + "</nrRecibo>";
                            }

                            if (cboAplicacao.Text.Substring(0, 1).Equals("1"))
                            {
                                idAplicacao = "<verAplic>00000000000000000001</verAplic>";
                            }
                            else
                            {
                                idAplicacao = "<verAplic>00000000000000000002</verAplic>";
                            }


                            for (int i = 0; i < dataPatrocinado.Rows.Count; i++)
                            {
                                idPatrocinado        = BuscaControle("patrocinado");
                                
                                string cnpjPatr      = dataPatrocinado.Rows[i][4].ToString().Trim().Replace(",", "")
                                                                                                .Replace(".", "")
                                                                                                .Replace("-", "")
                                                                                                .Replace("/", "")
                                                                                                .Replace(" ", "");
                                string idLocalidade  = "";
                                string girrPatroc    = "";
                                string idCategoria   = "";

                                if (!dataPatrocinado.Rows[i][14].ToString().Trim().Equals(""))
                                {
                                    idLocalidade = "<NIF><NumeroNIF>" + dataPatrocinado.Rows[i][14].ToString().Trim() +
                                        "</NumeroNIF><PaisEmissao>" +
                                                            dataPatrocinado.Rows[i][15].ToString().Trim() +
                                                            "</PaisEmissao><tpNIF>" +
                                                            dataPatrocinado.Rows[i][16].ToString().Trim() + "</tpNIF></NIF>";
                                }

                                girrPatroc = !girrPatrocinador.Equals("")
                                    ? "<GIIN>" + girrPatrocinador + "</GIIN>"
                                    : "";

                                idCategoria = !dataPatrocinado.Rows[i][13].ToString().Trim().Equals("")
                                    ? "<CategoriaPatrocinador>" + dataPatrocinado.Rows[i][13].ToString().Trim() +
                                      "</CategoriaPatrocinador>"
                                    : "";

                                conteudoXML = "<loteEventosAssincrono>" +
                                              "<cnpjDeclarante>" + cnpjDeclarante + "</cnpjDeclarante>" +
                                              "<eventos>" +
                                              "<evento id=\"ID" + idPatrocinado + "\">" +
                                              "<eFinanceira xmlns=\"http://www.eFinanceira.gov.br/schemas/evtCadPatrocinado/v1_2_0\">" +
                                              "<evtCadPatrocinado id=\"ID" + idPatrocinado + "\">" +
                                              "<ideEvento>" +
                                              "<indRetificacao>" + cboTransmissao.Text.Substring(0, 1) + "</indRetificacao>" +
                                              idProtocolo +
                                              "<tpAmb>" + cboAmbiente.Text.Substring(0, 1) + "</tpAmb>" +
                                              "<aplicEmi>" + cboAplicacao.Text.Substring(0, 1) + "</aplicEmi>" +
                                              idAplicacao +
                                              "</ideEvento>" +
                                              "<ideDeclarante>" +
                                              "<cnpjDeclarante>" + cnpjDeclarante + "</cnpjDeclarante>" + 
                                              girrPatroc +
                                              idCategoria +      
                                              "</ideDeclarante>" +
                                              "<infoPatrocinado>" + 
                                              "<GIIN>" + 
                                              dataPatrocinado.Rows[i][5].ToString().Replace(",", ".").Trim() + 
                                              "</GIIN>" +
                                              "<CNPJ>" + 
                                              cnpjPatr + 
                                              "</CNPJ>" + 
                                              idLocalidade +
                                              "<nomePatrocinado>" + 
                                              dataPatrocinado.Rows[i][6].ToString().Trim() + 
                                              "</nomePatrocinado>" +
                                              "<endereco>" + 
                                              "<enderecoLivre>" + 
                                              dataPatrocinado.Rows[i][7].ToString().Trim() + 
                                              "</enderecoLivre>" +
                                              "<CEP>" + 
                                              dataPatrocinado.Rows[i][12].ToString().Trim()
                                                                    .Replace("-", "")
                                                                    .Replace(" ", "")
                                                                    .Trim() + 
                                              "</CEP>" +
                                              "<municipio>" + 
                                              dataPatrocinado.Rows[i][8].ToString().Trim() + 
                                              "</municipio>" +
                                              "<pais>" + 
                                              dataPatrocinado.Rows[i][10].ToString().Trim() + 
                                              "</pais>" +
                                              "</endereco>" +
                                              "<paisResid>" +
                                              "<Pais>" + dataPatrocinado.Rows[i][11].ToString().Trim() + "</Pais>" +
                                              "</paisResid>" +
                                              "</infoPatrocinado>" +
                                              "</evtCadPatrocinado>" +
                                              "</eFinanceira>" +
                                              "</evento>" +
                                              "</eventos>" +
                                              "</loteEventosAssincrono>";


                                XmlDocument docPatrocinado = new XmlDocument();
                                docPatrocinado.LoadXml(conteudoXML);

                                docPatrocinado.Save(txtLocal.Text.Trim() + "\\patrocinado\\patrocinado_" +
                                                         cnpjPatr + ".xml");


                                SqlDataPatrocinado = "Update controle set patrocinado = " + idPatrocinado + " where id_declarante = " + id_declarante;
                                conn.executeCommand(SqlDataPatrocinado);
                            }
                        }



                        //geração do intermediario
                        if (chkIntermediario.Checked)
                        {
                            string SqlDataIntermediario = "Select * From intermediario where id_declarante = " + id_declarante;
                            DataTable dataIntermediario = new DataTable();
                            dataIntermediario = conn.executeQuery(SqlDataIntermediario);

                            string idIntermed   = "";
                            string cnpjDeclarante = conn.executeQueryComStringRetorno("Select CNPJ from declarante where id = " +
                                                                          id_declarante);

                            cnpjDeclarante = cnpjDeclarante.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");

                            string idProtocolo = "";
                            string idAplicacao = "";
                            string conteudoXML = "";

                            if (!txtNumRecIntermediario.Text.Equals(""))
                            {
                                idProtocolo = "<nrRecibo>" + txtNumRecIntermediario.Text.Trim() + "</nrRecibo>";
                            }

                            if (cboAplicacao.Text.Substring(0, 1).Equals("1"))
                            {
                                idAplicacao = "<verAplic>00000000000000000001</verAplic>";
                            }
                            else
                            {
                                idAplicacao = "<verAplic>00000000000000000002</verAplic>";
                            }


                            for (int i = 0; i < dataIntermediario.Rows.Count; i++)
                            {
                                idIntermed = BuscaControle("intermediario");
                                
                                string cnpjIntermed = dataIntermediario.Rows[i][6].ToString().Replace(",", "").Replace(",", "")
                                                              .Replace(".", "")
                                                              .Replace("-", "")
                                                              .Replace("/", "")
                                                              .Replace(" ", "")
                                                              .Trim();
                                string idGiintInterme = "";

                                if (!dataIntermediario.Rows[i][4].ToString().Trim().Replace(",", "").Replace(" ", "").Equals(""))
                                {
                                    idGiintInterme = "<GIIN>" + dataIntermediario.Rows[i][4].ToString().Trim().Replace(",", ".").Replace(" ", "") + "</GIIN>";
                                }

                                conteudoXML = "<loteEventosAssincrono>" +
                                              "<cnpjDeclarante>" +
                                              cnpjDeclarante +
                                              "</cnpjDeclarante>" +
                                              "<eventos>" +
                                              "<evento id=\"ID" + idIntermed + "\">" +
                                              "<eFinanceira xmlns=\"http://www.eFinanceira.gov.br/schemas/evtCadIntermediario/v1_2_0\">" +
                                              "<evtCadIntermediario id=\"ID" + idIntermed + "\">" +
                                              "<ideEvento>" +
                                              "<indRetificacao>" + cboTransmissao.Text.Substring(0, 1) + "</indRetificacao>" +
                                              idProtocolo +
                                              "<tpAmb>" + cboAmbiente.Text.Substring(0, 1) + "</tpAmb>" +
                                              "<aplicEmi>" + cboAplicacao.Text.Substring(0, 1) + "</aplicEmi>" +
                                              idAplicacao +
                                              "</ideEvento>" +
                                              "<ideDeclarante>" +
                                              "<cnpjDeclarante>" + cnpjDeclarante + "</cnpjDeclarante>" +
                                              "</ideDeclarante>" +
                                              "<infoIntermediario>" +
                                              idGiintInterme +
                                              "<tpNI>" + dataIntermediario.Rows[i][5].ToString().Trim() + "</tpNI>" +
                                              "<NIIntermediario>" + cnpjIntermed + "</NIIntermediario>" +
                                              "<nomeIntermediario>" + dataIntermediario.Rows[i][7].ToString().Trim() + "</nomeIntermediario>" +
                                              "<endereco>" +
                                              "<enderecoLivre>" + dataIntermediario.Rows[i][8].ToString().Trim() + "</enderecoLivre>" +
                                              "<municipio>" + dataIntermediario.Rows[i][9].ToString().Trim() + "</municipio>" +
                                              "<pais>" + dataIntermediario.Rows[i][11].ToString().Trim() + "</pais>" +
                                              "</endereco>" +
                                              "<paisResidencia>" + dataIntermediario.Rows[i][12].ToString().Trim() + "</paisResidencia>" +
                                              "</infoIntermediario>" +
                                              "</evtCadIntermediario>" +
                                              "</eFinanceira>" +
                                              "</evento>" +
                                              "</eventos>" +
                                              "</loteEventosAssincrono>";



                                XmlDocument docIntermediario = new XmlDocument();
                                docIntermediario.LoadXml(conteudoXML);

                                docIntermediario.Save(txtLocal.Text.Trim() + "\\intermediario\\intermediario_" +
                                                         cnpjIntermed + ".xml");


                                SqlDataIntermediario = "Update controle set intermediario = " + idIntermed + " where id_declarante = " + id_declarante;
                                conn.executeCommand(SqlDataIntermediario);
                            }
                        }


                        //MovimentoUnico = manual
                        if (chkMovimentoUnico.Checked && !id_declarante.Equals("") && !txtIDDecla.Text.Equals(""))
                        {
                            string caminhoM = txtLocal.Text.Trim() + "\\movimento_unico\\" + txtAno.Text.Replace("/", "") +
                                              "\\xml_gerado";

                            if (!Directory.Exists(caminhoM))
                            {
                                Directory.CreateDirectory(caminhoM);
                            }

                            string SqlDataMovimento = "";
                            string id_evento        = "";
                            string conteudoXML      = "";

                            string cnpjDeclarante = conn.executeQueryComStringRetorno("Select CNPJ from declarante where id = " +
                                                                          id_declarante);
                            cnpjDeclarante = cnpjDeclarante.Trim().Replace(",", "").Replace(".", "").Replace("-", "")
                                .Replace("/", "").Replace(" ", "");

                            string idProtocolo = "";
                            string idAplicacao = "";

                            if (!txtNumRecMov.Text.Equals(""))
                            {
                                idProtocolo = "<nrRecibo>" + txtNumRecMov.Text.Trim() + "</nrRecibo>";
                            }

                            if (cboAplicacao.Text.Substring(0, 1).Equals("1"))
                            {
                                idAplicacao = "<verAplic>00000000000000000001</verAplic>";
                            }
                            else
                            {
                                idAplicacao = "<verAplic>00000000000000000002</verAplic>";
                            }


                            SqlDataMovimento = "Select * From declarado where id = " + txtIDDecla.Text;
                            DataTable dataDeclarado = new DataTable();
                            dataDeclarado = conn.executeQuery(SqlDataMovimento);
                            if (dataDeclarado.Rows.Count > 0)
                            {
                                string NumNIDeclarado   = dataDeclarado.Rows[0][4].ToString().Trim();

                                string Tipo_decla       = dataDeclarado.Rows[0][6].ToString().Trim();
                                Tipo_decla = Tipo_decla.Equals("") ? "" : "<tpDeclarado>" + Tipo_decla + "</tpDeclarado>";

                                string Cpfcnpj          = dataDeclarado.Rows[0][5].ToString().Trim()
                                                                                              .Replace(",", "")
                                                                                              .Replace(".", "")
                                                                                              .Replace("-", "")
                                                                                              .Replace("/", "")
                                                                                              .Replace(" ", "");

                                string Numnif           = dataDeclarado.Rows[0][7].ToString().Trim();
                                string Paisnif          = dataDeclarado.Rows[0][8].ToString().Trim();
                                string Nome             = dataDeclarado.Rows[0][9].ToString().Trim();

                                string DtNasc           = dataDeclarado.Rows[0][10].ToString().Replace("/", "")
                                                                                              .Replace(" ", "");
                                DtNasc = DtNasc.Equals("") ? "" : "<DataNasc>" + DtNasc.Substring(4, 4) + "-" +
                                                                  DtNasc.Substring(2, 2) + "-" +
                                                                  DtNasc.Substring(0, 2) + "</DataNasc>";

                                string Endereco         = dataDeclarado.Rows[0][11].ToString().Trim();
                                string Paisend          = dataDeclarado.Rows[0][12].ToString().Trim();

                                string Paisres          = dataDeclarado.Rows[0][13].ToString().Trim().Equals("") ? "" : "<paisResid><Pais>" +
                                                          dataDeclarado.Rows[0][13].ToString().Trim() + "</Pais></paisResid>";

                                string Paisnac          = dataDeclarado.Rows[0][14].ToString().Trim().Equals("") ? "" : "<PaisNacionalidade><Pais>" +
                                                          dataDeclarado.Rows[0][14].ToString().Trim() + "</Pais></PaisNacionalidade>";

                                string NIF              = Numnif.Equals("") ? "" : "<NIF><NumeroNIF>" + Numnif + "</NumeroNIF>" +
                                                          "<PaisEmissaoNIF>" + Paisnif + "</PaisEmissaoNIF></NIF>";


                                id_evento = "";

                                if (tipoGeraXML.Equals("SEQUENCIAL"))
                                {
                                    id_evento = BuscaControle("movimento");
                                }

                                if (tipoGeraXML.Equals("PERSONALIZADO"))
                                {
                                    if (idMisto.Substring(0, 1).Equals("1")) //CPF/CNPJ+ANO+MES
                                    {
                                        string cpfCnpjPers = Cpfcnpj.Replace(",", "")
                                                              .Replace(".", "")
                                                              .Replace("/", "")
                                                              .Replace("-", "")
                                                              .Replace(" ", "");
                                        if (cpfCnpjPers.Length == 11)
                                        {
                                            id_evento = "0" + txtAno.Text.Replace("/", "") + cpfCnpjPers;
                                        }

                                        if (cpfCnpjPers.Length == 14)
                                        {
                                            id_evento = txtAno.Text.Substring(2, 2) + txtAno.Text.Substring(5, 2) +
                                                        cpfCnpjPers;
                                        }
                                    }

                                    if (idMisto.Substring(0, 1).Equals("2")) //DATA(YYYYMMDDHHMMSS)
                                    {
                                        string dataMov =
                                            DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fffff",
                                                CultureInfo.InvariantCulture);

                                        dataMov = dataMov.Replace("-", "").Replace(":", "").Replace(".", "")
                                            .Replace(" ", "");

                                        dataMov = dataMov.Substring(8, 11);

                                        id_evento = "0" + txtAno.Text.Replace("/", "") + dataMov;
                                    }

                                    if (idMisto.Substring(0, 1).Equals("3")) //CPF/CNPJ+MES+ANO
                                    {
                                        string cpfCnpjPers = Cpfcnpj.Replace(",", "")
                                                              .Replace(".", "")
                                                              .Replace("/", "")
                                                              .Replace("-", "")
                                                              .Replace(" ", "");
                                        if (cpfCnpjPers.Length == 11)
                                        {
                                            id_evento = "0" + cpfCnpjPers + txtAno.Text.Replace("/", "");
                                        }

                                        if (cpfCnpjPers.Length == 14)
                                        {
                                            id_evento = cpfCnpjPers + txtAno.Text.Substring(2, 2) +
                                                        txtAno.Text.Substring(5, 2);
                                        }
                                    }
                                }

                                string protFinanceira = !chkUnicoAnual.Checked ? "<evtMovOpFin id=\"ID" + id_evento + "\">" : 
                                                        "<evtMovOpFinAnual id=\"ID" + id_evento + "\">";
                                string urlFinan       = !chkUnicoAnual.Checked ? "<eFinanceira xmlns=\"http://www.eFinanceira.gov.br/schemas/evtMovOpFin/v1_2_1\">" :
                                                        "<eFinanceira xmlns=\"http://www.eFinanceira.gov.br/schemas/evtMovOpFinAnual/v1_2_2\">";

                                conteudoXML = "<loteEventosAssincrono>" +
                                              "<cnpjDeclarante>" + cnpjDeclarante + "</cnpjDeclarante>" +
                                              "<eventos>" +
                                              "<evento id=\"ID" + id_evento + "\">" +
                                              urlFinan +
                                              protFinanceira +
                                              "<ideEvento>" +
                                              "<indRetificacao>" +
                                              cboTransmissao.Text.Substring(0, 1) +
                                              "</indRetificacao>" +
                                              idProtocolo +
                                              "<tpAmb>" + cboAmbiente.Text.Substring(0, 1) + "</tpAmb>" +
                                              "<aplicEmi>" + cboAplicacao.Text.Substring(0, 1) + "</aplicEmi>" +
                                              idAplicacao +
                                              "</ideEvento>" +
                                              "<ideDeclarante>" +
                                              "<cnpjDeclarante>" + cnpjDeclarante + "</cnpjDeclarante>" +
                                              "</ideDeclarante>" +
                                              "<ideDeclarado>" +
                                              "<tpNI>" + NumNIDeclarado + "</tpNI>" + 
                                              Tipo_decla +
                                              "<NIDeclarado>" + Cpfcnpj + "</NIDeclarado>" +
                                              NIF +
                                              "<NomeDeclarado>" + Nome + "</NomeDeclarado>" +
                                              DtNasc + 
                                              "<EnderecoLivre>" + Endereco + "</EnderecoLivre>" +
                                              "<PaisEndereco><Pais>" + Paisend + "</Pais></PaisEndereco>" +
                                              Paisres +
                                              Paisnac;


                                SqlDataMovimento = "Select * From proprietario where id_declarado = " + txtIDDecla.Text;
                                DataTable dataProprietario = new DataTable();
                                dataProprietario = conn.executeQuery(SqlDataMovimento);

                                string textoProp = "";

                                if (dataProprietario.Rows.Count > 0)
                                {
                                    for (int j = 0; j < dataProprietario.Rows.Count; j++)
                                    {
                                        string Tpni_prop     = dataProprietario.Rows[j][4].ToString().Trim();
                                        
                                        string Numni_prop    = dataProprietario.Rows[j][5].ToString().Trim()
                                                                                                     .Replace(",", "")
                                                                                                     .Replace(".", "")
                                                                                                     .Replace("-", "")
                                                                                                     .Replace("/", "")
                                                                                                     .Replace(" ", "");

                                        string Numnif_prop   = dataProprietario.Rows[j][6].ToString().Trim();
                                        string Paisnif_prop  = dataProprietario.Rows[j][7].ToString().Trim();
                                        string Nome_prop     = dataProprietario.Rows[j][8].ToString().Trim();

                                        string dataProp      = dataProprietario.Rows[j][9].ToString().Replace("/", "")
                                                                                                      .Replace(" ", "");
                                        dataProp = dataProp.Equals("") ? "" : "<DataNasc>" +
                                                                              dataProp.Substring(4, 4) + "-" +
                                                                              dataProp.Substring(2, 2) + "-" +
                                                                              dataProp.Substring(0, 2) + "</DataNasc>";

                                        string Endereco_prop = dataProprietario.Rows[j][10].ToString().Trim();
                                        string Paisend_prop  = dataProprietario.Rows[j][11].ToString().Trim();
                                        string Paisres_prop  = dataProprietario.Rows[j][12].ToString().Trim();
                                        string Paisnac_prop  = dataProprietario.Rows[j][13].ToString().Trim();
                                        string PaisRel_prop  = dataProprietario.Rows[j][14].ToString().Trim();
                                        
                                        string NIF_prop      = Numnif_prop.Equals("") ? "" : "<NIF><NumeroNIF>" + Numnif_prop + "</NumeroNIF>" + "<PaisEmissaoNIF>" + Paisnif_prop + "</PaisEmissaoNIF></NIF>";

                                        textoProp += "<Proprietarios>" +
                                                     "<tpNI>" + Tpni_prop + "</tpNI>" +
                                                     "<NIProprietario>" + Numni_prop + "</NIProprietario>" +
                                                     NIF_prop +
                                                     "<Nome>" + Nome_prop + "</Nome>" +
                                                     "<EnderecoLivre>" + Endereco_prop + "</EnderecoLivre>" +
                                                     "<PaisEndereco><Pais>" + Paisend_prop + "</Pais></PaisEndereco>" +
                                                     "<PaisResid><Pais>" + Paisres_prop + "</Pais></PaisResid>" +
                                                     "<PaisNacionalidade><Pais>" + Paisnac_prop + "</Pais></PaisNacionalidade>" +
                                                     dataProp +
                                                     "<Reportavel><Pais>" + PaisRel_prop + "</Pais></Reportavel>" +
                                                     "</Proprietarios>";
                                    }
                                }

                                conteudoXML = conteudoXML + textoProp + "</ideDeclarado>";



                                SqlDataMovimento = "Select * From movimento Where id_declarado = '" + txtIDDecla.Text +
                                                   "' and anomes = '" + anomesXML + "' and geradoXML = 'NAO'";
                                DataTable dataMovimento = new DataTable();
                                dataMovimento = conn.executeQuery(SqlDataMovimento);

                                string textoMov = "";

                                if (dataMovimento.Rows.Count > 0)
                                {
                                    for (int xx = 0; xx < dataMovimento.Rows.Count; xx++)
                                    {
                                        string idMovimento = dataMovimento.Rows[xx][0].ToString().Trim();
                                        string SqlUpdate   = "Update movimento set idevento = '" + id_evento +
                                            "',geradoXML = 'SIM' where id = " + idMovimento;
                                        conn.executeCommand(SqlUpdate);

                                        string Numprocjud    = dataMovimento.Rows[xx][5].ToString().Trim();
                                        string Numvara       = dataMovimento.Rows[xx][6].ToString().Trim();
                                        string Numsecao      = dataMovimento.Rows[xx][7].ToString().Trim();
                                        string Numsubsecao   = dataMovimento.Rows[xx][8].ToString().Trim();

                                        string Dtcassacao    = dataMovimento.Rows[xx][9].ToString().Trim()
                                                                                                   .Replace("/", "")
                                                                                                   .Replace(" ", "");
                                        Dtcassacao = Dtcassacao.Equals("") ? "" : "<dtConcessao>" + Dtcassacao.Substring(4, 4) + "-" +
                                                                                  Dtcassacao.Substring(2, 2) + "-" +
                                                                                  Dtcassacao.Substring(0, 2) + "</dtConcessao>";

                                        string Dtconcessao   = dataMovimento.Rows[xx][10].ToString().Trim()
                                                                                                   .Replace("/", "")
                                                                                                   .Replace(" ", "");
                                        Dtconcessao = Dtconcessao.Equals("") ? "" : "<dtCassacao>" + Dtconcessao.Substring(4, 4) + "-" +
                                                                                  Dtconcessao.Substring(2, 2) + "-" +
                                                                                  Dtconcessao.Substring(0, 2) + "</dtCassacao>";

                                        string MedJudic      = "";

                                        if (!Numprocjud.Equals(""))
                                        {
                                            MedJudic = "<MedJudic><NumProdJud>" + Numprocjud + "</NumProdJud>" +
                                                                 "<Vara>" + Numvara + "</Vara>" +
                                                                 "<SecJud>" + Numsecao + "</SecJud>" +
                                                                 "<SubSecJud>" + Numsubsecao + "</SubSecJud>" +
                                                                 Dtcassacao + Dtconcessao + "</MedJudic>";
                                        }

                                        string ReporMovi     = dataMovimento.Rows[xx][11].ToString().Trim();
                                        string Tpconta       = dataMovimento.Rows[xx][12].ToString().Trim();
                                        string Subtpconta    = dataMovimento.Rows[xx][13].ToString().Trim();
                                        string Tpnumconta    = dataMovimento.Rows[xx][14].ToString().Trim();
                                        string Numconta      = dataMovimento.Rows[xx][15].ToString().Trim();
                                        string Tprela        = dataMovimento.Rows[xx][16].ToString().Trim();
                                        string Intermed      = "";

                                        if (Tprela.Equals("4"))
                                        {
                                            string TpnImeduto     = "";

                                            if (!dataMovimento.Rows[xx][19].ToString().Trim().Replace(",", "").Replace(" ", "").Equals(""))
                                            {
                                                TpnImeduto = "<GIIN>" + dataMovimento.Rows[xx][19].ToString().Trim().Replace(",", ".").Replace(" ", "") + "</GIIN>";
                                            }

                                            string TpnIntermed    = dataMovimento.Rows[xx][20].ToString().Trim();
                                            string NInter_med     = dataMovimento.Rows[xx][21].ToString().Trim().Trim()
                                                                                                                .Replace(",", "")
                                                                                                                .Replace(".", "")
                                                                                                                .Replace("-", "")
                                                                                                                .Replace("/", "")
                                                                                                                .Replace(" ", "");

                                            Intermed = "<Intermediario>" + TpnImeduto +
                                                        "<tpNI>" + TpnIntermed + "</tpNI>" +
                                                        "<NIIntermediario>" + NInter_med +
                                                        "</NIIntermediario></Intermediario>";

                                        }

                                        string Numtitular     = dataMovimento.Rows[xx][22].ToString().Trim();
                                        
                                        string Dtencerramento = dataMovimento.Rows[xx][23].ToString().Trim()
                                                                                                    .Replace("/", "")
                                                                                                    .Replace(" ", "");
                                        Dtencerramento = Dtencerramento.Equals("") ? "" : "<dtEncerramentoConta>" +
                                                                                  Dtencerramento.Substring(4, 4) + "-" +
                                                                                  Dtencerramento.Substring(2, 2) + "-" +
                                                                                  Dtencerramento.Substring(0, 2) + "</dtEncerramentoConta>";

                                        string Fundo      = "";

                                        if (Subtpconta.Equals("301") || Subtpconta.Equals("302") || Subtpconta.Equals("303"))
                                        {
                                            string GIINPat     = "";
                                            
                                            if (!dataMovimento.Rows[xx][26].ToString().Trim().Replace(",", "").Replace(" ", "").Equals(""))
                                            {
                                                GIINPat   = "<GIIN>" + dataMovimento.Rows[xx][26].ToString().Trim().Replace(",", ".").Replace(" ", "") + "</GIIN>";
                                            }

                                            string CNPJPat     = dataMovimento.Rows[xx][27].ToString().Trim()
                                                                                                        .Replace(",", "")
                                                                                                        .Replace(".", "")
                                                                                                        .Replace("-", "")
                                                                                                        .Replace("/", "")
                                                                                                        .Replace(" ", "");

                                            Fundo     = "<Fundo>" + GIINPat +
                                                        "<CNPJ>" + CNPJPat + "</CNPJ></Fundo>";
                                        }

                                        string Totcredit        = dataMovimento.Rows[xx][28].ToString().Trim();
                                        string Totaldebit       = dataMovimento.Rows[xx][29].ToString().Trim();
                                        string Totcreditom      = dataMovimento.Rows[xx][30].ToString().Trim();
                                        string Totaldebitom     = dataMovimento.Rows[xx][31].ToString().Trim();
                                        string Valorultdia      = dataMovimento.Rows[xx][32].ToString().Trim();


                                        SqlDataMovimento = "Select * From pagacumulado Where id_movimento = '" +
                                                           dataMovimento.Rows[xx][0].ToString() + "'";
                                        DataTable dataPagAcum = new DataTable();
                                        dataPagAcum = conn.executeQuery(SqlDataMovimento);

                                        string PagoAcum = "<PgtosAcum>";

                                        if (dataPagAcum.Rows.Count > 0)
                                        {
                                            for (int x = 0; x < dataPagAcum.Rows.Count; x++)
                                            {
                                                PagoAcum = PagoAcum + "<tpPgto>" +
                                                           dataPagAcum.Rows[x][4].ToString().Trim() + "</tpPgto>";
                                            }
                                        }
                                        else
                                        {
                                            PagoAcum += "<tpPgto>999</tpPgto>";
                                        }

                                        string TotPago = dataMovimento.Rows[xx][33].ToString();

                                        PagoAcum = PagoAcum + "<totPgtosAcum>" + TotPago + "</totPgtosAcum></PgtosAcum>";


                                        if (!chkUnicoAnual.Checked)
                                        {
                                            textoMov = textoMov + "<Conta>" + MedJudic + "<infoConta>" +
                                                       "<Reportavel><Pais>" + ReporMovi + "</Pais></Reportavel>" +
                                                       "<tpConta>" + Tpconta + "</tpConta>" +
                                                       "<subTpConta>" + Subtpconta + "</subTpConta>" +
                                                       "<tpNumConta>" + Tpnumconta + "</tpNumConta>" +
                                                       "<numConta>" + Numconta + "</numConta>" +
                                                       "<tpRelacaoDeclarado>" + Tprela + "</tpRelacaoDeclarado>" +
                                                       Intermed +
                                                       "<NoTitulares>" + Numtitular + "</NoTitulares>" +
                                                       Dtencerramento +
                                                       Fundo +
                                                       "<BalancoConta>" +
                                                       "<totCreditos>" + Totcredit + "</totCreditos>" +
                                                       "<totDebitos>" + Totaldebit + "</totDebitos>" +
                                                       "<totCreditosMesmaTitularidade>" + Totcreditom +
                                                       "</totCreditosMesmaTitularidade>" +
                                                       "<totDebitosMesmaTitularidade>" + Totaldebitom +
                                                       "</totDebitosMesmaTitularidade>" +
                                                       "<vlrUltDia>" + Valorultdia + "</vlrUltDia>" +
                                                       "</BalancoConta>" +
                                                       PagoAcum +
                                                       "</infoConta></Conta>";
                                        }

                                        if (chkUnicoAnual.Checked)
                                        {

                                            textoMov = textoMov + "<Conta>" + MedJudic + "<infoConta>" +
                                                       "<Reportavel><Pais>" + ReporMovi + "</Pais></Reportavel>" +
                                                       "<tpConta>" + Tpconta + "</tpConta>" +
                                                       "<subTpConta>" + Subtpconta + "</subTpConta>" +
                                                       "<tpNumConta>" + Tpnumconta + "</tpNumConta>" +
                                                       "<numConta>" + Numconta + "</numConta>" +
                                                       "<tpRelacaoDeclarado>" + Tprela + "</tpRelacaoDeclarado>" +
                                                       Intermed +
                                                       "<NoTitulares>" + Numtitular + "</NoTitulares>" +
                                                       Dtencerramento +
                                                       Fundo +
                                                       "<BalancoConta>" +
                                                       "<vlrUltDia>" + Valorultdia + "</vlrUltDia>" +
                                                       "</BalancoConta>" +
                                                       PagoAcum +
                                                       "</infoConta></Conta>";
                                        }
                                    }
                                }


                                SqlDataMovimento = "Select * From cambio Where id_declarado = '" + txtIDDecla.Text +
                                                   "' and anomes = '" + anomesXML + "' and geradoXML = 'NAO'";
                                DataTable dataCambio = new DataTable();
                                dataCambio = conn.executeQuery(SqlDataMovimento);

                                string textoCambio = "";
                                if (dataCambio.Rows.Count > 0 && !chkUnicoAnual.Checked)
                                {
                                    for (int xx = 0; xx < dataCambio.Rows.Count; xx++)
                                    {
                                        string idMovimento = dataCambio.Rows[xx][0].ToString().Trim();
                                        string SqlUpdate   = "Update cambio set idevento = '" + id_evento +
                                                             "', geradoXML = 'SIM' where id = " + idMovimento;
                                        conn.executeCommand(SqlUpdate);
                                        
                                        string Numprocjud   = dataCambio.Rows[xx][5].ToString().Trim();
                                        string Numvara      = dataCambio.Rows[xx][6].ToString().Trim();
                                        string Numsecao     = dataCambio.Rows[xx][7].ToString().Trim();
                                        string Numsubsecao  = dataCambio.Rows[xx][8].ToString().Trim();

                                        string Dtcassacao = dataCambio.Rows[xx][9].ToString().Trim()
                                                                                                  .Replace("/", "")
                                                                                                  .Replace(" ", "");
                                        Dtcassacao = Dtcassacao.Equals("") ? "" : "<dtConcessao>" + Dtcassacao.Substring(4, 4) +
                                                                                  "-" + Dtcassacao.Substring(2, 2) +
                                                                                  "-" + Dtcassacao.Substring(0, 2) +
                                                                                  "</dtConcessao>";

                                        string Dtconcessao = dataCambio.Rows[xx][10].ToString().Trim()
                                                                                                   .Replace("/", "")
                                                                                                   .Replace(" ", "");
                                        Dtconcessao = Dtconcessao.Equals("") ? "" : "<dtCassacao>" + Dtconcessao.Substring(4, 4) + 
                                                                                  "-" + Dtconcessao.Substring(2, 2) + 
                                                                                  "-" + Dtconcessao.Substring(0, 2) + 
                                                                                  "</dtCassacao>";

                                        string MedJudic      = "";

                                        if (!Numprocjud.Equals(""))
                                        {
                                            MedJudic = "<MedJudic><NumProdJud>" + Numprocjud + "</NumProdJud>" +
                                                                 "<Vara>" + Numvara + "</Vara>" +
                                                                 "<SecJud>" + Numsecao + "</SecJud>" +
                                                                 "<SubSecJud>" + Numsubsecao + "</SubSecJud>" +
                                                                 Dtcassacao + Dtconcessao + "</MedJudic>";
                                        }


                                        string Totcompra    = dataCambio.Rows[xx][11].ToString().Trim();
                                        string Totvenda     = dataCambio.Rows[xx][12].ToString().Trim();
                                        string Tottransf    = dataCambio.Rows[xx][13].ToString().Trim();


                                        textoCambio = textoCambio + "<Cambio>" + MedJudic + "<totCompras>" + Totcompra + "</totCompras>" +
                                                                    "<totVendas>" + Totvenda + "</totVendas>" +
                                                                    "<totTransferencias>" + Tottransf +
                                                                    "</totTransferencias></Cambio>";
                                    }
                                }


                                if (!chkUnicoAnual.Checked)
                                {
                                    conteudoXML = conteudoXML + "<mesCaixa>" +
                                                  "<anoMesCaixa>" + anomesXML.Replace("/", "") + "</anoMesCaixa>" +
                                                  "<movOpFin>" + textoMov + textoCambio +
                                                  "</movOpFin>" +
                                                  "</mesCaixa>" +
                                                  "</evtMovOpFin>" +
                                                  "</eFinanceira>" +
                                                  "</evento>" +
                                                  "</eventos>" +
                                                  "</loteEventosAssincrono>";
                                }

                                if (chkUnicoAnual.Checked)
                                {
                                    conteudoXML = conteudoXML + "<Caixa>" +
                                                  "<anoCaixa>" + anomesXML.Replace("/", "").Substring(0, 4) + "</anoCaixa>" +
                                                  "<semestre>"+ semestreXML+"</semestre>" +
                                                  "<movOpFinAnual>" + textoMov + "</movOpFinAnual>" +
                                                  "</Caixa>" +
                                                  "</evtMovOpFinAnual>" +
                                                  "</eFinanceira>" +
                                                  "</evento>" +
                                                  "</eventos>" +
                                                  "</loteEventosAssincrono>";
                                }
                            }


                            XmlDocument doc = new XmlDocument();
                            doc.LoadXml(conteudoXML);

                            if (!chkUnicoAnual.Checked)
                            {
                                doc.Save(caminhoM + "\\movimento_" + txtDeclarado.Text + "_" +
                                         txtAno.Text.Replace("/", "") + "_" +
                                         System.DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".xml");
                            }

                            if (chkUnicoAnual.Checked)
                            {
                                doc.Save(caminhoM + "\\movimento_anual_" + txtDeclarado.Text + "_" +
                                         txtAno.Text.Replace("/", "") + "_" +
                                         System.DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".xml");
                            }

                            SqlDataMovimento = "Update controle set movimento = " + id_evento + " where id_declarante = " + id_declarante;
                            conn.executeCommand(SqlDataMovimento);
                        }



                        //geração do movimento em lote
                        if (chkMovimentoLote.Checked && !id_declarante.Equals(""))
                        {
                            string caminhoM = txtLocal.Text.Trim() + "\\movimento_lote\\" + txtAno.Text.Replace("/", "") + "\\xml_gerado";
                            if (!Directory.Exists(caminhoM))
                            {
                                Directory.CreateDirectory(caminhoM);
                            }


                            string id_evento        = "";
                            string conteudoXML      = "";
                            string lote             = "";
                            string SqlDataMovimento = "";
                            string cnpjDeclarante   = conn.executeQueryComStringRetorno("Select CNPJ from declarante where id = " + id_declarante);

                            cnpjDeclarante = cnpjDeclarante.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");

                            string idAplicacao = "";

                            if (cboAplicacao.Text.Substring(0, 1).Equals("1"))
                            {
                                idAplicacao = "<verAplic>00000000000000000001</verAplic>";
                            }
                            else
                            {
                                idAplicacao = "<verAplic>00000000000000000002</verAplic>";
                            }

                            SqlDataMovimento = "SELECT * FROM declarado where declarado.id in " + 
                                               "(select movimento.id_declarado from movimento where movimento.anomes = '" + anomesXML + 
                                               "' and movimento.geradoXML = 'NAO' and movimento.id_declarante = '" + id_declarante + "')" +
                                                "union " + 
                                                "SELECT * FROM declarado where declarado.id in " + 
                                               "(select cambio.id_declarado from cambio where cambio.anomes = '" + anomesXML + 
                                               "' and cambio.geradoXML = 'NAO' and cambio.id_declarante = '" + id_declarante + "')";
                            Dictionary<string, dto_declarado> dataDeclarado = new Dictionary<string, dto_declarado>();
                            dataDeclarado = conn.executeReaderDeclarado(SqlDataMovimento);

                            int registros = 0;
                            int controInc = 0;
                            int controle  = 0;
                            int jaIncluido = 0;

                            if (dataDeclarado.Count > 0)
                            {
                                foreach (KeyValuePair<string, dto_declarado> row in dataDeclarado)
                                {
                                    string SqlChecaMov = conn.executeQueryComStringRetorno("Select count(*) From movimento Where id_declarado = '" + 
                                                                                      row.Value.Id.ToString().Trim() + "' and anomes = '" + anomesXML + 
                                                                                      "' and geradoXML = 'NAO'");

                                    string SqlChecaCambio = conn.executeQueryComStringRetorno("Select count(*) From cambio Where id_declarado = '" +
                                                                                      row.Value.Id.ToString().Trim() + "' and anomes = '" + anomesXML + 
                                                                                      "' and geradoXML = 'NAO'");

                                    if (Convert.ToInt32(SqlChecaMov) > 0 || Convert.ToInt32(SqlChecaCambio) > 0)
                                    {
                                        jaIncluido++;

                                        string NumNIDeclarado   = row.Value.Tpni.ToString().Trim();
                                        string Tipo_decla       = row.Value.Tpdeclarado.ToString().Trim();
                                        Tipo_decla              = Tipo_decla.Equals("") ? "" : "<tpDeclarado>" + Tipo_decla + "</tpDeclarado>";

                                        string Cpfcnpj          = row.Value.Numni.ToString().Trim()
                                                                                            .Replace(",", "")
                                                                                            .Replace(".", "")
                                                                                            .Replace("-", "")
                                                                                            .Replace("/", "")
                                                                                            .Replace(" ", "");

                                        string Numnif           = row.Value.Numnif.ToString().Trim();
                                        string Paisnif          = row.Value.Paisnif.ToString().Trim();
                                        string Nome             = row.Value.Nome.ToString().Trim();
                                        Nome                    = Nome.Replace('&', 'e');

                                        string DtNasc           = row.Value.Dtnasc.ToString().Replace("/", "").Replace(" ", "");
                                        DtNasc = (!DtNasc.Equals("") && DtNasc.Length >= 8) ? "<DataNasc>" + DtNasc.Substring(4, 4) + "-" +
                                                                               DtNasc.Substring(2, 2) + "-" +
                                                                               DtNasc.Substring(0, 2) + "</DataNasc>" : "";

                                        string Endereco         = row.Value.Endereco.ToString().Trim();
                                        string Paisend          = row.Value.Paisend.ToString().Trim();
                                        string Paisres          = row.Value.Paisres.ToString().Trim().Equals("") ? "" : "<paisResid><Pais>" +
                                                                        row.Value.Paisres.ToString().Trim() + "</Pais></paisResid>";
                                        string Paisnac          = row.Value.Paisnac.ToString().Trim().Equals("") ? "" : "<PaisNacionalidade><Pais>" +
                                                                        row.Value.Paisnac.ToString().Trim() + "</Pais></PaisNacionalidade>";
                                        string NIF              = !Numnif.Equals("") ? "<NIF><NumeroNIF>" + Numnif + "</NumeroNIF>" + 
                                                                      "<PaisEmissaoNIF>" + Paisnif + "</PaisEmissaoNIF></NIF>" : "";

                                        id_evento = "";
                                        if (tipoGeraXML.Equals("SEQUENCIAL"))
                                        {
                                            id_evento = BuscaControle("movimento");
                                        }

                                        if (tipoGeraXML.Equals("PERSONALIZADO"))
                                        {
                                            if (idMisto.Substring(0, 1).Equals("1")) //CPF/CNPJ+ANO+MES
                                            {
                                                string cpfCnpjPers = Cpfcnpj.Replace(",", "")
                                                    .Replace(".", "")
                                                    .Replace("/", "")
                                                    .Replace("-", "")
                                                    .Replace(" ", "");
                                                if (cpfCnpjPers.Length == 11)
                                                {
                                                    id_evento = "0" + txtAno.Text.Replace("/", "") + cpfCnpjPers;
                                                }

                                                if (cpfCnpjPers.Length == 14)
                                                {
                                                    id_evento = txtAno.Text.Substring(2, 2) +
                                                                txtAno.Text.Substring(5, 2) +
                                                                cpfCnpjPers;
                                                }
                                            }

                                            if (idMisto.Substring(0, 1).Equals("2")) //DATA(YYYYMMDDHHMM)
                                            {
                                                string dataMov =
                                                    DateTime.Now.ToString(
                                                        "yyyy-MM-dd HH:mm",
                                                        CultureInfo.InvariantCulture);

                                                dataMov = dataMov.Replace("-", "").Replace(":", "").Replace(".", "")
                                                    .Replace(" ", "");

                                                dataMov = dataMov.Substring(2, 10);

                                                id_evento = dataMov + (jaIncluido).ToString();
                                                id_evento = id_evento.PadLeft(18, '0');
                                            }

                                            if (idMisto.Substring(0, 1).Equals("3")) //CPF/CNPJ+MES+ANO
                                            {
                                                string cpfCnpjPers = Cpfcnpj.Replace(",", "")
                                                    .Replace(".", "")
                                                    .Replace("/", "")
                                                    .Replace("-", "")
                                                    .Replace(" ", "");
                                                if (cpfCnpjPers.Length == 11)
                                                {
                                                    id_evento = "0" + cpfCnpjPers + txtAno.Text.Replace("/", "");
                                                }

                                                if (cpfCnpjPers.Length == 14)
                                                {
                                                    id_evento = cpfCnpjPers + txtAno.Text.Substring(2, 2) +
                                                                txtAno.Text.Substring(5, 2);
                                                }
                                            }
                                        }
                                        
                                        conteudoXML             = "<evento id=\"ID" + id_evento + "\">" +
                                                                  "<eFinanceira xmlns=\"http://www.eFinanceira.gov.br/schemas/evtMovOpFin/v1_2_1\">" +
                                                                  "<evtMovOpFin id=\"ID" + id_evento + "\">" +
                                                                  "<ideEvento>" +
                                                                  "<indRetificacao>" +
                                                                  cboTransmissao.Text.Substring(0, 1) +
                                                                  "</indRetificacao>" +
                                                                  "<tpAmb>" + cboAmbiente.Text.Substring(0, 1) + "</tpAmb>" +
                                                                  "<aplicEmi>" + cboAplicacao.Text.Substring(0, 1) + "</aplicEmi>" +
                                                                  idAplicacao +
                                                                  "</ideEvento>" +
                                                                  "<ideDeclarante>" +
                                                                  "<cnpjDeclarante>" + cnpjDeclarante + "</cnpjDeclarante>" +
                                                                  "</ideDeclarante>" +
                                                                  "<ideDeclarado>" +
                                                                  "<tpNI>" + NumNIDeclarado + "</tpNI>" + 
                                                                  Tipo_decla +
                                                                  "<NIDeclarado>" + Cpfcnpj + "</NIDeclarado>" +
                                                                  NIF +
                                                                  "<NomeDeclarado>" + Nome + "</NomeDeclarado>" +
                                                                  DtNasc + 
                                                                  "<EnderecoLivre>" + Endereco + "</EnderecoLivre>" +
                                                                  "<PaisEndereco><Pais>" + Paisend + "</Pais></PaisEndereco>" +
                                                                  Paisres +
                                                                  Paisnac;


                                        SqlDataMovimento = "Select * From proprietario where id_declarado = " + row.Value.Id.ToString().Trim();
                                        Dictionary<string, dto_proprietario> dataProprietario = new Dictionary<string, dto_proprietario>();
                                        dataProprietario = conn.executeReaderProprietario(SqlDataMovimento);

                                        string textoProp = "";

                                        if (dataProprietario.Count > 0)
                                        {
                                            foreach (KeyValuePair<string, dto_proprietario> row1 in dataProprietario)
                                            {
                                                string Tpni_prop     = row1.Value.Tpni.ToString().Trim();
                                                string Numni_prop    = row1.Value.Numni.ToString().Trim()
                                                                                               .Replace(",", "")
                                                                                               .Replace(".", "")
                                                                                               .Replace("-", "")
                                                                                               .Replace("/", "")
                                                                                               .Replace(" ", "");
                                                string Numnif_prop   = row1.Value.Numnif.ToString().Trim();
                                                string Paisnif_prop  = row1.Value.Paisnif.ToString().Trim();
                                                string Nome_prop     = row1.Value.Nome.ToString().Trim();
                                                string dataProp      = row1.Value.Dtnasc.ToString().Replace("/", "")
                                                                                                .Replace(" ", "");
                                                dataProp = dataProp.Equals("") ? "" : "<DataNasc>" + 
                                                                                      dataProp.Substring(4, 4) + "-" +
                                                                                      dataProp.Substring(2, 2) + "-" +
                                                                                      dataProp.Substring(0, 2) + "</DataNasc>";
                                                string Endereco_prop = row1.Value.Endereco.ToString().Trim();
                                                string Paisend_prop  = row1.Value.Paisend.ToString().Trim();
                                                string Paisres_prop  = row1.Value.Paisres.ToString().Trim();
                                                string Paisnac_prop  = row1.Value.Paisnac.ToString().Trim();
                                                string PaisRel_prop  = row1.Value.Reportavel.ToString().Trim();
                                                
                                                string NIF_prop      = !Numnif_prop.Equals("") ? "<NIF><NumeroNIF>" + Numnif_prop + "</NumeroNIF>" +  
                                                                                       "<PaisEmissaoNIF>" + Paisnif_prop + "</PaisEmissaoNIF></NIF>" : "";

                                                textoProp += "<Proprietarios>" + 
                                                             "<tpNI>" + Tpni_prop + "</tpNI>" + 
                                                             "<NIProprietario>" + Numni_prop + "</NIProprietario>" +
                                                             NIF_prop +
                                                             "<Nome>" + Nome_prop + "</Nome>" + 
                                                             "<EnderecoLivre>" + Endereco_prop + "</EnderecoLivre>" +
                                                             "<PaisEndereco><Pais>" + Paisend_prop + "</Pais></PaisEndereco>" + 
                                                             "<paisResid><Pais>" + Paisres_prop + "</Pais></paisResid>" +
                                                             "<PaisNacionalidade><Pais>" + Paisnac_prop + "</Pais></PaisNacionalidade>" + 
                                                             dataProp + 
                                                             "<Reportavel><Pais>" + PaisRel_prop + "</Pais></Reportavel>" +
                                                             "</Proprietarios>";
                                            }
                                        }

                                        conteudoXML = conteudoXML + textoProp + "</ideDeclarado>";

                                        
                                        SqlDataMovimento = "Select * From movimento Where id_declarado = '" + row.Value.Id.ToString().Trim() +
                                                           "' and anomes = '" + anomesXML + "' and geradoXML = 'NAO'";
                                        Dictionary<string, dto_movimento> dataMovimento = new Dictionary<string, dto_movimento>();
                                        dataMovimento = conn.executeReaderMovimento(SqlDataMovimento);

                                        string textoMov = "";

                                        if (dataMovimento.Count > 0)
                                        {
                                            foreach (KeyValuePair<string, dto_movimento> row2 in dataMovimento)
                                            {
                                                string idMovimento   = row2.Value.Id.ToString().Trim();
                                                string SqlUpdate     = "Update movimento set idevento = '" + id_evento + 
                                                                       "',geradoXML = 'SIM' where id = " + idMovimento;
                                                conn.executeCommand(SqlUpdate);

                                                string Numprocjud    = row2.Value.Numprocjud.ToString().Trim();
                                                string Numvara       = row2.Value.Numvara.ToString().Trim();
                                                string Numsecao      = row2.Value.Numsecao.ToString().Trim();
                                                string Numsubsecao   = row2.Value.Numsubsecao.ToString().Trim();
                                                string Dtcassacao    = row2.Value.Dtcassacao.ToString().Trim()
                                                                                                   .Replace("/", "")
                                                                                                   .Replace(" ", "");
                                                Dtcassacao = Dtcassacao.Equals("") ? "" : "<dtConcessao>" + 
                                                                            Dtcassacao.Substring(4, 4) + "-" +
                                                                            Dtcassacao.Substring(2, 2) + "-" +
                                                                            Dtcassacao.Substring(0, 2) + "</dtConcessao>";

                                                string Dtconcessao   = row2.Value.Dtconcessao.ToString().Trim()
                                                                                                     .Replace("/", "")
                                                                                                     .Replace(" ", "");
                                                Dtconcessao = Dtconcessao.Equals("") ? "" : "<dtCassacao>" +
                                                                          Dtconcessao.Substring(4, 4) + "-" + 
                                                                          Dtconcessao.Substring(2, 2) + "-" + 
                                                                          Dtconcessao.Substring(0, 2) + "</dtCassacao>";

                                                string MedJudic      = "";
                                                if (!Numprocjud.Equals(""))
                                                {
                                                    MedJudic = "<MedJudic><NumProdJud>" + Numprocjud + "</NumProdJud>" +
                                                                          "<Vara>" + Numvara + "</Vara>" +
                                                                          "<SecJud>" + Numsecao + "</SecJud>" +
                                                                          "<SubSecJud>" + Numsubsecao + "</SubSecJud>" +
                                                                          Dtcassacao + Dtconcessao + "</MedJudic>";
                                                }

                                                string ReporMovi     = row2.Value.Reportavel.ToString().Trim();
                                                string Tpconta       = row2.Value.Tipoconta.ToString().Trim();
                                                string Subtpconta    = row2.Value.Subtipoconta.ToString().Trim();
                                                string Tpnumconta    = row2.Value.Tiponumconta.ToString().Trim();
                                                string Numconta      = row2.Value.Numeroconta.ToString().Trim();
                                                string Tprela        = row2.Value.Tiporeldecla.ToString().Trim();
                                                string Intermed      = "";

                                                if (Tprela.Equals("4"))
                                                {
                                                    string TpnImeduto     = "";

                                                    if (!row2.Value.Giinint.ToString().Trim().Replace(",", "").Replace(" ", "").Equals(""))
                                                    {
                                                        TpnImeduto = "<GIIN>" + row2.Value.Giinint.ToString().Trim().Replace(",", ".").Replace(" ", "") + "</GIIN>";
                                                    }

                                                    string TpnIntermed    = row2.Value.Tpniint.ToString().Trim();
                                                    string NInter_med     = row2.Value.Numniint.ToString().Trim().Trim()
                                                                                                              .Replace(",", "")
                                                                                                              .Replace(".", "")
                                                                                                              .Replace("-", "")
                                                                                                              .Replace("/", "")
                                                                                                              .Replace(" ", "");

                                                    Intermed = "<Intermediario>" + TpnImeduto + 
                                                               "<tpNI>" + TpnIntermed + "</tpNI>" + 
                                                               "<NIIntermediario>" + NInter_med + 
                                                               "</NIIntermediario></Intermediario>";
                                                }

                                                string Numtitular     = row2.Value.Numtitular.ToString().Trim();

                                                string Dtencerramento = row2.Value.Dtencerramento.ToString().Trim()
                                                                                                           .Replace("/","")
                                                                                                           .Replace(" ", "");
                                                Dtencerramento = Dtencerramento.Equals("") ? "" : "<dtEncerramentoConta>" + 
                                                                                                  Dtencerramento.Substring(4, 4) + "-" +
                                                                                                  Dtencerramento.Substring(2, 2) + "-" +
                                                                                                  Dtencerramento.Substring(0, 2) + "</dtEncerramentoConta>";

                                                string Fundo      = "";

                                                if (Subtpconta.Equals("301") || Subtpconta.Equals("302") || Subtpconta.Equals("303"))
                                                {
                                                    string GIINPat     = "";
                                                    if (!row2.Value.Giinpat.ToString().Trim().Replace(",", "").Replace(" ", "").Equals(""))
                                                    {
                                                        GIINPat = "<GIIN>" + row2.Value.Giinpat.ToString().Trim().Replace(",", ".").Replace(" ", "") + "</GIIN>";
                                                    }

                                                    string CNPJPat     = row2.Value.Cnpjpat.ToString().Trim()
                                                                                                   .Replace(",", "")
                                                                                                   .Replace(".", "")
                                                                                                   .Replace("-", "")
                                                                                                   .Replace("/", "")
                                                                                                   .Replace(" ", "");

                                                    Fundo     = "<Fundo>" + GIINPat +
                                                                          "<CNPJ>" + CNPJPat + "</CNPJ></Fundo>";
                                                }

                                                string Totcredit    = row2.Value.Totalcredito.ToString("N2").Trim().Replace(".", "");
                                                string Totaldebit   = row2.Value.Totaldebito.ToString("N2").Trim().Replace(".", "");
                                                string Totcreditom  = row2.Value.Totalcreditom.ToString("N2").Trim().Replace(".", "");
                                                string Totaldebitom = row2.Value.Totaldebitom.ToString("N2").Trim().Replace(".", "");
                                                string Valorultdia  = row2.Value.Valorultdia.ToString("N2").Trim().Replace(".", "");




                                                SqlDataMovimento = "Select * From pagacumulado Where id_movimento = '" + row2.Value.Id.ToString() + "'";
                                                Dictionary<string, dto_pagacumulado> dataPagAcum = new Dictionary<string, dto_pagacumulado>();
                                                dataPagAcum = conn.executeReaderMovimentoPagAcumulado(SqlDataMovimento);

                                                string PagoAcum = "<PgtosAcum>";

                                                if (dataPagAcum.Count > 0)
                                                {
                                                    foreach (KeyValuePair<string, dto_pagacumulado> row3 in dataPagAcum)
                                                    {
                                                        PagoAcum = PagoAcum + "<tpPgto>" + row3.Value.Tipo.ToString().Trim() + "</tpPgto>";
                                                    }
                                                }
                                                else
                                                {
                                                    PagoAcum += "<tpPgto>999</tpPgto>";
                                                }

                                                string TotPago      = row2.Value.Totalpagacum.ToString("N2").Replace(".","");
                                                PagoAcum = PagoAcum + "<totPgtosAcum>" + TotPago + "</totPgtosAcum></PgtosAcum>";

                                                string moeda                 = row2.Value.Moeda.ToString().Replace(" ", "").Replace("|", "");
                                                string moeda2                = !moeda.Equals("") ? "<moeda>" + moeda + "</moeda>" : "";
                                                moeda2 = "";

                                                textoMov = textoMov + "<Conta>" + MedJudic + "<infoConta>" +
                                                                      "<Reportavel><Pais>" + ReporMovi + "</Pais></Reportavel>" +
                                                                      "<tpConta>" + Tpconta + "</tpConta>" +
                                                                      "<subTpConta>" + Subtpconta + "</subTpConta>" +
                                                                      "<tpNumConta>" + Tpnumconta + "</tpNumConta>" +
                                                                      "<numConta>" + Numconta + "</numConta>" +
                                                                      "<tpRelacaoDeclarado>" + Tprela + "</tpRelacaoDeclarado>" +
                                                                      moeda2 + Intermed +
                                                                      "<NoTitulares>" + Numtitular + "</NoTitulares>" +
                                                                      Dtencerramento + Fundo +
                                                                      "<BalancoConta>" +
                                                                      "<totCreditos>" + Totcredit + "</totCreditos>" +
                                                                      "<totDebitos>" + Totaldebit + "</totDebitos>" +
                                                                      "<totCreditosMesmaTitularidade>" + Totcreditom +
                                                                      "</totCreditosMesmaTitularidade>" +
                                                                      "<totDebitosMesmaTitularidade>" + Totaldebitom + 
                                                                      "</totDebitosMesmaTitularidade>" +
                                                                      "<vlrUltDia>" + Valorultdia + "</vlrUltDia>" +
                                                                      "</BalancoConta>" +
                                                                      PagoAcum +
                                                                      "</infoConta></Conta>";
                                            }
                                        }


                                        SqlDataMovimento = "Select * From cambio Where id_declarado = '" + row.Value.Id.ToString().Trim() +
                                                           "' and anomes = '" + anomesXML + "' and geradoXML = 'NAO'";
                                        Dictionary<string, dto_cambio> dataCambio = new Dictionary<string, dto_cambio>();
                                        dataCambio = conn.executeReaderCambio(SqlDataMovimento);

                                        string textoCambio = "";
                                        if (dataCambio.Count > 0)
                                        {
                                            foreach (KeyValuePair<string, dto_cambio> row4 in dataCambio)
                                            {
                                                string idMovimento   = row4.Value.Id.ToString().Trim();
                                                string SqlUpdate     = "Update cambio set idevento = '" + id_evento +
                                                                       "', geradoXML = 'SIM' where id = " + idMovimento;
                                                conn.executeCommand(SqlUpdate);


                                                string Numprocjud    = row4.Value.Numprocjud.ToString().Trim();
                                                string Numvara       = row4.Value.Numvara.ToString().Trim();
                                                string Numsecao      = row4.Value.Numsecao.ToString().Trim();
                                                string Numsubsecao   = row4.Value.Numsubsecao.ToString().Trim();
                                                string Dtcassacao    = row4.Value.Dtconcessao.ToString().Trim()
                                                                                                      .Replace("/", "")
                                                                                                      .Replace(" ", "");
                                                Dtcassacao = Dtcassacao.Equals("") ? "" : "<dtConcessao>" + 
                                                                          Dtcassacao.Substring(4, 4) + "-" +
                                                                          Dtcassacao.Substring(2, 2) + "-" +
                                                                          Dtcassacao.Substring(0, 2) + "</dtConcessao>";

                                                string Dtconcessao   = row4.Value.Dtcassacao.ToString().Trim()
                                                                                                      .Replace("/", "")
                                                                                                      .Replace(" ", "");
                                                Dtconcessao = Dtconcessao.Equals("") ? "" : "<dtCassacao>" + 
                                                                          Dtconcessao.Substring(4, 4) + "-" +
                                                                          Dtconcessao.Substring(2, 2) + "-" +
                                                                          Dtconcessao.Substring(0, 2) + "</dtCassacao>";

                                                string MedJudic      = "";
                                                if (!Numprocjud.Equals(""))
                                                {
                                                    MedJudic = "<MedJudic><NumProdJud>" + Numprocjud + "</NumProdJud>" +
                                                                          "<Vara>" + Numvara + "</Vara>" +
                                                                          "<SecJud>" + Numsecao + "</SecJud>" +
                                                                          "<SubSecJud>" + Numsubsecao + "</SubSecJud>" +
                                                                          Dtcassacao + Dtconcessao + "</MedJudic>";
                                                }

                                                string Totcompra    = row4.Value.Totalcompra.ToString("N2").Trim().Replace(".", "");
                                                string Totvenda     = row4.Value.Totalvenda.ToString("N2").Trim().Replace(".", "");
                                                string Tottransf    = row4.Value.Totaltransf.ToString("N2").Trim().Replace(".", "");

                                                textoCambio = textoCambio + "<Cambio>" + MedJudic + "<totCompras>" + Totcompra + "</totCompras>" +
                                                                                 "<totVendas>" + Totvenda + "</totVendas>" +
                                                                                 "<totTransferencias>" + Tottransf + "</totTransferencias></Cambio>";
                                            }
                                        }

                                        conteudoXML = conteudoXML + "<mesCaixa>" +
                                                                    "<anoMesCaixa>" + anomesXML.Replace("/", "") + "</anoMesCaixa>" +
                                                                    "<movOpFin>" + textoMov + textoCambio +
                                                                    "</movOpFin>" +
                                                                    "</mesCaixa>" +
                                                                    "</evtMovOpFin>" +
                                                                    "</eFinanceira>" +
                                                                    "</evento>";

                                        lote   += conteudoXML;
                                        registros++;

                                        SqlDataMovimento = "Update controle set movimento = " + id_evento + " where id_declarante = " + id_declarante;
                                        int controlador = conn.executeCommand(SqlDataMovimento);
                                        txtControleMovimento2.Refresh();
                                        controInc++;
                                        if (registros == 50)
                                        {
                                            try
                                            {
                                                controle++;
                                                XmlDocument nodo = new XmlDocument();
                                                nodo.LoadXml("<loteEventosAssincrono>" + 
                                                                    "<cnpjDeclarante>" + 
                                                                        cnpjDeclarante + 
                                                                    "</cnpjDeclarante>" +
                                                                    "<eventos>" + lote  + "</eventos></loteEventosAssincrono>");

                                                nodo.Save(caminhoM + "\\movimento_lote_" + txtAno.Text.Replace("/", "") + "_" + controle.ToString().Trim() +
                                                         "_" + System.DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".xml");
                                                registros = 0;
                                                lote   = "";
                                            }
                                            catch (Exception ex)
                                            {
                                                string _arquivo_gerado   = caminhoM + "\\movimento_lote_" + txtAno.Text.Replace("/", "") + "_" + controle.ToString().Trim() +
                                                                           "_" + System.DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".txt";
                                                using (StreamWriter writer = new StreamWriter(_arquivo_gerado, true))
                                                {
                                                    writer.WriteLine(lote);
                                                }
                                                MessageBox.Show("Erro ao gerar xml." + ex.ToString(), "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            }
                                        }
                                        else
                                        {
                                            if (controInc == dataDeclarado.Count)
                                            {
                                                controle++;
                                                XmlDocument nodo = new XmlDocument();
                                                nodo.LoadXml("<loteEventosAssincrono>" + 
                                                                    "<cnpjDeclarante>" + 
                                                                        cnpjDeclarante + 
                                                                    "</cnpjDeclarante>" +
                                                                    "<eventos>" + lote  + "</eventos></loteEventosAssincrono>");
                                                nodo.Save(caminhoM + "\\movimento_lote_" + txtAno.Text.Replace("/", "") + "_" + controle.ToString().Trim() +
                                                         "_" + System.DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".xml");
                                                lote = "";
                                            }
                                        }
                                    }
                                }
                            }
                        }



                        //geração da exclusão
                        if (chkExclusao.Checked && !id_declarante.Equals(""))
                        {
                            string id_evento          = "";
                            string conteudoXML        = "";

                            string cnpjDeclarante     = conn.executeQueryComStringRetorno("Select CNPJ from declarante where id = " +
                                                                          id_declarante);
                            cnpjDeclarante = cnpjDeclarante.Trim().Replace(",", "").Replace(".", "").Replace("-", "")
                                .Replace("/", "").Replace(" ", "");

                            string idAplicacao = "";

                            if (cboAplicacao.Text.Substring(0, 1).Equals("1"))
                            {
                                idAplicacao = "<verAplic>00000000000000000001</verAplic>";
                            }
                            else
                            {
                                idAplicacao = "<verAplic>00000000000000000002</verAplic>";
                            }


                            id_evento = BuscaControle("Exclusao");

                            conteudoXML = "<loteEventosAssincrono>" +
                                                "<cnpjDeclarante>" +
                                                    cnpjDeclarante + 
                                                "</cnpjDeclarante>" +
                                                  "<eventos>" +
                                                  "<evento id=\"ID" + id_evento + "\">" +
                                                  "<eFinanceira xmlns=\"http://www.eFinanceira.gov.br/schemas/evtExclusao/v1_2_0\">" +
                                                  "<evtExclusao id=\"ID" + id_evento + "\">" +
                                                  "<ideEvento>" +
                                                  "<tpAmb>" + cboAmbiente.Text.Substring(0, 1) + "</tpAmb>" +
                                                  "<aplicEmi>" + cboAplicacao.Text.Substring(0, 1) + "</aplicEmi>" +
                                                  idAplicacao +
                                                  "</ideEvento>" +
                                                  "<ideDeclarante>" +
                                                  "<cnpjDeclarante>" + cnpjDeclarante + "</cnpjDeclarante>" +
                                                  "</ideDeclarante>" +
                                                  "<infoExclusao>" +
                                                  "<nrReciboEvento>" + txtNumRecExclu.Text + "</nrReciboEvento>" +
                                                  "</infoExclusao>" +
                                                  "</evtExclusao>" +
                                                  "</eFinanceira>" +
                                                  "</evento>" +
                                                  "</eventos>" +
                                                "</loteEventosAssincrono>";


                            XmlDocument doc = new XmlDocument();
                            doc.LoadXml(conteudoXML);

                            doc.Save(txtLocal.Text.Trim() + "\\exclusao\\exclusao_" + txtNumRecExclu.Text.Trim() + "_" + 
                                     System.DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".xml");

                            string SqlDataMovimento = "Update controle set exclusao = " + id_evento + " where id_declarante = " + id_declarante;
                            conn.executeCommand(SqlDataMovimento);
                        }

                        //geração da exclusão completa
                        if (chkExclusaoeFinanceira.Checked && !id_declarante.Equals(""))
                        {
                            string idExclusao      = "";
                            string conteudoXML     = "";

                            string cnpjDeclarante = conn.executeQueryComStringRetorno("Select CNPJ from declarante where id = " +
                                                                          id_declarante);
                            cnpjDeclarante        = cnpjDeclarante.Trim().Replace(",", "").Replace(".", "").Replace("-", "")
                                                    .Replace("/", "").Replace(" ", "");

                            string idAplicacao = "";

                            if (cboAplicacao.Text.Substring(0, 1).Equals("1"))
                            {
                                idAplicacao = "<verAplic>00000000000000000001</verAplic>";
                            }
                            else
                            {
                                idAplicacao = "<verAplic>00000000000000000002</verAplic>";
                            }


                            idExclusao = BuscaControle("ExclusaoTot");

                            conteudoXML = "<loteEventosAssincrono>" +
                                                "<cnpjDeclarante>" +
                                                    cnpjDeclarante + 
                                                "</cnpjDeclarante>" +
                                                  "<eventos>" +
                                                  "<evento id=\"ID" + idExclusao + "\">" +
                                                  "<eFinanceira xmlns=\"http://www.eFinanceira.gov.br/schemas/evtExclusaoeFinanceira/v1_2_0\">" +
                                                  "<evtExclusaoeFinanceira id=\"ID" + idExclusao + "\">" +
                                                  "<ideEvento>" +
                                                  "<tpAmb>" + cboAmbiente.Text.Substring(0, 1) + "</tpAmb>" +
                                                  "<aplicEmi>" + cboAplicacao.Text.Substring(0, 1) + "</aplicEmi>" +
                                                  idAplicacao +
                                                  "</ideEvento>" +
                                                  "<ideDeclarante>" +
                                                  "<cnpjDeclarante>" + cnpjDeclarante + "</cnpjDeclarante>" +
                                                  "</ideDeclarante>" +
                                                  "<infoExclusaoeFinanceira>" +
                                                  "<nrReciboEvento>" + txtNumRecExclueFinan.Text + "</nrReciboEvento>" +
                                                  "</infoExclusaoeFinanceira>" +
                                                  "</evtExclusaoeFinanceira>" +
                                                  "</eFinanceira>" +
                                                  "</evento>" +
                                                  "</eventos>" +
                                                "</loteEventosAssincrono>";


                            XmlDocument doc = new XmlDocument();
                            doc.LoadXml(conteudoXML);

                            doc.Save(txtLocal.Text.Trim() + "\\exclusao_completa\\exclusaoeFinanceira_" + txtNumRecExclueFinan.Text.Trim() + "_" + 
                                     System.DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".xml");

                            string sqlMovimento = "Update controle set exclusaotot = " + idExclusao + " where id_declarante = " + id_declarante;
                            conn.executeCommand(sqlMovimento);
                        }


                        //geração do movimento do anual
                        if (chkMovimentoLoteAnual.Checked && mesXML.Equals("12") && !id_declarante.Equals(""))
                        {
                            string caminhoM = txtLocal.Text.Trim() + "\\movimento_anual\\" + txtAno.Text.Replace("/", "") +
                                              "\\xml_gerado";

                            if (!Directory.Exists(caminhoM))
                            {
                                Directory.CreateDirectory(caminhoM);
                            }

                            
                            string id_evento   = "";
                            string conteudoXML = "";
                            string lote        = "";

                            string cnpjDeclarante = conn.executeQueryComStringRetorno("Select CNPJ from declarante where id = " +
                                                                          id_declarante);
                            cnpjDeclarante      = cnpjDeclarante.Trim().Replace(",", "").Replace(".", "").Replace("-", "")
                                                    .Replace("/", "").Replace(" ", "");

                            string idAplicacao = "";

                            if (cboAplicacao.Text.Substring(0, 1).Equals("1"))
                            {
                                idAplicacao = "<verAplic>00000000000000000001</verAplic>";
                            }
                            else
                            {
                                idAplicacao = "<verAplic>00000000000000000002</verAplic>";
                            }


                            string SqlDataMovimentoAnual =  "SELECT * FROM declarado where declarado.id in " + 
                                                            "(select movimento.id_declarado from movimento where movimento.anomes = '" + anomesXML + 
                                                            "' and movimento.geradoXML = 'NAO' and movimento.id_declarante = '" + id_declarante + "')" +
                                                            "union " + 
                                                            "SELECT * FROM declarado where declarado.id in " + 
                                                            "(select cambio.id_declarado from cambio where cambio.anomes = '" + anomesXML + 
                                                            "' and cambio.geradoXML = 'NAO' and cambio.id_declarante = '" + id_declarante + "')";
                            DataTable dataDeclarado = new DataTable();
                            dataDeclarado = conn.executeQuery(SqlDataMovimentoAnual);

                            int controInc  = 0;
                            int controle   = 0;
                            int jaIncluido = 0;

                            if (dataDeclarado.Rows.Count > 0)
                            {
                                int larguraLista = 0;

                                for (int i = 0; i < dataDeclarado.Rows.Count; i++)
                                {
                                    DataTable dataMov  = conn.executeQuery("Select * From movimento Where id_declarado = '" +
                                                                            dataDeclarado.Rows[i][0].ToString().Trim() + "' and anomes = '" + anomesXML + 
                                                                            "' and geradoXML = 'NAO'");
                                    DataTable dataCamb = conn.executeQuery("Select * From cambio Where id_declarado = '" +
                                                                            dataDeclarado.Rows[i][0].ToString().Trim() + "' and anomes = '" + anomesXML + 
                                                                            "' and geradoXML = 'NAO'");

                                    if (dataMov.Rows.Count > 0 || dataCamb.Rows.Count > 0)
                                    {
                                        jaIncluido++;

                                        string NumNIDeclarado   = dataDeclarado.Rows[i][4].ToString().Trim();
                                        string Tipo_decla       = dataDeclarado.Rows[i][6].ToString().Trim();
                                        Tipo_decla              = Tipo_decla.Equals("") ? "" : "<tpDeclarado>" + Tipo_decla + "</tpDeclarado>";

                                        string Cpfcnpj          = dataDeclarado.Rows[i][5].ToString().Trim()
                                                                                                     .Replace(",", "")
                                                                                                     .Replace(".", "")
                                                                                                     .Replace("-", "")
                                                                                                     .Replace("/", "")
                                                                                                     .Replace(" ", "");

                                        string Numnif           = dataDeclarado.Rows[i][7].ToString().Trim();
                                        string Paisnif          = dataDeclarado.Rows[i][8].ToString().Trim();
                                        
                                        string Nome             = dataDeclarado.Rows[i][9].ToString().Trim();
                                        Nome                    = Nome.Replace('&', 'e');

                                        string DtNasc           = dataDeclarado.Rows[i][10].ToString().Replace("/", "").Replace(" ", "");
                                        DtNasc = (!DtNasc.Equals("") && DtNasc.Length >= 8) ? "<DataNasc>" + 
                                                                               DtNasc.Substring(4, 4) + "-" +
                                                                               DtNasc.Substring(2, 2) + "-" +
                                                                               DtNasc.Substring(0, 2) + "</DataNasc>" : "";

                                        string Endereco         = dataDeclarado.Rows[i][11].ToString().Trim();
                                        string Paisend          = dataDeclarado.Rows[i][12].ToString().Trim();
                                        string Paisres          = dataDeclarado.Rows[i][13].ToString().Trim().Equals("") ? "" : "<paisResid><Pais>" +
                                                                        dataDeclarado.Rows[i][13].ToString().Trim() + "</Pais></paisResid>";
                                        string Paisnac          = dataDeclarado.Rows[i][14].ToString().Trim().Equals("") ? "" : "<PaisNacionalidade><Pais>" +
                                                                        dataDeclarado.Rows[i][14].ToString().Trim() + "</Pais></PaisNacionalidade>";
                                        string NIF              = !Numnif.Equals("") ? "<NIF><NumeroNIF>" + Numnif + "</NumeroNIF>" + 
                                                                      "<PaisEmissaoNIF>" + Paisnif + "</PaisEmissaoNIF></NIF>" : "";


                                        id_evento = "";

                                        if (tipoGeraXML.Equals("SEQUENCIAL"))
                                        {
                                            id_evento = BuscaControle("movimento");
                                        }

                                        if (tipoGeraXML.Equals("PERSONALIZADO"))
                                        {
                                            if (idMisto.Substring(0, 1).Equals("1")) //CPF/CNPJ+ANO+MES
                                            {
                                                string cpfCnpjPers = Cpfcnpj.Replace(",", "")
                                                    .Replace(".", "")
                                                    .Replace("/", "")
                                                    .Replace("-", "")
                                                    .Replace(" ", "");
                                                if (cpfCnpjPers.Length == 11)
                                                {
                                                    id_evento = "0" + txtAno.Text.Replace("/", "") + cpfCnpjPers;
                                                }

                                                if (cpfCnpjPers.Length == 14)
                                                {
                                                    id_evento = txtAno.Text.Substring(2, 2) +
                                                                txtAno.Text.Substring(5, 2) +
                                                                cpfCnpjPers;
                                                }
                                            }

                                            if (idMisto.Substring(0, 1).Equals("2")) //DATA(YYYYMMDDHHMM)
                                            {
                                                string dataMov2 =
                                                    DateTime.Now.ToString(
                                                        "yyyy-MM-dd HH:mm",
                                                        CultureInfo.InvariantCulture);

                                                dataMov2 = dataMov2.Replace("-", "").Replace(":", "").Replace(".", "")
                                                    .Replace(" ", "");

                                                dataMov2 = dataMov2.Substring(2, 10);

                                                id_evento = dataMov2 + (jaIncluido).ToString();
                                                id_evento = id_evento.PadLeft(18, '0');
                                            }

                                            if (idMisto.Substring(0, 1).Equals("3")) //CPF/CNPJ+MES+ANO
                                            {
                                                string cpfCnpjPers = Cpfcnpj.Replace(",", "")
                                                    .Replace(".", "")
                                                    .Replace("/", "")
                                                    .Replace("-", "")
                                                    .Replace(" ", "");
                                                if (cpfCnpjPers.Length == 11)
                                                {
                                                    id_evento = "0" + cpfCnpjPers + txtAno.Text.Replace("/", "");
                                                }

                                                if (cpfCnpjPers.Length == 14)
                                                {
                                                    id_evento = cpfCnpjPers + txtAno.Text.Substring(2, 2) +
                                                                txtAno.Text.Substring(5, 2);
                                                }
                                            }
                                        }

                                        string SqlDataMovimento = "";
                                        conteudoXML             = "<evento id=\"ID" + id_evento + "\">" +
                                                                  "<eFinanceira xmlns=\"http://www.eFinanceira.gov.br/schemas/evtMovOpFinAnual/v1_2_2\">" +
                                                                  "<evtMovOpFinAnual id=\"ID" + id_evento + "\">" +
                                                                  "<ideEvento>" +
                                                                "<indRetificacao>" + cboTransmissao.Text.Substring(0, 1) + "</indRetificacao>" + 
                                                                "<tpAmb>" + cboAmbiente.Text.Substring(0, 1) + "</tpAmb>" +
                                                                "<aplicEmi>" + cboAplicacao.Text.Substring(0, 1) + "</aplicEmi>" + 
                                                                idAplicacao +
                                                                "</ideEvento>" +
                                                                "<ideDeclarante>" +
                                                                "<cnpjDeclarante>" + cnpjDeclarante + "</cnpjDeclarante>" +
                                                                "</ideDeclarante>" +
                                                                "<ideDeclarado>" +
                                                                "<tpNI>" + NumNIDeclarado + "</tpNI>" + Tipo_decla +
                                                                "<NIDeclarado>" + Cpfcnpj + "</NIDeclarado>" + 
                                                                NIF + 
                                                                "<NomeDeclarado>" + Nome + "</NomeDeclarado>" + DtNasc +
                                                                "<EnderecoLivre>" + Endereco + "</EnderecoLivre>" +
                                                                "<PaisEndereco><Pais>" + Paisend + "</Pais></PaisEndereco>" + Paisres +
                                                                Paisnac;


                                        SqlDataMovimento = "Select * From proprietario where id_declarado = " + dataDeclarado.Rows[i][0].ToString().Trim();
                                        DataTable dataProprietario = new DataTable();
                                        dataProprietario = conn.executeQuery(SqlDataMovimento);

                                        string textoProp = "";

                                        if (dataProprietario.Rows.Count > 0)
                                        {
                                            for (int j = 0; j < dataProprietario.Rows.Count; j++)
                                            {
                                                string Tpni_prop     = dataProprietario.Rows[j][4].ToString().Trim();
                                                string Numni_prop    = dataProprietario.Rows[j][5].ToString().Trim()
                                                                                                         .Replace(",", "")
                                                                                                         .Replace(".", "")
                                                                                                         .Replace("-", "")
                                                                                                         .Replace("/", "")
                                                                                                         .Replace(" ", "");
                                                string Numnif_prop   = dataProprietario.Rows[j][6].ToString().Trim();
                                                string Paisnif_prop  = dataProprietario.Rows[j][7].ToString().Trim();
                                                string Nome_prop     = dataProprietario.Rows[j][8].ToString().Trim();
                                                string dataProp      = dataProprietario.Rows[j][9].ToString().Replace("/", "")
                                                                                                      .Replace(" ", "");
                                                dataProp = dataProp.Equals("") ? "" : "<DataNasc>" +
                                                                                      dataProp.Substring(4, 4) + "-" +
                                                                                      dataProp.Substring(2, 2) + "-" +
                                                                                      dataProp.Substring(0, 2) + "</DataNasc>";
                                                string Endereco_prop = dataProprietario.Rows[j][10].ToString().Trim();
                                                string Paisend_prop  = dataProprietario.Rows[j][11].ToString().Trim();
                                                string Paisres_prop  = dataProprietario.Rows[j][12].ToString().Trim();
                                                string Paisnac_prop  = dataProprietario.Rows[j][13].ToString().Trim();
                                                string PaisRel_prop  = dataProprietario.Rows[j][14].ToString().Trim();
                                                
                                                string NIF_prop      = !Numnif_prop.Equals("") ? "<NIF><NumeroNIF>" + Numnif_prop + "</NumeroNIF>" +  
                                                                                       "<PaisEmissaoNIF>" + Paisnif_prop + "</PaisEmissaoNIF></NIF>" : "";

                                                textoProp += "<Proprietarios>" + 
                                                             "<tpNI>" + Tpni_prop + "</tpNI>" + 
                                                             "<NIProprietario>" + Numni_prop + "</NIProprietario>" +
                                                             NIF_prop +
                                                             "<Nome>" + Nome_prop + "</Nome>" + 
                                                             "<EnderecoLivre>" + Endereco_prop + "</EnderecoLivre>" +
                                                             "<PaisEndereco><Pais>" + Paisend_prop + "</Pais></PaisEndereco>" + 
                                                             "<paisResid><Pais>" + Paisres_prop + "</Pais></paisResid>" + 
                                                             "<PaisNacionalidade><Pais>" + Paisnac_prop + "</Pais></PaisNacionalidade>" + 
                                                             dataProp + 
                                                             "<Reportavel><Pais>" + PaisRel_prop + "</Pais></Reportavel>" +
                                                             "</Proprietarios>";
                                            }
                                        }

                                        conteudoXML = conteudoXML + textoProp + "</ideDeclarado>";


                                        SqlDataMovimento = "Select * From movimento Where id_declarado = '" + dataDeclarado.Rows[i][0].ToString().Trim() + "'" +
                                                           " and anomes = '" + anomesXML + "' and geradoXML = 'NAO'";
                                        DataTable dataMovimento = new DataTable();
                                        dataMovimento = conn.executeQuery(SqlDataMovimento);

                                        string textoMov  = "";
                                        double valTotDia = 0;

                                        larguraLista++;
                                        if (dataMovimento.Rows.Count > 0)
                                        {
                                            for (int x = 0; x < dataMovimento.Rows.Count; x++)
                                            {
                                                string Numprocjud    = dataMovimento.Rows[x][5].ToString().Trim();
                                                string Numvara       = dataMovimento.Rows[x][6].ToString().Trim();
                                                string Numsecao      = dataMovimento.Rows[x][7].ToString().Trim();
                                                string Numsubsecao   = dataMovimento.Rows[x][8].ToString().Trim();
                                                string Dtcassacao    = dataMovimento.Rows[x][9].ToString().Trim()
                                                                                                       .Replace("/", "")
                                                                                                       .Replace(" ", "");
                                                Dtcassacao = Dtcassacao.Equals("") ? "" : "<dtConcessao>" + Dtcassacao.Substring(4, 4) + "-" +
                                                                                          Dtcassacao.Substring(2, 2) + "-" +
                                                                                          Dtcassacao.Substring(0, 2) + "</dtConcessao>";

                                                string Dtconcessao   = dataMovimento.Rows[x][10].ToString().Trim()
                                                                                                           .Replace("/", "")
                                                                                                           .Replace(" ", "");
                                                Dtconcessao = Dtconcessao.Equals("") ? "" : "<dtCassacao>" + Dtconcessao.Substring(4, 4) + "-" +
                                                                                          Dtconcessao.Substring(2, 2) + "-" +
                                                                                          Dtconcessao.Substring(0, 2) + "</dtCassacao>";

                                                string MedJudic      = "";
                                                if (!Numprocjud.Equals(""))
                                                {
                                                    MedJudic = "<MedJudic><NumProdJud>" + Numprocjud + "</NumProdJud>" +
                                                                         "<Vara>" + Numvara + "</Vara>" +
                                                                         "<SecJud>" + Numsecao + "</SecJud>" +
                                                                         "<SubSecJud>" + Numsubsecao + "</SubSecJud>" + Dtcassacao +
                                                                         Dtconcessao + "</MedJudic>";
                                                }

                                                string ReporMovi     = dataMovimento.Rows[x][11].ToString().Trim();
                                                string Tpconta       = dataMovimento.Rows[x][12].ToString().Trim();
                                                string Subtpconta    = dataMovimento.Rows[x][13].ToString().Trim();
                                                string Tpnumconta    = dataMovimento.Rows[x][14].ToString().Trim();
                                                string Numconta      = dataMovimento.Rows[x][15].ToString().Trim();
                                                string Tprela        = dataMovimento.Rows[x][16].ToString().Trim();
                                                string Intermed      = "";

                                                if (Tprela.Equals("4"))
                                                {
                                                    string TpnImeduto = "";

                                                    if (!dataMovimento.Rows[x][19].ToString().Trim().Replace(",", "").Replace(" ", "").Equals(""))
                                                    {
                                                        TpnImeduto = "<GIIN>" + dataMovimento.Rows[x][19].ToString().Trim().Replace(",", ".").Replace(" ", "") + "</GIIN>";
                                                    }

                                                    string TpnIntermed    = dataMovimento.Rows[x][20].ToString().Trim();
                                                    string NInter_med     = dataMovimento.Rows[x][21].ToString().Trim().Trim()
                                                                                                                .Replace(",", "")
                                                                                                                .Replace(".", "")
                                                                                                                .Replace("-", "")
                                                                                                                .Replace("/", "")
                                                                                                                .Replace(" ", "");

                                                    Intermed  = "<Intermediario>" + TpnImeduto + "<tpNI>" + TpnIntermed + "</tpNI>" + 
                                                                  "<NIIntermediario>" + NInter_med + "</NIIntermediario></Intermediario>";

                                                }

                                                string Numtitular     = dataMovimento.Rows[x][22].ToString().Trim();
                                                
                                                string Dtencerramento = dataMovimento.Rows[x][23].ToString().Trim()
                                                                                                           .Replace("/", "")
                                                                                                           .Replace(" ", "");
                                                Dtencerramento = Dtencerramento.Equals("") ? "" : "<dtEncerramentoConta>" + 
                                                                                                  Dtencerramento.Substring(4, 4) + "-" + 
                                                                                                  Dtencerramento.Substring(2, 2) + "-" + 
                                                                                                  Dtencerramento.Substring(0, 2) + "</dtEncerramentoConta>";

                                                string Fundo          = "";

                                                if (Subtpconta.Equals("301") || Subtpconta.Equals("302") || Subtpconta.Equals("303"))
                                                {
                                                    string GIINPat     = "";

                                                    if (!dataMovimento.Rows[x][26].ToString().Trim().Replace(",", "").Replace(" ", "").Equals(""))
                                                    {
                                                        GIINPat     = "<GIIN>" + dataMovimento.Rows[x][26].ToString().Trim().Replace(",", ".").Replace(" ", "") + "</GIIN>";
                                                    }

                                                    string CNPJPat     = dataMovimento.Rows[x][27].ToString().Trim()
                                                                                                            .Replace(",", "")
                                                                                                            .Replace(".", "")
                                                                                                            .Replace("-", "")
                                                                                                            .Replace("/", "")
                                                                                                            .Replace(" ", "");

                                                    Fundo     = "<Fundo>" + GIINPat + "<CNPJ>" + CNPJPat + "</CNPJ></Fundo>";
                                                }

                                                string Valorultdia  = dataMovimento.Rows[x][32].ToString().Trim();

                                                valTotDia = Convert.ToDouble(Valorultdia);

                                                SqlDataMovimento = "Select * From pagacumulado Where id_movimento = '" + 
                                                                   dataMovimento.Rows[x][0].ToString() + "'";
                                                DataTable dataPagAcum = new DataTable();
                                                dataPagAcum = conn.executeQuery(SqlDataMovimento);

                                                string PagoAcum = "<PgtosAcum>";

                                                if (dataPagAcum.Rows.Count > 0)
                                                {
                                                    for (int xx = 0; xx < dataPagAcum.Rows.Count; xx++)
                                                    {
                                                        PagoAcum = PagoAcum + "<tpPgto>" + dataPagAcum.Rows[xx][4].ToString().Trim() + "</tpPgto>";
                                                    }
                                                }
                                                else
                                                {
                                                    PagoAcum += "<tpPgto>999</tpPgto>";
                                                }

                                                string TotPago      = dataMovimento.Rows[x][33].ToString();
                                                PagoAcum = PagoAcum + "<totPgtosAcum>" + TotPago + "</totPgtosAcum></PgtosAcum>";

                                                string moeda        = dataMovimento.Rows[x][39].ToString().Replace(" ", "").Replace("|", "");
                                                string moeda2       = !moeda.Equals("") ? "<moeda>" + moeda + "</moeda>" : "";
                                                moeda2 = "";

                                                textoMov = textoMov + "<Conta>" + MedJudic + "<infoConta>" +
                                                                      "<Reportavel><Pais>" + ReporMovi + "</Pais></Reportavel>" +
                                                                      "<tpConta>" + Tpconta + "</tpConta>" +
                                                                      "<subTpConta>" + Subtpconta + "</subTpConta>" +
                                                                      "<tpNumConta>" + Tpnumconta + "</tpNumConta>" +
                                                                      "<numConta>" + Numconta + "</numConta>" +
                                                                      "<tpRelacaoDeclarado>" + Tprela + "</tpRelacaoDeclarado>" +
                                                                       moeda2 + Intermed +
                                                                      "<NoTitulares>" + Numtitular + "</NoTitulares>" + Dtencerramento + Fundo +
                                                                      "<BalancoConta>" +
                                                                      "<vlrUltDia>" + Valorultdia + "</vlrUltDia>" +
                                                                      "</BalancoConta>" +
                                                                      PagoAcum +
                                                                      "</infoConta></Conta>";
                                            }
                                        }

                                        string indFimSemestre = radioButton1.Checked ? "1" : "2";

                                        conteudoXML = conteudoXML + "<Caixa>" +
                                                                    "<anoCaixa>" + anoXML + "</anoCaixa>" +
                                                                    "<semestre>" + indFimSemestre + "</semestre>" +
                                                                    "<movOpFinAnual>" + textoMov + "</movOpFinAnual>" +
                                                                    "</Caixa></evtMovOpFinAnual></eFinanceira></evento>";

                                        bool gravaDepois = false;
                                        if (Convert.ToDouble(valTotDia) > 0)
                                        {
                                            lote   += conteudoXML;
                                            controle++;

                                            SqlDataMovimento = "Update controle set movimentoanual = " + id_evento + " where id_declarante = " + id_declarante;
                                            int controlador = conn.executeCommand(SqlDataMovimento);
                                            txtControleMovimento3.Refresh();
                                            if (controle == 50)
                                            {
                                                try
                                                {
                                                    controInc++;

                                                    XmlDocument nodo = new XmlDocument();
                                                    nodo.LoadXml("<loteEventosAssincrono>" + 
                                                                    "<cnpjDeclarante>" + 
                                                                        cnpjDeclarante + 
                                                                    "</cnpjDeclarante>" +
                                                                        "<eventos>" + lote + "</eventos></loteEventosAssincrono>");
                                                    nodo.Save(caminhoM + "\\movimentoAnual_lote_" + controInc + "_" + 
                                                              System.DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".xml");
                                                    controle   = 0;
                                                    lote     = "";
                                                }
                                                catch (Exception ex)
                                                {
                                                    string _arquivo_gerado = caminhoM + "\\movimentoAnual_lote_" + 
                                                                             controInc + "_" + 
                                                                             System.DateTime.Now.ToString().Replace("/", "").Replace(":", "") + 
                                                                             ".txt";
                                                    using (StreamWriter writer = new StreamWriter(_arquivo_gerado, true))
                                                    {
                                                        writer.WriteLine(lote);
                                                    }
                                                    MessageBox.Show("Erro ao gerar xml." + ex.ToString(),
                                                                    "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                }
                                            }
                                            else
                                            {
                                                if (larguraLista == dataDeclarado.Rows.Count)
                                                {
                                                    controInc++;

                                                    XmlDocument nodo = new XmlDocument();
                                                    nodo.LoadXml("<loteEventosAssincrono><cnpjDeclarante>" + cnpjDeclarante + "</cnpjDeclarante>" +
                                                                        "<eventos>" + lote + "</eventos></loteEventosAssincrono>");
                                                    nodo.Save(caminhoM + "\\movimentoAnual_lote_" + controInc + "_" + 
                                                              System.DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".xml");
                                                    lote = "";
                                                    gravaDepois = true;
                                                }
                                            }
                                        }

                                        if (larguraLista == dataDeclarado.Rows.Count && controle < 100 && !gravaDepois)
                                        {
                                            controInc++;

                                            XmlDocument nodo = new XmlDocument();
                                            nodo.LoadXml("<loteEventosAssincrono><cnpjDeclarante>" + cnpjDeclarante + "</cnpjDeclarante>" +
                                                                "<eventos>" + lote + "</eventos></loteEventosAssincrono>");
                                            nodo.Save(caminhoM + "\\movimentoAnual_lote_" + controInc + "_" + 
                                                      System.DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".xml");
                                            lote   = "";
                                        }
                                    }
                                }
                            }
                        }


                        //geração do previdencia privada
                        if (chkPrevidenciaPrivada.Checked)
                        {
                            string caminhoM = txtLocal.Text.Trim() + "\\previdencia\\" + txtAno.Text.Replace("/", "") + "\\xml_gerado";

                            if (!Directory.Exists(caminhoM))
                            {
                                Directory.CreateDirectory(caminhoM);
                            }
                            
                            ArrayList cpfsAdd = new ArrayList();
                            cpfsAdd.Clear();

                            string sqlCheck = "Select * From previdencia where id_declarante = " + id_declarante + " and anomes = '" + txtAno.Text +
                                              "' and geradoXML = 'NAO'";
                            Dictionary<string, dto_previdencia> dataPrevidencia = new Dictionary<string, dto_previdencia>();
                            dataPrevidencia = conn.executeReaderPrevidencia(sqlCheck);

                            string id_evento = "";
                            string conteudo  = "";
                            string lote      = "";
                            int registros    = 0;
                            int controInc    = 0;
                            int controle     = 0;
                            long motorFechar = 0;

                            string SqlDataMovimento   = conn.executeQueryComStringRetorno("Select CNPJ from declarante where id = " +
                                                                          id_declarante);

                            SqlDataMovimento          = SqlDataMovimento.Trim().Replace(",", "").Replace(".", "").Replace("-", "")
                                                            .Replace("/", "").Replace(" ", "");

                            string idAplicacao        = "";

                            if (cboAplicacao.Text.Substring(0, 1).Equals("1"))
                            {
                                idAplicacao = "<verAplic>00000000000000000001</verAplic>";
                            }
                            else
                            {
                                idAplicacao = "<verAplic>00000000000000000002</verAplic>";
                            }

                            bool pularRegistro = false;


                            foreach (KeyValuePair<string, dto_previdencia> row in dataPrevidencia)
                            {
                                motorFechar++;

                                string sqlCheck2 = "Select * From previdencia where id_declarante = " + id_declarante + " and anomes = '" + txtAno.Text +
                                                   "' and id_declarado = " + row.Value.Id_declarado.ToString();
                                Dictionary<string, dto_previdencia> dataPrevidencia2 = new Dictionary<string, dto_previdencia>();
                                dataPrevidencia2 = conn.executeReaderPrevidencia(sqlCheck2);

                                if (dataPrevidencia2.Count > 1 && cpfsAdd.Contains(row.Value.Id_declarado.ToString()))
                                {
                                    pularRegistro = true;
                                    controInc++;
                                }
                                else
                                {
                                    //Não encontrar na lista... nesse caso a gente grava
                                    cpfsAdd.Add(row.Value.Id_declarado.ToString());
                                    pularRegistro = false;
                                }


                                if (!pularRegistro)
                                {
                                    string dataMov = "Select * from declarado where id = " + row.Value.Id_declarado.ToString();
                                    Dictionary<string, dto_declarado> dataMov1 = new Dictionary<string, dto_declarado>();
                                    dataMov1 = conn.executeReaderDeclarado(dataMov);

                                    string tpni     = "";
                                    string numni    = "";
                                    string nomeDecl = "";

                                    foreach (KeyValuePair<string, dto_declarado> row1 in dataMov1)
                                    {
                                        tpni     = row1.Value.Tpni.ToString().Trim();
                                        numni    = row1.Value.Numni.ToString().Trim();
                                        nomeDecl = row1.Value.Nome.ToString().Trim();
                                    }

                                    id_evento = "";

                                    if (tipoGeraXML.Equals("SEQUENCIAL"))
                                    {
                                        id_evento = BuscaControle("previdencia");
                                    }
                                    
                                    if (tipoGeraXML.Equals("PERSONALIZADO"))
                                    {
                                        if (idMisto.Substring(0, 1).Equals("1")) //CPF/CNPJ+ANO+MES
                                        {
                                            string cpfCnpjPers = numni.Replace(",", "")
                                                                                    .Replace(".", "")
                                                                                    .Replace("/", "")
                                                                                    .Replace("-", "")
                                                                                    .Replace(" ", "");
                                            if (cpfCnpjPers.Length == 11)
                                            {
                                                id_evento = "0" + txtAno.Text.Replace("/", "") + cpfCnpjPers;
                                            }

                                            if (cpfCnpjPers.Length == 14)
                                            {
                                                id_evento = txtAno.Text.Substring(2, 2) + txtAno.Text.Substring(5, 2) + cpfCnpjPers;
                                            }
                                        }

                                        if (idMisto.Substring(0, 1).Equals("2")) //DATA(YYYYMMDDHHMM)
                                        {
                                            string dataMov2 = DateTime.Now.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);

                                            dataMov2      = dataMov2.Replace("-", "").Replace(":", "").Replace(".", "").Replace(" ", "");
                                            dataMov2      = dataMov2.Substring(2, 10);

                                            id_evento     = dataMov2 + motorFechar.ToString();
                                            id_evento     = id_evento.PadLeft(18, '0');
                                        }

                                        if (idMisto.Substring(0, 1).Equals("3")) //CPF/CNPJ+MES+ANO
                                        {
                                            string cpfCnpjPers = numni.Replace(",", "")
                                                                                    .Replace(".", "")
                                                                                    .Replace("/", "")
                                                                                    .Replace("-", "")
                                                                                    .Replace(" ", "");
                                            if (cpfCnpjPers.Length == 11)
                                            {
                                                id_evento = "0" + cpfCnpjPers + txtAno.Text.Replace("/", "");
                                            }

                                            if (cpfCnpjPers.Length == 14)
                                            {
                                                id_evento = cpfCnpjPers + txtAno.Text.Substring(2, 2) + txtAno.Text.Substring(5, 2);
                                            }
                                        }
                                    }

                                    conteudo    = "<evento id=\"ID" + id_evento + "\">" +
                                                                  "<eFinanceira xmlns=\"http://www.eFinanceira.gov.br/schemas/evtMovPP/v1_2_5\">" +
                                                                  "<evtMovPP id=\"ID" + id_evento + "\">" +
                                                                  "<ideEvento>" +
                                                                  "<indRetificacao>" + cboTransmissao.Text.Substring(0, 1) + "</indRetificacao>" +
                                                                  "<tpAmb>" + cboAmbiente.Text.Substring(0, 1) + "</tpAmb>" +
                                                                  "<aplicEmi>" + cboAplicacao.Text.Substring(0, 1) + "</aplicEmi>" +
                                                                  idAplicacao +
                                                                  "</ideEvento>" +
                                                                  "<ideDeclarante>" +
                                                                  "<cnpjDeclarante>" + SqlDataMovimento + "</cnpjDeclarante>" +
                                                                  "</ideDeclarante>" +
                                                                  "<ideDeclarado>" +
                                                                  "<tpNI>" + tpni + "</tpNI>" +
                                                                  "<NIDeclarado>" + numni.Replace(".", "").Replace(",", "").Replace("-", "").Replace("/", "") + "</NIDeclarado>" +
                                                                  "<NomeDeclarado>" + nomeDecl + "</NomeDeclarado>" +
                                                                  "</ideDeclarado>" +
                                                                  "<mesCaixa>" +
                                                                  "<anoMesCaixa>" + txtAno.Text.Replace("/", "").Replace(",", "") + "</anoMesCaixa>";

                                    dataMov             = "";
                                    string textoPrev    = "";

                                    foreach (KeyValuePair<string, dto_previdencia> row2 in dataPrevidencia2)
                                    {
                                        string id_previdencia = row2.Value.Id.ToString();
                                        string numProposta    = row2.Value.Num_proposta.ToString();
                                        string numProcesso    = row2.Value.Num_processo.ToString();
                                        string tpProduto      = row2.Value.Tipo_produto.ToString().Substring(0, 2);
                                        string opcTribut      = row2.Value.OpcTributacao.ToString().Substring(0, 1);
                                        string tpPlano        = row2.Value.Tipo_plano.ToString().Substring(0, 2);
                                        string planoFechado   = row2.Value.Planofechado.ToString();
                                        string cnpjPlano      = row2.Value.Cnpjplano.ToString();
                                        string tpplanofechado = row2.Value.Tpplanofechado.ToString();

                                        string textoPlanoNovo = "";
                                        cnpjPlano             = cnpjPlano.Replace(",", "")
                                            .Replace(".", "")
                                            .Replace("/", "")
                                            .Replace("-", "")
                                            .Replace(" ", "");
                                        if (!tpPlano.Equals("") || !planoFechado.Equals("") ||
                                            !cnpjPlano.Equals("") || !tpplanofechado.Equals(""))
                                        {
                                            tpPlano = !tpPlano.Equals("") ? "<tpPlano>" + tpPlano + "</tpPlano>" : "";
                                            planoFechado = !planoFechado.Equals("")
                                                ? "<planoFechado>" + planoFechado.Substring(0, 1) + "</planoFechado>"
                                                : "<planoFechado>0</planoFechado>";
                                            cnpjPlano = !cnpjPlano.Equals("")
                                                ? "<cnpjPlano>" + cnpjPlano + "</cnpjPlano>"
                                                : "";
                                            tpplanofechado = !tpplanofechado.Equals("")
                                                ? "<tpPlanoFechado>" + tpplanofechado.Substring(0, 1) +
                                                  "</tpPlanoFechado>"
                                                : "";

                                            if (planoFechado.Equals("<planoFechado>0</planoFechado>"))
                                            {
                                                cnpjPlano      = "";
                                                tpplanofechado = "";
                                            }

                                            textoPlanoNovo = "<Plano>" + tpPlano + planoFechado + cnpjPlano + tpplanofechado + "</Plano>";
                                        }

                                        string saldoIniPrin = row2.Value.Sdiniprin.ToString("N2").Trim().Replace(".", "");
                                        string saldoIniRend = row2.Value.Sdiniren.ToString("N2").Trim().Replace(".", "");
                                        string saldoFimPrin = row2.Value.Sdfimprin.ToString("N2").Trim().Replace(".", "");
                                        string saldoFimRend = row2.Value.Sdfimren.ToString("N2").Trim().Replace(".", "");

                                        string textoApli = "";
                                        string SqlApli = "Select id,valtotcontri,valtotmanu,valpartpf,valpartpj,cnpjpart from aplicacao where id_previdencia = " + id_previdencia;
                                        Dictionary<string, dto_aplicacao> dataApli = new Dictionary<string, dto_aplicacao>();
                                        dataApli = conn.executeReaderPrevidenciaAplicacao(SqlApli);

                                        foreach (KeyValuePair<string, dto_aplicacao> row3 in dataApli)
                                        {
                                            string cnpj = row3.Value.Cnpjpart.ToString()
                                                                            .Replace(".", "")
                                                                            .Replace(",", "")
                                                                            .Replace("-", "")
                                                                            .Replace("/", "")
                                                                            .Trim();
                                            cnpj = cnpj.Equals("") ? "" : "<cnpj>" + cnpj + "</cnpj>";

                                            textoApli = textoApli + "<aplic>" +
                                                        "<vlrContribuicao>" + row3.Value.Valtotcontri.ToString("N2").Trim().Replace(".", "") + "</vlrContribuicao>" +
                                                        "<vlrCarregamento>" + row3.Value.Valtotmanu.ToString("N2").Trim().Replace(".", "") + "</vlrCarregamento>" +
                                                        "<vlrPartPF>" + row3.Value.Valpartpf.ToString("N2").Trim().Replace(".", "") + "</vlrPartPF>" +
                                                        "<vlrPartPJ>" + row3.Value.Valpartpj.ToString("N2").Trim().Replace(".", "") + "</vlrPartPJ>" + 
                                                        cnpj +
                                                        "</aplic>";
                                        }

                                        string textoResg = "";
                                        string SqlResg = "Select id,valaliqirrf,anoscaren,valprincipal,valrendimento,valirrf from resgate where id_previdencia = " + id_previdencia;
                                        Dictionary<string, dto_resgate> dataResg = new Dictionary<string, dto_resgate>();
                                        dataResg = conn.executeReaderPrevidenciaResgate(SqlResg);

                                        foreach (KeyValuePair<string, dto_resgate> row4 in dataResg)
                                        {
                                            textoResg = textoResg + "<resg>" +
                                                        "<vlrAliquotaIRRF>" + row4.Value.Valaliqirrf.ToString("N2").Trim().Replace(".", "") + "</vlrAliquotaIRRF>" +
                                                        "<numAnosCarencia>" + row4.Value.Anoscaren.ToString("N2").Trim().Replace(".", "") + "</numAnosCarencia>" +
                                                        "<vlrResgatePrincipal>" + row4.Value.Valprincipal.ToString("N2").Trim().Replace(".", "") + "</vlrResgatePrincipal>" +
                                                        "<vlrResgateRendimentos>" + row4.Value.Valredimento.ToString("N2").Trim().Replace(".", "") + "</vlrResgateRendimentos>" +
                                                        "<vlrIRRF>" + row4.Value.Valirrf.ToString("N2").Trim().Replace(".", "") + "</vlrIRRF>" +
                                                        "</resg>";
                                        }

                                        string textoBene = "";
                                        string SqlBene = "Select id,cpf,codrec,prazo,valmensalini,valbruto,valliqui,valiirf,aliqirrf,mesparc from beneficio where id_previdencia = " + id_previdencia;
                                        Dictionary<string, dto_beneficio> dataBene = new Dictionary<string, dto_beneficio>();
                                        dataBene = conn.executeReaderPrevidenciaBeneficio(SqlBene);


                                        foreach (KeyValuePair<string, dto_beneficio> row5 in dataBene)
                                        {
                                            textoBene = textoBene + "<benef>" +
                                                        "<tpNI>1</tpNI>" +
                                                        "<NIParticipante>" + row5.Value.Cpf.ToString().Replace(".", "").Replace(",", "").Replace("-", "").Replace("/", "") + "</NIParticipante>" +
                                                        "<CodReceita>" + row5.Value.Codrec.ToString().Substring(0, 4) + "</CodReceita>" +
                                                        "<PrazoVigencia>" + row5.Value.Prazo.ToString() + "</PrazoVigencia>" +
                                                        "<vlrMensalInicial>" + row5.Value.Valmensalini.ToString("N2").Trim().Replace(".", "") + "</vlrMensalInicial>" +
                                                        "<vlrBruto>" + row5.Value.Valbruto.ToString("N2").Trim().Replace(".", "") + "</vlrBruto>" +
                                                        "<vlrLiquido>" + row5.Value.Valliqui.ToString("N2").Trim().Replace(".", "") + "</vlrLiquido>" +
                                                        "<vlrIRRF>" + row5.Value.Valiirf.ToString("N2").Trim().Replace(".", "") + "</vlrIRRF>" +
                                                        "<vlrAliquotaIRRF>" + row5.Value.Aliqirrf.ToString("N2").Trim().Replace(".", "") + "</vlrAliquotaIRRF>" +
                                                        "<competenciaPgto>" + row5.Value.Mesparc.ToString() + "</competenciaPgto>" +
                                                        "</benef>";
                                        }

                                        string textoPort = "";
                                        string SqlPort = "Select id,indicativo,cnpj,cnpb,valor from portabilidade where id_previdencia = " + id_previdencia;
                                        Dictionary<string, dto_portabilidade> dataPort = new Dictionary<string, dto_portabilidade>();
                                        dataPort = conn.executeReaderPrevidenciaPortabilidade(SqlPort);

                                        foreach (KeyValuePair<string, dto_portabilidade> row6 in dataPort)
                                        {
                                            string cnpj = row6.Value.Cnpj.ToString()
                                                                        .Replace(".", "")
                                                                        .Replace(",", "")
                                                                        .Replace("-", "")
                                                                        .Replace("/", "")
                                                                        .Trim();

                                            textoPort = textoPort + "<portabilidade>" +
                                                        "<indPortabilidade>" + row6.Value.Indicativo.ToString().Substring(0, 1) + "</indPortabilidade>" +
                                                        "<CNPJ>" + cnpj + "</CNPJ>" +
                                                        "<CNPB_numProcesso>" + row6.Value.Cnpb.ToString() + "</CNPB_numProcesso>" +
                                                        "<vlrPortabilidade>" + row6.Value.Valor.ToString("N2").Trim().Replace(".", "") + "</vlrPortabilidade>" +
                                                        "</portabilidade>";
                                        }

                                        string tipoProd  = !tpProduto.Trim().Equals("") && !tpProduto.Equals("0") ? "<opcaoTributacao>" + opcTribut + "</opcaoTributacao>" : "";

                                        dataMov = dataMov + "<infoPrevPriv>" +
                                                                               "<numProposta>" + numProposta + "</numProposta>" +
                                                                               "<numProcesso>" + numProcesso + "</numProcesso>" +
                                                                               "<Produto>" +
                                                                               "<tpProduto>" + tpProduto + "</tpProduto>" + tipoProd +
                                                                               "</Produto>" +
                                                                               textoPlanoNovo +
                                                                               "<opPrevPriv>" +
                                                                               "<saldoInicial>" +
                                                                               "<vlrPrincipal>" + saldoIniPrin + "</vlrPrincipal>" +
                                                                               "<vlrRendimentos>" + saldoIniRend + "</vlrRendimentos>" +
                                                                               "</saldoInicial>" +
                                                                               textoApli +
                                                                               textoResg +
                                                                               textoBene +
                                                                               textoPort +
                                                                               "<saldoFinal>" +
                                                                               "<vlrPrincipal>" + saldoFimPrin + "</vlrPrincipal>" +
                                                                               "<vlrRendimentos>" + saldoFimRend + "</vlrRendimentos>" +
                                                                               "</saldoFinal>" +
                                                                               "</opPrevPriv>" +
                                                                               "</infoPrevPriv>";


                                        string id     = row2.Value.Id.ToString();
                                        string SqlUpd = "Update previdencia set idevento = '" + id_evento +
                                                             "',geradoXML = 'SIM' where id = " + id;
                                        conn.executeCommand(SqlUpd);
                                    }

                                    conteudo        = conteudo + dataMov + "</mesCaixa>" +
                                                          "</evtMovPP>" +
                                                          "</eFinanceira>" +
                                                          "</evento>";
                                    lote            += conteudo;
                                    registros++;
                                    dataMov         = "";

                                    string motorPrev    = "Update controle set previdencia = " + id_evento + " where id_declarante = " + id_declarante;
                                    int controlaPrev    = conn.executeCommand(motorPrev);
                                    txtControlePrevidencia.Refresh();
                                    controInc++;

                                    string updPrevId = row.Value.Id.ToString();
                                    string updPrev = "Update previdencia set idevento = '" + id_evento +
                                                     "',geradoXML = 'SIM' where id = " + updPrevId;
                                    conn.executeCommand(updPrev);
                                }

                                if (registros == 50)
                                {
                                    controle++;
                                    XmlDocument nodo = new XmlDocument();
                                    nodo.LoadXml("<loteEventosAssincrono><cnpjDeclarante>" + SqlDataMovimento + "</cnpjDeclarante>" +
                                                    "<eventos>" + lote + "</eventos></loteEventosAssincrono>");
                                    nodo.Save(caminhoM + "\\previdencia_lote_" + txtAno.Text.Replace("/", "") + "_" + controle.ToString().Trim() + "_" + 
                                                      System.DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".xml");
                                    registros = 0;
                                    lote   = "";
                                }
                                else
                                {
                                    if (controInc == dataPrevidencia.Count)
                                    {
                                        controle++;
                                        XmlDocument nodo = new XmlDocument();
                                        nodo.LoadXml("<loteEventosAssincrono><cnpjDeclarante>" + SqlDataMovimento + "</cnpjDeclarante>" +
                                                        "<eventos>" + lote + "</eventos></loteEventosAssincrono>");
                                        nodo.Save(caminhoM + "\\previdencia_lote_" + txtAno.Text.Replace("/", "") + "_" + controle.ToString().Trim() + "_" + 
                                                                   System.DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".xml");
                                        lote   = "";
                                    }
                                }
                            }
                        }

                        //geração do previdencia privada único
                        if (chkPrevidenciaPrivadaUnico.Checked)
                        {
                            string caminhoM = txtLocal.Text.Trim() + "\\previdencia_unico\\" + txtAno.Text.Replace("/", "") + "\\xml_gerado";

                            if (!Directory.Exists(caminhoM))
                            {
                                Directory.CreateDirectory(caminhoM);
                            }

                            ArrayList cpfsAdd = new ArrayList();
                            cpfsAdd.Clear();

                            string sqlCheck = "";

                            sqlCheck = "Select * From previdencia where id_declarante = " + id_declarante +
                                       " and geradoXML = 'NAO' and anomes = '" + txtAno.Text +
                                       "' and id_declarado = " + txtIDDeclaPrev.Text;
                            DataTable dataPrevidencia = new DataTable();
                            dataPrevidencia = conn.executeQuery(sqlCheck);

                            string id_evento  = "";
                            string conteudo   = "";
                            string lote       = "";
                            int registros     = 0;
                            int controInc     = 0;
                            int controle      = 0;
                            string SqlData = conn.executeQueryComStringRetorno("Select CNPJ from declarante where id = " +
                                                                          id_declarante);
                            SqlData           = SqlData.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");
                            string idProtoc         = "";

                            if (!txtNumRecPrev.Text.Equals(""))
                            {
                                idProtoc = "<nrRecibo>" + txtNumRecPrev.Text.Trim() + "</nrRecibo>";
                            }

                            string idAplicacao = "";

                            if (cboAplicacao.Text.Substring(0, 1).Equals("1"))
                            {
                                idAplicacao = "<verAplic>00000000000000000001</verAplic>";
                            }
                            else
                            {
                                idAplicacao = "<verAplic>00000000000000000002</verAplic>";
                            }

                            bool pularRegistro;

                            for (int i = 0; i < dataPrevidencia.Rows.Count; i++)
                            {
                                pularRegistro = false;

                                string sqlCheck2 = "Select * From previdencia where id_declarante = " + id_declarante + " and anomes = '" + txtAno.Text +
                                                   "' and id_declarado = " + dataPrevidencia.Rows[i][2].ToString();
                                DataTable dataPrevidencia2 = new DataTable();
                                dataPrevidencia2 = conn.executeQuery(sqlCheck2);

                                if (dataPrevidencia2.Rows.Count > 1 && cpfsAdd.Contains(dataPrevidencia.Rows[i][2].ToString()))
                                {
                                    pularRegistro = true;
                                    controInc++;
                                }
                                else
                                {
                                    //Não encontrar na lista... nesse caso a gente grava
                                    cpfsAdd.Add(dataPrevidencia.Rows[i][2].ToString());
                                }

                                if (!pularRegistro)
                                {
                                    string dataMov = "Select * from declarado where id = " + dataPrevidencia.Rows[i][2].ToString();
                                    DataTable dtDecla = new DataTable();
                                    dtDecla = conn.executeQuery(dataMov);

                                    id_evento = "";

                                    if (tipoGeraXML.Equals("SEQUENCIAL"))
                                    {
                                        id_evento = BuscaControle("previdencia");
                                    }

                                    if (tipoGeraXML.Equals("PERSONALIZADO"))
                                    {
                                        if (idMisto.Substring(0, 1).Equals("1")) //CPF/CNPJ+ANO+MES
                                        {
                                            string cpfCnpjPers = dtDecla.Rows[0][5].ToString().Replace(",", "")
                                                                                            .Replace(".", "")
                                                                                            .Replace("/", "")
                                                                                            .Replace("-", "")
                                                                                            .Replace(" ", "");
                                            if (cpfCnpjPers.Length == 11)
                                            {
                                                id_evento = "0" + txtAno.Text.Replace("/", "") + cpfCnpjPers;
                                            }

                                            if (cpfCnpjPers.Length == 14)
                                            {
                                                id_evento = txtAno.Text.Substring(2, 2) + txtAno.Text.Substring(5, 2) + cpfCnpjPers;
                                            }
                                        }

                                        if (idMisto.Substring(0, 1).Equals("2")) //DATA(YYYYMMDDHHMMSSFFFFF)
                                        {
                                            string dataMov2 = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fffff", CultureInfo.InvariantCulture);

                                            dataMov2        = dataMov2.Replace("-", "").Replace(":", "").Replace(".", "").Replace(" ", "");
                                            dataMov2        = dataMov2.Substring(8, 11);

                                            id_evento       = "0" + txtAno.Text.Replace("/", "") + dataMov2;
                                        }

                                        if (idMisto.Substring(0, 1).Equals("3")) //CPF/CNPJ+MES+ANO
                                        {
                                            string cpfCnpjPers = dtDecla.Rows[0][5].ToString().Replace(",", "")
                                                                                            .Replace(".", "")
                                                                                            .Replace("/", "")
                                                                                            .Replace("-", "")
                                                                                            .Replace(" ", "");
                                            if (cpfCnpjPers.Length == 11)
                                            {
                                                id_evento = "0" + cpfCnpjPers + txtAno.Text.Replace("/", "");
                                            }

                                            if (cpfCnpjPers.Length == 14)
                                            {
                                                id_evento = cpfCnpjPers + txtAno.Text.Substring(2, 2) + txtAno.Text.Substring(5, 2);
                                            }
                                        }
                                    }

                                    dataMov           = "";
                                    string anomesPrev = dataPrevidencia2.Rows[0][4].ToString().Replace("/", "");

                                    for (int x = 0; x < dataPrevidencia2.Rows.Count; x++)
                                    {
                                        string id_previdencia    = dataPrevidencia2.Rows[x][0].ToString();
                                        string numProposta   = dataPrevidencia2.Rows[x][5].ToString();
                                        string numProcesso   = dataPrevidencia2.Rows[x][6].ToString();
                                        string tpProduto     = dataPrevidencia2.Rows[x][7].ToString().Substring(0, 2);
                                        string opcTribut     = dataPrevidencia2.Rows[x][14].ToString().Substring(0, 1);
                                        string tpPlano       = dataPrevidencia2.Rows[x][8].ToString().Substring(0, 2);
                                        string planoFechado  = dataPrevidencia2.Rows[x][18].ToString();
                                        string cnpjPlano     = dataPrevidencia2.Rows[x][19].ToString();
                                        string tpplanofechado = dataPrevidencia2.Rows[x][20].ToString();

                                        string textoPlanoNovo = "";
                                        cnpjPlano = cnpjPlano.Replace(",", "").Replace(".", "").Replace("/", "").Replace("-", "").Replace(" ", "");
                                        if (!tpPlano.Equals("") || !planoFechado.Equals("") || !cnpjPlano.Equals("") || !tpplanofechado.Equals(""))
                                        {
                                            tpPlano           = !tpPlano.Equals("") ? "<tpPlano>" + tpPlano + "</tpPlano>" : "";
                                            planoFechado      = !planoFechado.Equals("") ? "<planoFechado>" + planoFechado.Substring(0, 1) + "</planoFechado>" : "<planoFechado>0</planoFechado>";
                                            cnpjPlano         = !cnpjPlano.Equals("") ? "<cnpjPlano>" + cnpjPlano + "</cnpjPlano>" : "";
                                            tpplanofechado    = !tpplanofechado.Equals("") ? "<tpPlanoFechado>" + tpplanofechado.Substring(0, 1) + "</tpPlanoFechado>" : "";
                                            if (planoFechado.Equals("<planoFechado>0</planoFechado>"))
                                            {
                                                cnpjPlano      = "";
                                                tpplanofechado = "";
                                            }
                                            textoPlanoNovo = "<Plano>" + tpPlano + planoFechado + cnpjPlano + tpplanofechado + "</Plano>";
                                        }

                                        string saldoIniPrin = dataPrevidencia2.Rows[x][9].ToString();
                                        string saldoIniRend = dataPrevidencia2.Rows[x][10].ToString();
                                        string saldoFimPrin = dataPrevidencia2.Rows[x][11].ToString();
                                        string saldoFimRend = dataPrevidencia2.Rows[x][12].ToString();

                                        string textoApli = "";
                                        string SqlApli = "Select * from aplicacao where id_previdencia = " +
                                                          dataPrevidencia2.Rows[x][0].ToString();
                                        DataTable dataApli = new DataTable();
                                        dataApli = conn.executeQuery(SqlApli);

                                        for (int xx = 0; xx < dataApli.Rows.Count; xx++)
                                        {
                                            string cnpj = dataApli.Rows[xx][7].ToString().Replace(".", "")
                                                                            .Replace(",", "")
                                                                            .Replace("-", "")
                                                                            .Replace("/", "")
                                                                            .Trim();
                                            cnpj = cnpj.Equals("") ? "" : "<cnpj>" + cnpj + "</cnpj>";

                                            textoApli = textoApli + "<aplic>" +
                                                        "<vlrContribuicao>" + dataApli.Rows[xx][3].ToString() + "</vlrContribuicao>" +
                                                        "<vlrCarregamento>" + dataApli.Rows[xx][4].ToString() + "</vlrCarregamento>" +
                                                        "<vlrPartPF>" + dataApli.Rows[xx][5].ToString() + "</vlrPartPF>" +
                                                        "<vlrPartPJ>" + dataApli.Rows[xx][6].ToString() + "</vlrPartPJ>" + 
                                                        cnpj +
                                                        "</aplic>";
                                        }

                                        string textoResg = "";
                                        string SqlResg = "Select * from resgate where id_previdencia = " +
                                                          dataPrevidencia2.Rows[x][0].ToString();
                                        DataTable dataResg = new DataTable();
                                        dataResg = conn.executeQuery(SqlResg);

                                        for (int xx = 0; xx < dataResg.Rows.Count; xx++)
                                        {
                                            textoResg = textoResg + "<resg>" +
                                                        "<vlrAliquotaIRRF>" + dataResg.Rows[xx][3].ToString() + "</vlrAliquotaIRRF>" +
                                                        "<numAnosCarencia>" + dataResg.Rows[xx][4].ToString() + "</numAnosCarencia>" +
                                                        "<vlrResgatePrincipal>" + dataResg.Rows[xx][5].ToString() + "</vlrResgatePrincipal>" +
                                                        "<vlrResgateRendimentos>" + dataResg.Rows[xx][6].ToString() + "</vlrResgateRendimentos>" +
                                                        "<vlrIRRF>" + dataResg.Rows[xx][7].ToString() + "</vlrIRRF>" +
                                                        "</resg>";
                                        }

                                        string textoBene = "";
                                        string SqlBene = "Select * from beneficio where id_previdencia = " +
                                                          dataPrevidencia2.Rows[x][0].ToString();
                                        DataTable dataBene = new DataTable();
                                        dataBene = conn.executeQuery(SqlBene);

                                        for (int xx = 0; xx < dataBene.Rows.Count; xx++)
                                        {
                                            textoBene = textoBene + "<benef>" +
                                                        "<tpNI>1</tpNI>" +
                                                        "<NIParticipante>" + dataBene.Rows[xx][3].ToString().Replace(".", "")
                                                                                                          .Replace(",", "")
                                                                                                          .Replace("-", "")
                                                                                                          .Replace("/", "") + "</NIParticipante>" +
                                                        "<CodReceita>" + dataBene.Rows[xx][4].ToString().Substring(0, 4) + "</CodReceita>" +
                                                        "<PrazoVigencia>" + dataBene.Rows[xx][5].ToString() + "</PrazoVigencia>" +
                                                        "<vlrMensalInicial>" + dataBene.Rows[xx][6].ToString() + "</vlrMensalInicial>" +
                                                        "<vlrBruto>" + dataBene.Rows[xx][7].ToString() + "</vlrBruto>" +
                                                        "<vlrLiquido>" + dataBene.Rows[xx][8].ToString() + "</vlrLiquido>" +
                                                        "<vlrIRRF>" + dataBene.Rows[xx][9].ToString() + "</vlrIRRF>" +
                                                        "<vlrAliquotaIRRF>" + dataBene.Rows[xx][10].ToString() + "</vlrAliquotaIRRF>" +
                                                        "<competenciaPgto>" + dataBene.Rows[xx][11].ToString() + "</competenciaPgto>" +
                                                        "</benef>";
                                        }

                                        string textoPort = "";
                                        string SqlPort = "Select * from portabilidade where id_previdencia = " +
                                                          dataPrevidencia2.Rows[x][0].ToString();
                                        DataTable dataPort = new DataTable();
                                        dataPort = conn.executeQuery(SqlPort);

                                        for (int xx = 0; xx < dataPort.Rows.Count; xx++)
                                        {
                                            string cnpj = dataPort.Rows[xx][4].ToString()
                                                                            .Replace(".", "")
                                                                            .Replace(",", "")
                                                                            .Replace("-", "")
                                                                            .Replace("/", "")
                                                                            .Trim();
                                            
                                            textoPort = textoPort + "<portabilidade>" +
                                                        "<indPortabilidade>" + dataPort.Rows[xx][3].ToString().Substring(0, 1) + "</indPortabilidade>" +
                                                        "<CNPJ>" + cnpj + "</CNPJ>" +
                                                        "<CNPB_numProcesso>" + dataPort.Rows[xx][5].ToString() + "</CNPB_numProcesso>" +
                                                        "<vlrPortabilidade>" + dataPort.Rows[xx][6].ToString() + "</vlrPortabilidade>" +
                                                        "</portabilidade>";
                                        }

                                        string tipoProd  = !opcTribut.Trim().Equals("") && !opcTribut.Equals("0") ? "<opcaoTributacao>" + opcTribut + "</opcaoTributacao>" : "";

                                        dataMov          = dataMov + "<infoPrevPriv>" +
                                                                               "<numProposta>" + numProposta + "</numProposta>" +
                                                                               "<numProcesso>" + numProcesso + "</numProcesso>" +
                                                                               "<Produto>" +
                                                                               "<tpProduto>" + tpProduto + "</tpProduto>" + 
                                                                               tipoProd + 
                                                                               "</Produto>" +
                                                                               textoPlanoNovo +
                                                                               "<opPrevPriv>" +
                                                                               "<saldoInicial>" +
                                                                               "<vlrPrincipal>" + saldoIniPrin + "</vlrPrincipal>" +
                                                                               "<vlrRendimentos>" + saldoIniRend + "</vlrRendimentos>" +
                                                                               "</saldoInicial>" +
                                                                               textoApli +
                                                                               textoResg +
                                                                               textoBene +
                                                                               textoPort +
                                                                               "<saldoFinal>" +
                                                                               "<vlrPrincipal>" + saldoFimPrin + "</vlrPrincipal>" +
                                                                               "<vlrRendimentos>" + saldoFimRend + "</vlrRendimentos>" +
                                                                               "</saldoFinal>" +
                                                                               "</opPrevPriv>" +
                                                                               "</infoPrevPriv>";


                                        string id     = dataPrevidencia2.Rows[x][0].ToString();
                                        string SqlUpd = "Update previdencia set idevento = '" + id_evento +
                                                             "',geradoXML = 'SIM' where id = " + id;
                                        conn.executeCommand(SqlUpd);
                                    }

                                    conteudo = "<evento id=\"ID" + id_evento + "\">" +
                                                                  "<eFinanceira xmlns=\"http://www.eFinanceira.gov.br/schemas/evtMovPP/v1_2_5\">" +
                                                                  "<evtMovPP id=\"ID" + id_evento + "\">" +
                                                                  "<ideEvento>" +
                                                                  "<indRetificacao>" + cboTransmissao.Text.Substring(0, 1) + "</indRetificacao>" +
                                                                  idProtoc +
                                                                  "<tpAmb>" + cboAmbiente.Text.Substring(0, 1) + "</tpAmb>" +
                                                                  "<aplicEmi>" + cboAplicacao.Text.Substring(0, 1) + "</aplicEmi>" + 
                                                                  idAplicacao +
                                                                  "</ideEvento>" +
                                                                  "<ideDeclarante>" +
                                                                  "<cnpjDeclarante>" + SqlData + "</cnpjDeclarante>" +
                                                                  "</ideDeclarante>" +
                                                                  "<ideDeclarado>" +
                                                                  "<tpNI>" + dtDecla.Rows[0][4].ToString() + "</tpNI>" +
                                                                  "<NIDeclarado>" + dtDecla.Rows[0][5].ToString().Replace(".", "").Replace(",", "").Replace("-", "").Replace("/", "") + "</NIDeclarado>" +
                                                                  "<NomeDeclarado>" + dtDecla.Rows[0][9].ToString() + "</NomeDeclarado>" +
                                                                  "</ideDeclarado>" +
                                                                  "<mesCaixa>" +
                                                                  "<anoMesCaixa>" + anomesPrev + "</anoMesCaixa>" + dataMov +
                                                                  "</mesCaixa>" +
                                                                  "</evtMovPP>" +
                                                                  "</eFinanceira>" +
                                                                  "</evento>";
                                    lote            += conteudo;
                                    registros++;
                                    dataMov         = "";


                                    string motorPrev    = "Update controle set previdencia = " + id_evento + " where id_declarante = " + id_declarante;
                                    int controlaPrev    = conn.executeCommand(motorPrev);
                                    txtControlePrevidencia.Refresh();
                                    controInc++;

                                    string updPrevId = dataPrevidencia.Rows[i][0].ToString();
                                    string updPrev = "Update previdencia set idevento = '" + id_evento +
                                                     "',geradoXML = 'SIM' where id = " + updPrevId;
                                    conn.executeCommand(updPrev);
                                }

                                if (controInc == dataPrevidencia.Rows.Count)
                                {
                                    controle++;
                                    XmlDocument nodo = new XmlDocument();
                                    nodo.LoadXml("<loteEventosAssincrono><cnpjDeclarante>" + SqlData + "</cnpjDeclarante>" +
                                                    "<eventos>" + lote + "</eventos></loteEventosAssincrono>");
                                    nodo.Save(caminhoM + "\\previdencia_lote_" + txtDeclaradoPrev.Text + "_" + txtAno.Text.Replace("/", "") + "_" + 
                                            controle.ToString().Trim() + "_" + 
                                            System.DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".xml");
                                    lote   = "";
                                }
                            }
                        }

                        //geração do previdencia privada lista
                        if (chkPrevidenciaPrivadaLista.Checked)
                        {
                            string caminhoM = txtLocal.Text.Trim() + "\\previdencia_unico\\" + txtAno.Text.Replace("/", "") + "\\xml_gerado";

                            if (!Directory.Exists(caminhoM))
                            {
                                Directory.CreateDirectory(caminhoM);
                            }

                            string escreveProtocolos = txtArquivo.Text;
                            string leProtocolos      = txtListaProtocolos.Text;

                            Dictionary<string, string> dictionary = new Dictionary<string, string>();
                            if (!leProtocolos.Equals(""))
                            {
                                using (StreamReader objReader = new StreamReader(leProtocolos, Encoding.Default))
                                {
                                string arquivo = "";
                                while (arquivo != null)
                                {
                                    arquivo = objReader.ReadLine();
                                    if (arquivo != null && !arquivo.Contains("NADA CONSTA"))
                                    {
                                        if (arquivo.Split('|')[1].ToString().Replace(" ", "") == txtAno.Text.Replace("/", ""))
                                        {
                                            string chave = arquivo.Split('|')[0].ToString().Replace(" ", "") +
                                                           arquivo.Split('|')[1].ToString().Replace(" ", "");
                                            string valor = "";
                                            bool retorno = dictionary.TryGetValue(chave, out valor);
                                            if (!retorno)
                                            {
                                                string protocolo = arquivo.Split('|')[2].ToString().Replace(" ", "");
                                                dictionary.Add(chave, protocolo);
                                            }
                                        }
                                    }
                                }
                                objReader.Close();
                                }
                            }

                            ArrayList cpfsAdd   = new ArrayList();
                            cpfsAdd.Clear();
                            string anoMes       = "";

                            if (!escreveProtocolos.Equals(""))
                            {
                                StreamReader objReader = new StreamReader(txtArquivo.Text, Encoding.Default);
                                string arquivo   = "";
                                ArrayList lista  = new ArrayList();
                                while (arquivo != null)
                                {
                                    arquivo = objReader.ReadLine();
                                    if (arquivo != null) lista.Add(arquivo);
                                }
                                objReader.Close();

                                long motorFechar = 0;

                                foreach (string rl in lista)
                                {
                                    if (!rl.Equals(""))
                                    {
                                       string[] valores = rl.Split(';');

                                       string tpni      = valores[0];
                                       string cpfcnpj   = valores[1].Replace(".", "")
                                                                     .Replace("/", "")
                                                                     .Replace("-", "")
                                                                     .Replace(" ", "")
                                                                     .Replace(",", "");
                                                            
                                       string sqlId     = "Select id from declarado where tpni = '" + MySqlHelper.EscapeString(tpni) + "' and replace(replace(replace(replace(numni,'.',''),'-',''),'/',''),',','') = '" +
                                                           MySqlHelper.EscapeString(cpfcnpj) + "' and id_declarante = " + id_declarante;
                                       string idDecla   = conn.executeQueryComStringRetorno(sqlId);

                                       anoMes  = "Select * From previdencia where id_declarante = " + id_declarante + " and anomes = '" + txtAno.Text +
                                                 "' and id_declarado = " + idDecla;
                                       DataTable dataPrevidencia = new DataTable();
                                       dataPrevidencia = conn.executeQuery(anoMes);

                                       motorFechar++;

                                       string id_evento               = "";
                                       string conteudo                = "";
                                       string lote                    = "";
                                       int registros                  = 0;
                                       int controInc                  = 0;
                                       int controle                   = 0;

                                       string countnumber             = conn.executeQueryComStringRetorno("Select CNPJ from declarante where id = " + id_declarante);
                                       countnumber                    = countnumber.Trim().Replace(",", "").Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", "");

                                       
                                       string idProtoc                = "";
                                       string checaProtocolo          = cpfcnpj + txtAno.Text.Replace("/", "").Replace(" ", "");
                                       bool retorno                   = false;
                                       string protocoloRetorno        = "";

                                       retorno = dictionary.TryGetValue(checaProtocolo, out protocoloRetorno);
                                       if (retorno)
                                       {
                                           idProtoc = "<nrRecibo>" + protocoloRetorno + "</nrRecibo>";
                                       }
                                       else
                                       {
                                           idProtoc = "";
                                       }

                                       string idAplicacao = "";

                                       if (cboAplicacao.Text.Substring(0, 1).Equals("1"))
                                       {
                                           idAplicacao = "<verAplic>00000000000000000001</verAplic>";
                                       }
                                       else
                                       {
                                           idAplicacao = "<verAplic>00000000000000000002</verAplic>";
                                       }

                                       bool pularRegistro = false;

                                        for (int x = 0; x < dataPrevidencia.Rows.Count; x++)
                                        {
                                            string sqlCheck2 = "Select * From previdencia where id_declarante = " + id_declarante + " and anomes = '" + txtAno.Text +
                                                               "' and id_declarado = " + dataPrevidencia.Rows[x][2].ToString();
                                            DataTable dataPrevidencia2 = new DataTable();
                                            dataPrevidencia2 = conn.executeQuery(sqlCheck2);

                                            if (dataPrevidencia2.Rows.Count > 1 && cpfsAdd.Contains(dataPrevidencia.Rows[x][2].ToString()))
                                            {
                                                pularRegistro = true;
                                                controInc++;
                                            }
                                            else
                                            {
                                                //Não encontrar na lista... nesse caso a gente grava
                                                cpfsAdd.Add(dataPrevidencia.Rows[x][2].ToString());
                                                pularRegistro = false;
                                            }

                                            if (!pularRegistro)
                                            {
                                                string dataMov = "Select * from declarado where id = " + dataPrevidencia.Rows[x][2].ToString();
                                                DataTable dtDecla = new DataTable();
                                                dtDecla = conn.executeQuery(dataMov);

                                                id_evento = "";

                                                if (tipoGeraXML.Equals("SEQUENCIAL"))
                                                {
                                                    id_evento = BuscaControle("previdencia");
                                                }

                                                if (tipoGeraXML.Equals("PERSONALIZADO"))
                                                {
                                                    if (idMisto.Substring(0, 1).Equals("1")) //CPF/CNPJ+ANO+MES
                                                    {
                                                        string cpfCnpjPers = dtDecla.Rows[0][5].ToString().Replace(",", "")
                                                                                                        .Replace(".", "")
                                                                                                        .Replace("/", "")
                                                                                                        .Replace("-", "")
                                                                                                        .Replace(" ", "");
                                                        if (cpfCnpjPers.Length == 11)
                                                        {
                                                            id_evento = "0" + txtAno.Text.Replace("/", "") + cpfCnpjPers;
                                                        }

                                                        if (cpfCnpjPers.Length == 14)
                                                        {
                                                            id_evento = txtAno.Text.Substring(2, 2) + txtAno.Text.Substring(5, 2) + cpfCnpjPers;
                                                        }
                                                    }

                                                    if (idMisto.Substring(0, 1).Equals("2")) //DATA(YYYYMMDDHHMM)
                                                    {
                                                        string dataMov2 = DateTime.Now.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);

                                                        dataMov2        = dataMov2.Replace("-", "").Replace(":", "").Replace(".", "").Replace(" ", "");
                                                        dataMov2      = dataMov2.Substring(2, 10);

                                                        id_evento     = dataMov2 + motorFechar.ToString();
                                                        id_evento     = id_evento.PadLeft(18, '0');
                                                    }

                                                    if (idMisto.Substring(0, 1).Equals("3")) //CPF/CNPJ+MES+ANO
                                                    {
                                                        string cpfCnpjPers = dtDecla.Rows[0][5].ToString().Replace(",", "")
                                                                                                        .Replace(".", "")
                                                                                                        .Replace("/", "")
                                                                                                        .Replace("-", "")
                                                                                                        .Replace(" ", "");
                                                        if (cpfCnpjPers.Length == 11)
                                                        {
                                                            id_evento = "0" + cpfCnpjPers + txtAno.Text.Replace("/", "");
                                                        }

                                                        if (cpfCnpjPers.Length == 14)
                                                        {
                                                            id_evento = cpfCnpjPers + txtAno.Text.Substring(2, 2) + txtAno.Text.Substring(5, 2);
                                                        }
                                                    }
                                                }

                                                string textoIndRetif = "";

                                                dataMov           = "";
                                                string anomesPrev = dataPrevidencia2.Rows[0][4].ToString().Replace("/", "");

                                                for (int i = 0; i < dataPrevidencia2.Rows.Count; i++)
                                                {
                                                    string id_previdencia   = dataPrevidencia2.Rows[i][0].ToString();
                                                    string numProposta      = dataPrevidencia2.Rows[i][5].ToString();
                                                    string numProcesso      = dataPrevidencia2.Rows[i][6].ToString();
                                                    string tpProduto        = dataPrevidencia2.Rows[i][7].ToString().Substring(0, 2);
                                                    string opcTribut        = dataPrevidencia2.Rows[i][14].ToString().Substring(0, 1);
                                                    string tpPlano          = dataPrevidencia2.Rows[i][8].ToString().Substring(0, 2);
                                                    string planoFechado     = dataPrevidencia2.Rows[i][18].ToString();
                                                    string cnpjPlano        = dataPrevidencia2.Rows[i][19].ToString();
                                                    string tpplanofechado   = dataPrevidencia2.Rows[i][20].ToString();

                                                    string textoPlanoNovo = "";
                                                    cnpjPlano             = cnpjPlano.Replace(",", "")
                                                                                     .Replace(".", "")
                                                                                     .Replace("/", "")
                                                                                     .Replace("-", "")
                                                                                     .Replace(" ", "");
                                                    if (!tpPlano.Equals("") || !planoFechado.Equals("") || !cnpjPlano.Equals("") || !tpplanofechado.Equals(""))
                                                    {
                                                        tpPlano = !tpPlano.Equals("") ? "<tpPlano>" + tpPlano + "</tpPlano>" : "";
                                                        planoFechado = !planoFechado.Equals("")
                                                            ? "<planoFechado>" + planoFechado.Substring(0, 1) + "</planoFechado>"
                                                            : "<planoFechado>0</planoFechado>";
                                                        cnpjPlano = !cnpjPlano.Equals("")
                                                            ? "<cnpjPlano>" + cnpjPlano + "</cnpjPlano>"
                                                            : "";
                                                        tpplanofechado = !tpplanofechado.Equals("")
                                                            ? "<tpPlanoFechado>" + tpplanofechado.Substring(0, 1) +
                                                              "</tpPlanoFechado>"
                                                            : "";

                                                        if (planoFechado.Equals("<planoFechado>0</planoFechado>"))
                                                        {
                                                            cnpjPlano      = "";
                                                            tpplanofechado = "";
                                                        }
                                                        textoPlanoNovo     = "<Plano>" + tpPlano + planoFechado + cnpjPlano + tpplanofechado + "</Plano>";
                                                    }

                                                    string saldoIniPrin = dataPrevidencia2.Rows[i][9].ToString();
                                                    string saldoIniRend = dataPrevidencia2.Rows[i][10].ToString();
                                                    string saldoFimPrin = dataPrevidencia2.Rows[i][11].ToString();
                                                    string saldoFimRend = dataPrevidencia2.Rows[i][12].ToString();

                                                    string textoApli = "";
                                                    string SqlApli = "Select * from aplicacao where id_previdencia = " +
                                                                     dataPrevidencia2.Rows[i][0].ToString();
                                                    DataTable dataApli = new DataTable();
                                                    dataApli = conn.executeQuery(SqlApli);

                                                    for (int xx = 0; xx < dataApli.Rows.Count; xx++)
                                                    {
                                                        string cnpj = dataApli.Rows[xx][7].ToString().Replace(".", "")
                                                                                                        .Replace(",", "")
                                                                                                        .Replace("-", "")
                                                                                                        .Replace("/", "")
                                                                                                        .Trim();
                                                        cnpj        = cnpj.Equals("") ? "" : "<cnpj>" + cnpj + "</cnpj>";

                                                        textoApli   = textoApli + "<aplic>" +
                                                                      "<vlrContribuicao>" + dataApli.Rows[xx][3].ToString() + "</vlrContribuicao>" +
                                                                      "<vlrCarregamento>" + dataApli.Rows[xx][4].ToString() + "</vlrCarregamento>" +
                                                                      "<vlrPartPF>" + dataApli.Rows[xx][5].ToString() + "</vlrPartPF>" +
                                                                      "<vlrPartPJ>" + dataApli.Rows[xx][6].ToString() + "</vlrPartPJ>" + 
                                                                      cnpj +
                                                                      "</aplic>";
                                                    }

                                                    string textoResg = "";
                                                    string SqlResg = "Select * from resgate where id_previdencia = " +
                                                                     dataPrevidencia2.Rows[i][0].ToString();
                                                    DataTable dataResg = new DataTable();
                                                    dataResg = conn.executeQuery(SqlResg);

                                                    for (int xx = 0; xx < dataResg.Rows.Count; xx++)
                                                    {
                                                        textoResg = textoResg + "<resg>" +
                                                                    "<vlrAliquotaIRRF>" + dataResg.Rows[xx][3].ToString() + "</vlrAliquotaIRRF>" +
                                                                    "<numAnosCarencia>" + dataResg.Rows[xx][4].ToString() + "</numAnosCarencia>" +
                                                                    "<vlrResgatePrincipal>" + dataResg.Rows[xx][5].ToString() + "</vlrResgatePrincipal>" +
                                                                    "<vlrResgateRendimentos>" + dataResg.Rows[xx][6].ToString() + "</vlrResgateRendimentos>" +
                                                                    "<vlrIRRF>" + dataResg.Rows[xx][7].ToString() + "</vlrIRRF>" +
                                                                    "</resg>";
                                                    }

                                                    string textoBene = "";
                                                    string SqlBene = "Select * from beneficio where id_previdencia = " +
                                                                     dataPrevidencia2.Rows[i][0].ToString();
                                                    DataTable dataBene = new DataTable();
                                                    dataBene = conn.executeQuery(SqlBene);

                                                    for (int xx = 0; xx < dataBene.Rows.Count; xx++)
                                                    {
                                                        textoBene = textoBene + "<benef>" +
                                                                    "<tpNI>1</tpNI>" +
                                                                    "<NIParticipante>" + dataBene.Rows[xx][3].ToString()
                                                                                        .Replace(".", "")
                                                                                        .Replace(",", "")
                                                                                        .Replace("-", "")
                                                                                        .Replace("/", "") + "</NIParticipante>" +
                                                                    "<CodReceita>" + dataBene.Rows[xx][4].ToString().Substring(0, 4) + "</CodReceita>" +
                                                                    "<PrazoVigencia>" + dataBene.Rows[xx][5].ToString() + "</PrazoVigencia>" +
                                                                    "<vlrMensalInicial>" + dataBene.Rows[xx][6].ToString() + "</vlrMensalInicial>" +
                                                                    "<vlrBruto>" + dataBene.Rows[xx][7].ToString() + "</vlrBruto>" +
                                                                    "<vlrLiquido>" + dataBene.Rows[xx][8].ToString() + "</vlrLiquido>" +
                                                                    "<vlrIRRF>" + dataBene.Rows[xx][9].ToString() + "</vlrIRRF>" +
                                                                    "<vlrAliquotaIRRF>" + dataBene.Rows[xx][10].ToString() + "</vlrAliquotaIRRF>" +
                                                                    "<competenciaPgto>" + dataBene.Rows[xx][11].ToString().Replace(" ", "").Trim() + "</competenciaPgto>" +
                                                                    "</benef>";
                                                    }

                                                    string textoPort = "";
                                                    string SqlPort = "Select * from portabilidade where id_previdencia = " +
                                                                     dataPrevidencia2.Rows[i][0].ToString();
                                                    DataTable dataPort = new DataTable();
                                                    dataPort = conn.executeQuery(SqlPort);

                                                    for (int xx = 0; xx < dataPort.Rows.Count; xx++)
                                                    {
                                                        string cnpj = dataPort.Rows[xx][4].ToString()
                                                                                            .Replace(".", "")
                                                                                            .Replace(",", "")
                                                                                            .Replace("-", "")
                                                                                            .Replace("/", "")
                                                                                            .Trim();

                                                        textoPort = textoPort + "<portabilidade>" +
                                                                    "<indPortabilidade>" + dataPort.Rows[xx][3].ToString().Substring(0, 1) + "</indPortabilidade>" +
                                                                    "<CNPJ>" + cnpj + "</CNPJ>" +
                                                                    "<CNPB_numProcesso>" + dataPort.Rows[xx][5].ToString() + "</CNPB_numProcesso>" +
                                                                    "<vlrPortabilidade>" + dataPort.Rows[xx][6].ToString() + "</vlrPortabilidade>" +
                                                                    "</portabilidade>";
                                                    }

                                                    string tipoProd = !opcTribut.Trim().Equals("") && !opcTribut.Equals("0") ? "<opcaoTributacao>" + opcTribut + "</opcaoTributacao>" : "";

                                                    dataMov         = dataMov + "<infoPrevPriv>" +
                                                                      "<numProposta>" + numProposta + "</numProposta>" +
                                                                      "<numProcesso>" + numProcesso + "</numProcesso>" +
                                                                      "<Produto>" +
                                                                      "<tpProduto>" + tpProduto + "</tpProduto>" + 
                                                                      tipoProd + 
                                                                      "</Produto>" +
                                                                      textoPlanoNovo +
                                                                      "<opPrevPriv>" +
                                                                      "<saldoInicial>" +
                                                                      "<vlrPrincipal>" + saldoIniPrin + "</vlrPrincipal>" +
                                                                      "<vlrRendimentos>" + saldoIniRend + "</vlrRendimentos>" +
                                                                      "</saldoInicial>" +
                                                                      textoApli +
                                                                      textoResg +
                                                                      textoBene +
                                                                      textoPort +
                                                                      "<saldoFinal>" +
                                                                      "<vlrPrincipal>" + saldoFimPrin + "</vlrPrincipal>" +
                                                                      "<vlrRendimentos>" + saldoFimRend + "</vlrRendimentos>" +
                                                                      "</saldoFinal>" +
                                                                      "</opPrevPriv>" +
                                                                      "</infoPrevPriv>";


                                                    string id       = dataPrevidencia2.Rows[i][0].ToString();
                                                    string SqlUpd   = "Update previdencia set idevento = '" + id_evento +
                                                                         "',geradoXML = 'SIM' where id = " + id;
                                                    conn.executeCommand(SqlUpd);
                                                }

                                                textoIndRetif = !idProtoc.Equals("") ? "<indRetificacao>2</indRetificacao>" : "<indRetificacao>1</indRetificacao>";

                                                conteudo = "<evento id=\"ID" + id_evento + "\">" +
                                                                      "<eFinanceira xmlns=\"http://www.eFinanceira.gov.br/schemas/evtMovPP/v1_2_5\">" +
                                                                      "<evtMovPP id=\"ID" + id_evento + "\">" +
                                                                      "<ideEvento>" +
                                                                      textoIndRetif +
                                                                      idProtoc +
                                                                      "<tpAmb>" + cboAmbiente.Text.Substring(0, 1) + "</tpAmb>" +
                                                                      "<aplicEmi>" + cboAplicacao.Text.Substring(0, 1) + "</aplicEmi>" +
                                                                      idAplicacao +
                                                                      "</ideEvento>" +
                                                                      "<ideDeclarante>" +
                                                                      "<cnpjDeclarante>" + countnumber + "</cnpjDeclarante>" +
                                                                      "</ideDeclarante>" +
                                                                      "<ideDeclarado>" +
                                                                      "<tpNI>" + dtDecla.Rows[0][4].ToString() + "</tpNI>" +
                                                                      "<NIDeclarado>" + dtDecla.Rows[0][5].ToString().Replace(".", "").Replace(",", "").Replace("-", "").Replace("/", "") + "</NIDeclarado>" +
                                                                      "<NomeDeclarado>" + dtDecla.Rows[0][9].ToString() + "</NomeDeclarado>" +
                                                                      "</ideDeclarado>" +
                                                                      "<mesCaixa>" +
                                                                      "<anoMesCaixa>" + anomesPrev + "</anoMesCaixa>" + dataMov +
                                                                      "</mesCaixa>" +
                                                                      "</evtMovPP>" +
                                                                      "</eFinanceira>" +
                                                                      "</evento>";
                                                lote += conteudo;
                                                registros++;
                                                dataMov = "";

                                                string motorPrev = "Update controle set previdencia = " + id_evento + " where id_declarante = " + id_declarante;
                                                int controlaPrev = conn.executeCommand(motorPrev);
                                                txtControlePrevidencia.Refresh();
                                                controInc++;

                                                string updPrevId = dataPrevidencia.Rows[x][0].ToString();
                                                string updPrev = "Update previdencia set idevento = '" + id_evento +
                                                                 "',geradoXML = 'SIM' where id = " + updPrevId;
                                                conn.executeCommand(updPrev);
                                            }

                                            if (controInc == dataPrevidencia.Rows.Count)
                                            {
                                                controle = (int)motorFechar;
                                                XmlDocument nodo = new XmlDocument();
                                                nodo.LoadXml("<loteEventosAssincrono><cnpjDeclarante>" + countnumber + "</cnpjDeclarante>" +
                                                                "<eventos>" + lote + "</eventos></loteEventosAssincrono>");
                                                nodo.Save(caminhoM + "\\previdencia_lote_" + txtDeclaradoPrev.Text + "_" + txtAno.Text.Replace("/", "") + "_" + 
                                                                controle.ToString().Trim() + "_" + 
                                                                    System.DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".xml");
                                                lote = "";
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        //geração do movimento em lista
                        if (chkMovimentoLista.Checked)
                        {
                            string caminhoM = txtLocal.Text.Trim() + "\\movimento_unico\\" + txtAno.Text.Replace("/", "") + "\\xml_gerado";

                            if (!Directory.Exists(caminhoM))
                            {
                                Directory.CreateDirectory(caminhoM);
                            }
                            

                            string arquivoMov = txtArquivoMovFinan.Text;

                            if (!arquivoMov.Equals(""))
                            {
                                StreamReader objReader = new StreamReader(txtArquivoMovFinan.Text, Encoding.Default);
                                string arquivo = "";
                                ArrayList lista = new ArrayList();
                                while (arquivo != null)
                                {
                                    arquivo = objReader.ReadLine();
                                    if (arquivo != null) lista.Add(arquivo);
                                }
                                objReader.Close();

                                long motorFechar = 0;

                                foreach (string rl in lista)
                                {
                                    if (!rl.Equals(""))
                                    {
                                        string[] valores = rl.Split(';');
                                        string tpni = valores[0];
                                        string cpfcnpj = valores[1].Replace(".", "")
                                            .Replace("/", "")
                                            .Replace("-", "")
                                            .Replace(" ", "")
                                            .Replace(",", "");
                                        string sqlId = "Select id from declarado where tpni = '" + MySqlHelper.EscapeString(tpni) +
                                                       "' and replace(replace(replace(replace(numni,'.',''),'-',''),'/',''),',','') = '" +
                                                       MySqlHelper.EscapeString(cpfcnpj) + "' and id_declarante = " + id_declarante;
                                        string idDecla = conn.executeQueryComStringRetorno(sqlId);
                                        motorFechar++;

                                        if (!idDecla.Equals("")
                                            && !id_declarante.Equals(""))
                                        {
                                            string id_evento        = "";
                                            string conteudoXML      = "";
                                            string SqlDataMovimento = "";

                                            string cnpjDeclarante = conn.executeQueryComStringRetorno(
                                                "Select CNPJ from declarante where id = " +
                                                id_declarante);
                                            cnpjDeclarante = cnpjDeclarante.Trim().Replace(",", "").Replace(".", "").Replace("-", "")
                                                .Replace("/", "").Replace(" ", "");

                                            string idProtocolo = "";
                                            string idAplicacao = "";

                                            if (!txtNumRecMov.Text.Equals(""))
                                            {
                                                idProtocolo = "<nrRecibo>" + txtNumRecMov.Text.Trim() + "</nrRecibo>";
                                            }

                                            if (cboAplicacao.Text.Substring(0, 1).Equals("1"))
                                            {
                                                idAplicacao = "<verAplic>00000000000000000001</verAplic>";
                                            }
                                            else
                                            {
                                                idAplicacao = "<verAplic>00000000000000000002</verAplic>";
                                            }


                                            SqlDataMovimento = "Select * From declarado where id = " + idDecla;
                                            DataTable dataDeclarado = new DataTable();
                                            dataDeclarado = conn.executeQuery(SqlDataMovimento);
                                            if (dataDeclarado.Rows.Count > 0)
                                            {
                                                string NumNIDeclarado = dataDeclarado.Rows[0][4].ToString().Trim();
                                                string Tipo_decla = dataDeclarado.Rows[0][6].ToString().Trim();
                                                Tipo_decla = Tipo_decla.Equals("") ? "" : "<tpDeclarado>" + Tipo_decla +
                                                                                          "</tpDeclarado>";
                                                string Cpfcnpj = dataDeclarado.Rows[0][5].ToString().Trim()
                                                    .Replace(",", "")
                                                    .Replace(".", "")
                                                    .Replace("-", "")
                                                    .Replace("/", "")
                                                    .Replace(" ", "");

                                                string Numnif = dataDeclarado.Rows[0][7].ToString().Trim();
                                                string Paisnif = dataDeclarado.Rows[0][8].ToString().Trim();
                                                string Nome = dataDeclarado.Rows[0][9].ToString().Trim();

                                                string DtNasc = dataDeclarado.Rows[0][10].ToString().Replace("/", "")
                                                    .Replace(" ", "");
                                                DtNasc = DtNasc.Equals("")
                                                    ? ""
                                                    : "<DataNasc>" + DtNasc.Substring(4, 4) + "-" +
                                                      DtNasc.Substring(2, 2) +
                                                      "-" +
                                                      DtNasc.Substring(0, 2) + "</DataNasc>";

                                                string Endereco = dataDeclarado.Rows[0][11].ToString().Trim();
                                                string Paisend = dataDeclarado.Rows[0][12].ToString().Trim();

                                                string Paisres = dataDeclarado.Rows[0][13].ToString().Trim().Equals("")
                                                    ? ""
                                                    : "<paisResid><Pais>" +
                                                      dataDeclarado.Rows[0][13].ToString().Trim() + "</Pais></paisResid>";

                                                string Paisnac = dataDeclarado.Rows[0][14].ToString().Trim().Equals("")
                                                    ? ""
                                                    : "<PaisNacionalidade><Pais>" +
                                                      dataDeclarado.Rows[0][14].ToString().Trim() +
                                                      "</Pais></PaisNacionalidade>";

                                                string NIF = Numnif.Equals("")
                                                    ? ""
                                                    : "<NIF><NumeroNIF>" + Numnif + "</NumeroNIF>" +
                                                      "<PaisEmissaoNIF>" + Paisnif + "</PaisEmissaoNIF></NIF>";


                                                id_evento = "";

                                                if (tipoGeraXML.Equals("SEQUENCIAL"))
                                                {
                                                    id_evento = BuscaControle("movimento");
                                                }

                                                if (tipoGeraXML.Equals("PERSONALIZADO"))
                                                {
                                                    if (idMisto.Substring(0, 1).Equals("1")) //CPF/CNPJ+ANO+MES
                                                    {
                                                        string cpfCnpjPers = Cpfcnpj.Replace(",", "")
                                                            .Replace(".", "")
                                                            .Replace("/", "")
                                                            .Replace("-", "")
                                                            .Replace(" ", "");
                                                        if (cpfCnpjPers.Length == 11)
                                                        {
                                                            id_evento = "0" + txtAno.Text.Replace("/", "") + cpfCnpjPers;
                                                        }

                                                        if (cpfCnpjPers.Length == 14)
                                                        {
                                                            id_evento = txtAno.Text.Substring(2, 2) +
                                                                        txtAno.Text.Substring(5, 2) +
                                                                        cpfCnpjPers;
                                                        }
                                                    }

                                                    if (idMisto.Substring(0, 1).Equals("2")) //DATA(YYYYMMDDHHMM)
                                                    {
                                                        string dataMov =
                                                            DateTime.Now.ToString("yyyy-MM-dd HH:mm",
                                                                CultureInfo.InvariantCulture);

                                                        dataMov = dataMov.Replace("-", "").Replace(":", "").Replace(".", "")
                                                            .Replace(" ", "");

                                                        dataMov = dataMov.Substring(2, 10);

                                                        id_evento = dataMov + motorFechar.ToString();
                                                        id_evento = id_evento.PadLeft(18, '0');
                                                    }

                                                    if (idMisto.Substring(0, 1).Equals("3")) //CPF/CNPJ+MES+ANO
                                                    {
                                                        string cpfCnpjPers = Cpfcnpj.Replace(",", "")
                                                            .Replace(".", "")
                                                            .Replace("/", "")
                                                            .Replace("-", "")
                                                            .Replace(" ", "");
                                                        if (cpfCnpjPers.Length == 11)
                                                        {
                                                            id_evento = "0" + cpfCnpjPers + txtAno.Text.Replace("/", "");
                                                        }

                                                        if (cpfCnpjPers.Length == 14)
                                                        {
                                                            id_evento = cpfCnpjPers + txtAno.Text.Substring(2, 2) +
                                                                        txtAno.Text.Substring(5, 2);
                                                        }
                                                    }
                                                }

                                                conteudoXML = "<loteEventosAssincrono>" +
                                                              "<cnpjDeclarante>" + cnpjDeclarante + "</cnpjDeclarante>" +
                                                              "<eventos>" +
                                                              "<evento id=\"ID" + id_evento + "\">" +
                                                              "<eFinanceira xmlns=\"http://www.eFinanceira.gov.br/schemas/evtMovOpFin/v1_2_1\">" +
                                                              "<evtMovOpFin id=\"ID" + id_evento + "\">" +
                                                              "<ideEvento>" +
                                                              "<indRetificacao>" +
                                                              cboTransmissao.Text.Substring(0, 1) +
                                                              "</indRetificacao>" +
                                                              idProtocolo +
                                                              "<tpAmb>" + cboAmbiente.Text.Substring(0, 1) + "</tpAmb>" +
                                                              "<aplicEmi>" + cboAplicacao.Text.Substring(0, 1) + "</aplicEmi>" +
                                                              idAplicacao +
                                                              "</ideEvento>" +
                                                              "<ideDeclarante>" +
                                                              "<cnpjDeclarante>" + cnpjDeclarante + "</cnpjDeclarante>" +
                                                              "</ideDeclarante>" +
                                                              "<ideDeclarado>" +
                                                              "<tpNI>" + NumNIDeclarado + "</tpNI>" +
                                                              Tipo_decla +
                                                              "<NIDeclarado>" + Cpfcnpj + "</NIDeclarado>" +
                                                              NIF +
                                                              "<NomeDeclarado>" + Nome + "</NomeDeclarado>" +
                                                              DtNasc +
                                                              "<EnderecoLivre>" + Endereco + "</EnderecoLivre>" +
                                                              "<PaisEndereco><Pais>" + Paisend + "</Pais></PaisEndereco>" +
                                                              Paisres +
                                                              Paisnac;


                                                SqlDataMovimento = "Select * From proprietario where id_declarado = " + idDecla;
                                                DataTable dataProprietario = new DataTable();
                                                dataProprietario = conn.executeQuery(SqlDataMovimento);

                                                string textoProp = "";

                                                if (dataProprietario.Rows.Count > 0)
                                                {
                                                    for (int j = 0; j < dataProprietario.Rows.Count; j++)
                                                    {
                                                        string Tpni_prop = dataProprietario.Rows[j][4].ToString().Trim();
                                                        string Numni_prop = dataProprietario.Rows[j][5].ToString().Trim()
                                                            .Replace(",", "")
                                                            .Replace(".", "")
                                                            .Replace("-", "")
                                                            .Replace("/", "")
                                                            .Replace(" ", "");
                                                        string Numnif_prop = dataProprietario.Rows[j][6].ToString().Trim();
                                                        string Paisnif_prop = dataProprietario.Rows[j][7].ToString().Trim();
                                                        string Nome_prop = dataProprietario.Rows[j][8].ToString().Trim();
                                                        string dataProp = dataProprietario.Rows[j][9].ToString().Replace("/", "")
                                                            .Replace(" ", "");
                                                        dataProp = dataProp.Equals("")
                                                            ? ""
                                                            : "<DataNasc>" +
                                                              dataProp.Substring(4, 4) + "-" +
                                                              dataProp.Substring(2, 2) + "-" +
                                                              dataProp.Substring(0, 2) + "</DataNasc>";
                                                        string Endereco_prop = dataProprietario.Rows[j][10].ToString().Trim();
                                                        string Paisend_prop = dataProprietario.Rows[j][11].ToString().Trim();
                                                        string Paisres_prop = dataProprietario.Rows[j][12].ToString().Trim();
                                                        string Paisnac_prop = dataProprietario.Rows[j][13].ToString().Trim();
                                                        string PaisRel_prop = dataProprietario.Rows[j][14].ToString().Trim();

                                                        string NIF_prop = !Numnif_prop.Equals("")
                                                            ? "<NIF><NumeroNIF>" + Numnif_prop + "</NumeroNIF>" +
                                                              "<PaisEmissaoNIF>" + Paisnif_prop + "</PaisEmissaoNIF></NIF>"
                                                            : "";

                                                        textoProp += "<Proprietarios>" +
                                                                     "<tpNI>" + Tpni_prop + "</tpNI>" +
                                                                     "<NIProprietario>" + Numni_prop + "</NIProprietario>" +
                                                                     NIF_prop +
                                                                     "<Nome>" + Nome_prop + "</Nome>" +
                                                                     "<EnderecoLivre>" + Endereco_prop + "</EnderecoLivre>" +
                                                                     "<PaisEndereco><Pais>" + Paisend_prop + "</Pais></PaisEndereco>" +
                                                                     "<PaisResid><Pais>" + Paisres_prop + "</Pais></PaisResid>" +
                                                                     "<PaisNacionalidade><Pais>" + Paisnac_prop + "</Pais></PaisNacionalidade>" +
                                                                     dataProp +
                                                                     "<Reportavel><Pais>" + PaisRel_prop + "</Pais></Reportavel>" +
                                                                     "</Proprietarios>";
                                                    }
                                                }

                                                conteudoXML = conteudoXML + textoProp + "</ideDeclarado>";

                                                SqlDataMovimento = "Select * From movimento Where id_declarado = '" + idDecla +
                                                                   "' and anomes = '" + anomesXML + "' and geradoXML = 'NAO'";
                                                DataTable dataMovimento = new DataTable();
                                                dataMovimento = conn.executeQuery(SqlDataMovimento);

                                                string textoMov = "";

                                                if (dataMovimento.Rows.Count > 0)
                                                {
                                                    for (int xx = 0; xx < dataMovimento.Rows.Count; xx++)
                                                    {
                                                        string idMovimento = dataMovimento.Rows[xx][0].ToString().Trim();
                                                        string SqlUpdate = "Update movimento set idevento = '" + id_evento +
                                                                           "',geradoXML = 'SIM' where id = " + idMovimento;
                                                        conn.executeCommand(SqlUpdate);

                                                        string Numprocjud = dataMovimento.Rows[xx][5].ToString().Trim();
                                                        string Numvara = dataMovimento.Rows[xx][6].ToString().Trim();
                                                        string Numsecao = dataMovimento.Rows[xx][7].ToString().Trim();
                                                        string Numsubsecao = dataMovimento.Rows[xx][8].ToString().Trim();

                                                        string Dtcassacao = dataMovimento.Rows[xx][9].ToString().Trim()
                                                            .Replace("/", "")
                                                            .Replace(" ", "");
                                                        Dtcassacao = Dtcassacao.Equals("")
                                                            ? ""
                                                            : "<dtConcessao>" + Dtcassacao.Substring(4, 4) + "-" +
                                                              Dtcassacao.Substring(2, 2) + "-" +
                                                              Dtcassacao.Substring(0, 2) + "</dtConcessao>";

                                                        string Dtconcessao = dataMovimento.Rows[xx][10].ToString().Trim()
                                                            .Replace("/", "")
                                                            .Replace(" ", "");
                                                        Dtconcessao = Dtconcessao.Equals("")
                                                            ? ""
                                                            : "<dtCassacao>" + Dtconcessao.Substring(4, 4) + "-" +
                                                              Dtconcessao.Substring(2, 2) + "-" +
                                                              Dtconcessao.Substring(0, 2) + "</dtCassacao>";

                                                        string MedJudic = "";

                                                        if (!Numprocjud.Equals(""))
                                                        {
                                                            MedJudic = "<MedJudic><NumProdJud>" + Numprocjud + "</NumProdJud>" +
                                                                       "<Vara>" + Numvara + "</Vara>" +
                                                                       "<SecJud>" + Numsecao + "</SecJud>" +
                                                                       "<SubSecJud>" + Numsubsecao + "</SubSecJud>" +
                                                                       Dtcassacao + Dtconcessao + "</MedJudic>";
                                                        }

                                                        string ReporMovi = dataMovimento.Rows[xx][11].ToString().Trim();
                                                        string Tpconta = dataMovimento.Rows[xx][12].ToString().Trim();
                                                        string Subtpconta = dataMovimento.Rows[xx][13].ToString().Trim();
                                                        string Tpnumconta = dataMovimento.Rows[xx][14].ToString().Trim();
                                                        string Numconta = dataMovimento.Rows[xx][15].ToString().Trim();
                                                        string Tprela = dataMovimento.Rows[xx][16].ToString().Trim();
                                                        string Intermed = "";

                                                        if (Tprela.Equals("4"))
                                                        {
                                                            string TpnImeduto = "";

                                                            if (!dataMovimento.Rows[xx][19].ToString().Trim().Replace(",", "")
                                                                .Replace(" ", "").Equals(""))
                                                            {
                                                                TpnImeduto = "<GIIN>" +
                                                                             dataMovimento.Rows[xx][19].ToString().Trim()
                                                                                 .Replace(",", ".")
                                                                                 .Replace(" ", "") + "</GIIN>";
                                                            }

                                                            string TpnIntermed = dataMovimento.Rows[xx][20].ToString().Trim();
                                                            string NInter_med = dataMovimento.Rows[xx][21].ToString().Trim()
                                                                .Trim()
                                                                .Replace(",", "")
                                                                .Replace(".", "")
                                                                .Replace("-", "")
                                                                .Replace("/", "")
                                                                .Replace(" ", "");

                                                            Intermed = "<Intermediario>" + TpnImeduto +
                                                                       "<tpNI>" + TpnIntermed + "</tpNI>" +
                                                                       "<NIIntermediario>" + NInter_med +
                                                                       "</NIIntermediario></Intermediario>";
                                                        }

                                                        string Numtitular = dataMovimento.Rows[xx][22].ToString().Trim();

                                                        string Dtencerramento = dataMovimento.Rows[xx][23].ToString().Trim()
                                                            .Replace("/", "")
                                                            .Replace(" ", "");
                                                        Dtencerramento = Dtencerramento.Equals("")
                                                            ? ""
                                                            : "<dtEncerramentoConta>" +
                                                              Dtencerramento.Substring(4, 4) + "-" +
                                                              Dtencerramento.Substring(2, 2) + "-" +
                                                              Dtencerramento.Substring(0, 2) + "</dtEncerramentoConta>";

                                                        string Fundo = "";

                                                        if (Subtpconta.Equals("301") || Subtpconta.Equals("302") ||
                                                            Subtpconta.Equals("303"))
                                                        {
                                                            string GIINPat = "";

                                                            if (!dataMovimento.Rows[xx][26].ToString().Trim().Replace(",", "")
                                                                .Replace(" ", "").Equals(""))
                                                            {
                                                                GIINPat = "<GIIN>" +
                                                                          dataMovimento.Rows[xx][26].ToString().Trim()
                                                                              .Replace(",", ".")
                                                                              .Replace(" ", "") + "</GIIN>";
                                                            }

                                                            string CNPJPat = dataMovimento.Rows[xx][27].ToString().Trim()
                                                                .Replace(",", "")
                                                                .Replace(".", "")
                                                                .Replace("-", "")
                                                                .Replace("/", "")
                                                                .Replace(" ", "");

                                                            Fundo = "<Fundo>" + GIINPat + "<CNPJ>" + CNPJPat +
                                                                    "</CNPJ></Fundo>";
                                                        }

                                                        string Totcredit = dataMovimento.Rows[xx][28].ToString().Trim().Replace("-", "");
                                                        string Totaldebit = dataMovimento.Rows[xx][29].ToString().Trim().Replace("-", "");
                                                        string Totcreditom = dataMovimento.Rows[xx][30].ToString().Trim().Replace("-", "");
                                                        string Totaldebitom = dataMovimento.Rows[xx][31].ToString().Trim().Replace("-", "");
                                                        string Valorultdia = dataMovimento.Rows[xx][32].ToString().Trim();


                                                        SqlDataMovimento = "Select * From pagacumulado Where id_movimento = '" +
                                                                           dataMovimento.Rows[xx][0].ToString() + "'";
                                                        DataTable dataPagAcum = new DataTable();
                                                        dataPagAcum = conn.executeQuery(SqlDataMovimento);

                                                        string PagoAcum = "<PgtosAcum>";

                                                        if (dataPagAcum.Rows.Count > 0)
                                                        {
                                                            for (int x = 0; x < dataPagAcum.Rows.Count; x++)
                                                            {
                                                                PagoAcum = PagoAcum + "<tpPgto>" +
                                                                           dataPagAcum.Rows[x][4].ToString().Trim() + "</tpPgto>";
                                                            }
                                                        }
                                                        else
                                                        {
                                                            PagoAcum += "<tpPgto>999</tpPgto>";
                                                        }

                                                        string TotPago = dataMovimento.Rows[xx][33].ToString();

                                                        PagoAcum = PagoAcum + "<totPgtosAcum>" + TotPago + "</totPgtosAcum></PgtosAcum>";

                                                        textoMov = textoMov + "<Conta>" + MedJudic + "<infoConta>" +
                                                                   "<Reportavel><Pais>" + ReporMovi + "</Pais></Reportavel>" +
                                                                   "<tpConta>" + Tpconta + "</tpConta>" +
                                                                   "<subTpConta>" + Subtpconta + "</subTpConta>" +
                                                                   "<tpNumConta>" + Tpnumconta + "</tpNumConta>" +
                                                                   "<numConta>" + Numconta + "</numConta>" +
                                                                   "<tpRelacaoDeclarado>" + Tprela + "</tpRelacaoDeclarado>" +
                                                                   Intermed +
                                                                   "<NoTitulares>" + Numtitular + "</NoTitulares>" + Dtencerramento +
                                                                   Fundo +
                                                                   "<BalancoConta>" +
                                                                   "<totCreditos>" + Totcredit + "</totCreditos>" +
                                                                   "<totDebitos>" + Totaldebit + "</totDebitos>" +
                                                                   "<totCreditosMesmaTitularidade>" + Totcreditom +
                                                                   "</totCreditosMesmaTitularidade>" +
                                                                   "<totDebitosMesmaTitularidade>" + Totaldebitom +
                                                                   "</totDebitosMesmaTitularidade>" +
                                                                   "<vlrUltDia>" + Valorultdia + "</vlrUltDia>" +
                                                                   "</BalancoConta>" +
                                                                   PagoAcum +
                                                                   "</infoConta></Conta>";
                                                    }
                                                }


                                                SqlDataMovimento = "Select * From cambio Where id_declarado = '" + idDecla +
                                                                   "' and anomes = '" + anomesXML + "' and geradoXML = 'NAO'";
                                                DataTable dataCambio = new DataTable();
                                                dataCambio = conn.executeQuery(SqlDataMovimento);

                                                string textoCambio = "";
                                                if (dataCambio.Rows.Count > 0)
                                                {
                                                    for (int xx = 0; xx < dataCambio.Rows.Count; xx++)
                                                    {
                                                        string idMovimento = dataCambio.Rows[xx][0].ToString().Trim();
                                                        string SqlUpdate = "Update cambio set idevento = '" + id_evento +
                                                                           "', geradoXML = 'SIM' where id = " + idMovimento;
                                                        conn.executeCommand(SqlUpdate);


                                                        string Numprocjud = dataCambio.Rows[xx][5].ToString().Trim();
                                                        string Numvara = dataCambio.Rows[xx][6].ToString().Trim();
                                                        string Numsecao = dataCambio.Rows[xx][7].ToString().Trim();
                                                        string Numsubsecao = dataCambio.Rows[xx][8].ToString().Trim();
                                                        string Dtcassacao = dataCambio.Rows[xx][9].ToString().Trim()
                                                            .Replace("/", "")
                                                            .Replace(" ", "");
                                                        Dtcassacao = Dtcassacao.Equals("")
                                                            ? ""
                                                            : "<dtConcessao>" +
                                                              Dtcassacao.Substring(4, 4) + "-" +
                                                              Dtcassacao.Substring(2, 2) + "-" +
                                                              Dtcassacao.Substring(0, 2) + "</dtConcessao>";

                                                        string Dtconcessao = dataCambio.Rows[xx][10].ToString().Trim()
                                                            .Replace("/", "")
                                                            .Replace(" ", "");
                                                        Dtconcessao = Dtconcessao.Equals("")
                                                            ? ""
                                                            : "<dtCassacao>" +
                                                              Dtconcessao.Substring(4, 4) + "-" +
                                                              Dtconcessao.Substring(2, 2) + "-" +
                                                              Dtconcessao.Substring(0, 2) + "</dtCassacao>";

                                                        string MedJudic = "";
                                                        if (!Numprocjud.Equals(""))
                                                        {
                                                            MedJudic = "<MedJudic><NumProdJud>" + Numprocjud + "</NumProdJud>" +
                                                                       "<Vara>" + Numvara + "</Vara>" +
                                                                       "<SecJud>" + Numsecao + "</SecJud>" +
                                                                       "<SubSecJud>" + Numsubsecao + "</SubSecJud>" +
                                                                       Dtcassacao + Dtconcessao + "</MedJudic>";
                                                        }

                                                        string Totcompra = dataCambio.Rows[xx][11].ToString().Trim();
                                                        string Totvenda = dataCambio.Rows[xx][12].ToString().Trim();
                                                        string Tottransf = dataCambio.Rows[xx][13].ToString().Trim();


                                                        textoCambio = textoCambio = "<Cambio>" + MedJudic + "<totCompras>" + Totcompra +
                                                                                    "</totCompras>" +
                                                                                    "<totVendas>" + Totvenda + "</totVendas>" +
                                                                                    "<totTransferencias>" + Tottransf +
                                                                                    "</totTransferencias></Cambio>";
                                                    }
                                                }

                                                conteudoXML = conteudoXML + "<mesCaixa>" +
                                                              "<anoMesCaixa>" + anomesXML.Replace("/", "") + "</anoMesCaixa>" +
                                                              "<movOpFin>" + textoMov + textoCambio +
                                                              "</movOpFin>" +
                                                              "</mesCaixa>" +
                                                              "</evtMovOpFin>" +
                                                              "</eFinanceira>" +
                                                              "</evento>" +
                                                              "</eventos>" +
                                                              "</loteEventosAssincrono>";
                                            }

                                            XmlDocument doc = new XmlDocument();
                                            doc.LoadXml(conteudoXML);

                                            doc.Save(caminhoM + "\\movimento_" + txtDeclarado.Text + "_" +
                                                     txtAno.Text.Replace("/", "") + "_" + motorFechar.ToString() + "_" +
                                                     System.DateTime.Now.ToString().Replace("/", "").Replace(":", "") + ".xml");

                                            SqlDataMovimento = "Update controle set movimento = " + id_evento + " where id_declarante = " + id_declarante;
                                            conn.executeCommand(SqlDataMovimento);
                                        }
                                    }
                                }
                            }
                        }


                        montaControle();

                        MessageBox.Show("Processo finalizado.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }
    }
}
