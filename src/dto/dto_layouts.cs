/*
 * Holds one record of ninety-two string values, each behind a property that passes straight to its
 * private field. Every value is a string, unlike dto_movimento and dto_fechamento, which store
 * some values as double, so any numeric or date handling belongs to the code that fills or reads
 * the object. No constructor or initializer sets anything, so every property is null until
 * assigned. The class enforces no relation between its values.
 */
namespace efinanceira.dto
{
    public class dto_layouts
    {
        /// <summary>
        /// The field list opens with id, codigo_aux and codigo. Unlike most other classes here, no
        /// Id_declarante field ties this record to another one.
        /// </summary>
        private string id;
        private string codigo_aux;
        private string codigo;
        private string nome;
        /// <summary>
        /// From cnpjdeclad to paisnd the names share a trailing d. The class treats them no
        /// differently from the rest, so the grouping is by name only.
        /// </summary>
        private string cnpjdeclad;
        private string tpnid;
        private string numnid;
        private string tpdeclad;
        private string numnifd;
        private string paisnifd;
        private string nomed;
        private string dtnascd;
        private string ended;
        private string paised;
        private string paisrd;
        private string paisnd;
        /// <summary>
        /// The next run, from tpnim to totpagm, shares a trailing m. It holds two number pairs of
        /// its own, Tpnim/Numnim and Tpniim/Numniim.
        /// </summary>
        private string tpnim;
        private string numnim;
        private string anomesm;
        private string paisrm;
        private string tpcontam;
        private string tpsubcontam;
        private string numcontam;
        private string relacaom;
        private string numtitm;
        /// <summary>
        /// Dtfecham is a string, so its date format is set by whoever fills it.
        /// </summary>
        private string dtfecham;
        private string tpniim;
        private string numniim;
        private string cnpjpartm;
        private string totcredm;
        private string totdebm;
        private string totcredmm;
        private string totdebmm;
        private string valvultm;
        private string totpagm;
        /// <summary>
        /// The run from tpnic to tottransfc ends in c, and the run from tpnip to tpplanop ends in
        /// p. Each run has its own Tpni and Numni pair, separate from the pairs in the d and m
        /// runs.
        /// </summary>
        private string tpnic;
        private string numnic;
        private string anomesc;
        private string totcompc;
        private string totvendac;
        private string tottransfc;
        private string tpnip;
        private string numnip;
        private string anomesp;
        private string numpropp;
        private string numprocep;
        private string tpprodp;
        private string opctribp;
        private string tpplanop;
        /// <summary>
        /// The four sd fields, Sdiniprip, Sdinirenp, Sdfimprip and Sdfimrenp, are strings like
        /// everything else, so no arithmetic on them happens here.
        /// </summary>
        private string sdiniprip;
        private string sdinirenp;
        private string sdfimprip;
        private string sdfimrenp;
        /// <summary>
        /// Fields ending in pa and pr come next. Then cpfcpb to aliqirrfpb end in pb, and indicpp
        /// to valorpp end in pp. Cnpjpp and Cnpbpp differ by one letter and hold separate values.
        /// </summary>
        private string valtotcontrpa;
        private string valtotmanupa;
        private string valpartpfpa;
        private string valpartpjpa;
        private string cnpjpartpa;
        private string valaliqirrfpr;
        private string anoscpr;
        private string valresgpripr;
        private string valresgrendpr;
        private string valirrfpr;
        private string cpfcpb;
        private string codrecpb;
        private string prazopb;
        private string valmesinipb;
        private string valbrutopb;
        private string valirrfpb;
        private string aliqirrfpb;
        private string indicpp;
        private string cnpjpp;
        private string cnpbpp;
        private string valorpp;
        /// <summary>
        /// The remaining fields, from tpnumconta to ndocumentada, share no suffix. Like all the
        /// others, they default to null.
        /// </summary>
        private string tpnumconta;
        private string valliquib;
        private string mespagb;
        private string tpPagAcum;
        private string planofechado;
        private string cnpjplano;
        private string tpplanofechado;
        private string tppartsoc;
        private string tpnome;
        /// <summary>
        /// This tpnif sits apart from numnifd and paisnifd in the d run, and nothing in the class
        /// links them.
        /// </summary>
        private string tpnif;
        private string inddecpropcrs;
        private string motivonotin;
        /// <summary>
        /// Celular and Macadress have the same names as properties on dto_movimento.
        /// dto_movimento's DataAbertura, FormaAbertura, Inatividade and NaoDocumentada have no
        /// property of the same name here, so code that copies between the two classes cannot rely
        /// on matching names for those.
        /// </summary>
        private string dtabertura;
        private string forma;
        private string celular;
        private string macadress;
        private string inativa;
        private string ndocumentada;

