#pragma warning disable 1591

namespace efinanceira.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://preprod-efinanc.receita.fazenda.gov.br/WsEFinanceira/WsRecepcao.asmx")]
        public string efinanceira_preProducaoWsRecepcao_WsRecepcao {
            get {
                return ((string)(this["efinanceira_preProducaoWsRecepcao_WsRecepcao"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://efinanc.receita.fazenda.gov.br/WsEFinanceira/WsRecepcao.asmx")]
        public string efinanceira_ProducaoWsRecepcao_WsRecepcao {
            get {
                return ((string)(this["efinanceira_ProducaoWsRecepcao_WsRecepcao"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://preprod-efinanc.receita.fazenda.gov.br/WsEFinanceira/WsConsulta.asmx")]
        public string efinanceira_preConsultaWsConsulta_WsConsulta {
            get {
                return ((string)(this["efinanceira_preConsultaWsConsulta_WsConsulta"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://efinanc.receita.fazenda.gov.br/WsEFinanceira/WsConsulta.asmx")]
        public string efinanceira_ConsultaWsConsulta_WsConsulta {
            get {
                return ((string)(this["efinanceira_ConsultaWsConsulta_WsConsulta"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Dsn=efinanceira")]
        public string ConnectionString {
            get {
                return ((string)(this["ConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://preprod-efinanc.receita.fazenda.gov.br/WsEFinanceiraCripto/WsRecepcaoCripto.asmx")]
        public string efinanceira_preProducaoWsRecepcaoCrypto_WsRecepcaoCripto {
            get {
                return ((string)(this["efinanceira_preProducaoWsRecepcaoCrypto_WsRecepcaoCripto"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://efinanc.receita.fazenda.gov.br/WsEFinanceiraCripto/WsRecepcaoCripto.asmx")]
        public string efinanceira_ProducaoWsRecepcaoCrypto_WsRecepcaoCripto {
            get {
                return ((string)(this["efinanceira_ProducaoWsRecepcaoCrypto_WsRecepcaoCripto"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://efinanceira.receita.fazenda.gov.br")]
        public string UrlEfinanceiraProducao {
            get {
                return ((string)(this["UrlEfinanceiraProducao"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://pre-efinanceira.receita.fazenda.gov.br")]
        public string UrlEfinanceiraHomologacao {
            get {
                return ((string)(this["UrlEfinanceiraHomologacao"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("rfb_producao.cer")]
        public string CertificadoRFBProducao {
            get {
                return ((string)(this["CertificadoRFBProducao"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("rfb_homologacao.cer")]
        public string CertificadoRFBHomologacao {
            get {
                return ((string)(this["CertificadoRFBHomologacao"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("pool.ntp.org")]
        public string ServidorHora {
            get {
                return ((string)(this["ServidorHora"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("123")]
        public int PortaServidorHora {
            get {
                return ((int)(this["PortaServidorHora"]));
            }
        }
    }
}

#pragma warning restore 1591