        /// <summary>
        /// Every property below is a plain pass-through: the getter returns the field, and the
        /// setter stores the value as given, including null or an empty string.
        /// </summary>
        public string Codigo { get => codigo; set => codigo = value; }
        public string Nome { get => nome; set => nome = value; }
        public string Cnpjdeclad { get => cnpjdeclad; set => cnpjdeclad = value; }
        public string Tpnid { get => tpnid; set => tpnid = value; }
        public string Numnid { get => numnid; set => numnid = value; }
        public string Tpdeclad { get => tpdeclad; set => tpdeclad = value; }
        public string Numnifd { get => numnifd; set => numnifd = value; }
        public string Paisnifd { get => paisnifd; set => paisnifd = value; }
        public string Nomed { get => nomed; set => nomed = value; }
        public string Dtnascd { get => dtnascd; set => dtnascd = value; }
        public string Ended { get => ended; set => ended = value; }
        public string Paised { get => paised; set => paised = value; }
        public string Paisrd { get => paisrd; set => paisrd = value; }
        public string Paisnd { get => paisnd; set => paisnd = value; }
        public string Tpnim { get => tpnim; set => tpnim = value; }
        public string Numnim { get => numnim; set => numnim = value; }
        public string Anomesm { get => anomesm; set => anomesm = value; }
        public string Paisrm { get => paisrm; set => paisrm = value; }
        public string Tpcontam { get => tpcontam; set => tpcontam = value; }
        public string Tpsubcontam { get => tpsubcontam; set => tpsubcontam = value; }
        public string Numcontam { get => numcontam; set => numcontam = value; }
        public string Relacaom { get => relacaom; set => relacaom = value; }
        public string Numtitm { get => numtitm; set => numtitm = value; }
        public string Dtfecham { get => dtfecham; set => dtfecham = value; }
        public string Tpniim { get => tpniim; set => tpniim = value; }
        public string Numniim { get => numniim; set => numniim = value; }
        public string Cnpjpartm { get => cnpjpartm; set => cnpjpartm = value; }
        /// <summary>
        /// Totcredm and Totdebm sit beside Totcredmm and Totdebmm, which differ from them by one
        /// letter. Map each by its full name.
        /// </summary>
        public string Totcredm { get => totcredm; set => totcredm = value; }
        public string Totdebm { get => totdebm; set => totdebm = value; }
        public string Totcredmm { get => totcredmm; set => totcredmm = value; }
        public string Totdebmm { get => totdebmm; set => totdebmm = value; }
        public string Valvultm { get => valvultm; set => valvultm = value; }
        public string Totpagm { get => totpagm; set => totpagm = value; }
        public string Tpnic { get => tpnic; set => tpnic = value; }
        public string Numnic { get => numnic; set => numnic = value; }
        public string Anomesc { get => anomesc; set => anomesc = value; }
        public string Totcompc { get => totcompc; set => totcompc = value; }
        public string Totvendac { get => totvendac; set => totvendac = value; }
        public string Tottransfc { get => tottransfc; set => tottransfc = value; }
        public string Tpnip { get => tpnip; set => tpnip = value; }
        public string Numnip { get => numnip; set => numnip = value; }
        public string Anomesp { get => anomesp; set => anomesp = value; }
        public string Numpropp { get => numpropp; set => numpropp = value; }
        public string Numprocep { get => numprocep; set => numprocep = value; }
        public string Tpprodp { get => tpprodp; set => tpprodp = value; }
        public string Opctribp { get => opctribp; set => opctribp = value; }
        public string Tpplanop { get => tpplanop; set => tpplanop = value; }
        public string Sdiniprip { get => sdiniprip; set => sdiniprip = value; }
        public string Sdinirenp { get => sdinirenp; set => sdinirenp = value; }
        public string Sdfimprip { get => sdfimprip; set => sdfimprip = value; }
        public string Sdfimrenp { get => sdfimrenp; set => sdfimrenp = value; }
        public string Valtotcontrpa { get => valtotcontrpa; set => valtotcontrpa = value; }
        public string Valtotmanupa { get => valtotmanupa; set => valtotmanupa = value; }
        public string Valpartpfpa { get => valpartpfpa; set => valpartpfpa = value; }
        public string Valpartpjpa { get => valpartpjpa; set => valpartpjpa = value; }
        public string Cnpjpartpa { get => cnpjpartpa; set => cnpjpartpa = value; }
        public string Valaliqirrfpr { get => valaliqirrfpr; set => valaliqirrfpr = value; }
        public string Anoscpr { get => anoscpr; set => anoscpr = value; }
        public string Valresgpripr { get => valresgpripr; set => valresgpripr = value; }
        public string Valresgrendpr { get => valresgrendpr; set => valresgrendpr = value; }
        public string Valirrfpr { get => valirrfpr; set => valirrfpr = value; }
        public string Cpfcpb { get => cpfcpb; set => cpfcpb = value; }
        public string Codrecpb { get => codrecpb; set => codrecpb = value; }
        public string Prazopb { get => prazopb; set => prazopb = value; }
        public string Valmesinipb { get => valmesinipb; set => valmesinipb = value; }
        public string Valbrutopb { get => valbrutopb; set => valbrutopb = value; }
        public string Valirrfpb { get => valirrfpb; set => valirrfpb = value; }
        public string Aliqirrfpb { get => aliqirrfpb; set => aliqirrfpb = value; }
        public string Indicpp { get => indicpp; set => indicpp = value; }
        public string Cnpjpp { get => cnpjpp; set => cnpjpp = value; }
        public string Cnpbpp { get => cnpbpp; set => cnpbpp = value; }
        public string Valorpp { get => valorpp; set => valorpp = value; }
        /// <summary>
        /// Id and Codigo_aux appear here, in the middle of the property list, although their fields
        /// are declared first. Look them up by name, not by position.
        /// </summary>
        public string Id { get => id; set => id = value; }
        public string Codigo_aux { get => codigo_aux; set => codigo_aux = value; }
        public string Tpnumconta { get => tpnumconta; set => tpnumconta = value; }
        public string Valliquib { get => valliquib; set => valliquib = value; }
        public string Mespagb { get => mespagb; set => mespagb = value; }
        /// <summary>
        /// TpPagAcum also exists on dto_movimento with the same name and the same string type.
        /// </summary>
        public string TpPagAcum { get => tpPagAcum; set => tpPagAcum = value; }
        public string Planofechado { get => planofechado; set => planofechado = value; }
        public string Cnpjplano { get => cnpjplano; set => cnpjplano = value; }
        public string Tpplanofechado { get => tpplanofechado; set => tpplanofechado = value; }
        public string Tppartsoc { get => tppartsoc; set => tppartsoc = value; }
        public string Tpnome { get => tpnome; set => tpnome = value; }
        public string Tpnif { get => tpnif; set => tpnif = value; }
        /// <summary>
        /// Inddecpropcrs and Motivonotin are stored as given, and no rule in this class ties one to
        /// the other.
        /// </summary>
        public string Inddecpropcrs { get => inddecpropcrs; set => inddecpropcrs = value; }
        public string Motivonotin { get => motivonotin; set => motivonotin = value; }
        public string Dtabertura { get => dtabertura; set => dtabertura = value; }
        public string Forma { get => forma; set => forma = value; }
        public string Celular { get => celular; set => celular = value; }
        public string Macadress { get => macadress; set => macadress = value; }
        public string Inativa { get => inativa; set => inativa = value; }
        public string Ndocumentada { get => ndocumentada; set => ndocumentada = value; }
    }
}
