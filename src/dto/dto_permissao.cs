/*
 * Holds one user's access settings for the application's menus and buttons, plus the record's own
 * id and the id of the user it belongs to. Every value is a private string field behind a public
 * get/set property that reads or writes it directly, with no checks, conversions or defaults, so a
 * value never set stays null. Entries are grouped by name prefix, as the field summaries show:
 * node7 is a menu, node7_1 a button in it, and node7_1_1 an item under that. What string means
 * granted or denied is left entirely to the code that fills and reads the object.
 */
using System.Web;

namespace efinanceira.dto
{
    /// <summary>
    /// No constructor is declared, so the compiler-supplied parameterless one leaves every field
    /// null until a setter runs. An instance stores what it is given and has no other behaviour.
    /// </summary>
    public class dto_permissao
    {
        /**
        <summary>Id da permissão</summary>
        */
        string id;
        /**
        <summary>Códio do usuário</summary>
        */
        string idUsuario;
        /**
        <summary>Menu Cadastro</summary>
        */
        string node0;
        /**
        <summary>Menu Empregador/Instituição financeira declarante</summary>
        */
        string node1;
        /**
        <summary>Botão Contábil</summary>
        */
        string node1_1;
        /**
        <summary>Botão Operacional</summary>
        */
        string node1_2;
        /**
        <summary>Botão Numeração dos recibos</summary>
        */
        string node1_3;
        /**
        <summary>Botão Status de envio</summary>
        */
        string node1_4;
        /**
        <summary>Menu Cliente / Empregador declarado</summary>
        */
        string node2;
        /**
        <summary>Botão Pessoa Física</summary>
        */
        string node2_1;
        /**
        <summary>Botão Pessoa Jurídica</summary>
        */
        string node2_2;
        /**
        <summary>Botão Leiaute de exportação</summary>
        */
        string node2_3;
        /**
        <summary>Botão Importação de dados</summary>
        */
        string node2_4;
        /**
        <summary>Menu Seguradora</summary>
        */
        string node3;
        /**
        <summary>Botão Pessoa Física</summary>
        */
        string node3_1;
        /**
        <summary>Botão Pessoa Jurídica</summary>
        */
        string node3_2;
        /**
        <summary>Botão Leiaute de exportação</summary>
        */
        string node3_3;
        /**
        <summary>Botão Importação de dados</summary>
        */
        string node3_4;
        /**
        <summary>Menu Função/Filial declarada</summary>
        */
        string node4;
        /**
        <summary>Botão Função</summary>
        */
        string node4_1;
        /**
        <summary>Botão Leiaute de exportação</summary>
        */
        string node4_2;
        /**
        <summary>Botão Fundos</summary>
        */
        string node4_3;
        /**
        <summary>Botão Importação de dados</summary>
        */
        string node4_4;
        /**
        <summary>Menu Usuários</summary>
        */
        string node5;
        /**
        <summary>Botão Manutenção de usuários</summary>
        */
        string node5_1;
        /**
        <summary>Botão Membro do Comitê</summary>
        */
        string node5_2;
        /**
        <summary>Botão Alteração de senha</summary>
        */
        string node5_3;
        /**
        <summary>Botão Membro AD</summary>
        */
        string node5_4;
        /**
        <summary>Menu Movimento</summary>
        */
        string node6;
        /**
        <summary>Botão Controle de movimentação</summary>
        */
        string node6_1;
        /**
        <summary>Botão Massificação</summary>
        */
        string node6_2;
        /**
        <summary>Botão Leiaute de importação / exportação</summary>
        */
        string node6_3;
        /**
        <summary>Botão Recibos de importação</summary>
        */
        string node6_4;
        /**
        <summary>Menu Efinanceira</summary>
        */
        string node7;
        /**
        <summary>Botão Eventos</summary>
        */
        string node7_1;
        /**
        <summary>Botão Declaração da previdência PGBL/VGBL</summary>
        */
        string node7_1_1;
        /**
        <summary>Botão Declaração anual dos resgates de PGBL/VGBL</summary>
        */
        string node7_1_2;
        /**
        <summary>Botão Declaração de conta de classe conjunta VGBL/PGBL</summary>
        */
        string node7_1_3;
        /**
        <summary>Botão Declaração anual dos proprietários de planos VGBL/PGBL</summary>
        */
        string node7_1_4;
        /**
        <summary>Botão Gerar XML</summary>
        */
        string node7_2;
        /**
        <summary>Botão Controle por FI declarada</summary>
        */
        string node7_2_1;
        /**
        <summary>Botão Controle por declarado</summary>
        */
        string node7_2_2;
        /**
        <summary>Botão Controle por identificação</summary>
        */
        string node7_2_3;
        /**
        <summary>Botão Controle por contrato</summary>
        */
        string node7_2_4;
        /**
        <summary>Botão Reprocessar arquivos</summary>
        */
        string node7_3;
        /**
        <summary>Botão Controle por FI declarada</summary>
        */
        string node7_3_1;
        /**
        <summary>Botão Controle por declarado</summary>
        */
        string node7_3_2;
        /**
        <summary>Botão Controle por identificação</summary>
        */
        string node7_3_3;
        /**
        <summary>Botão Controle por contrato</summary>
        */
        string node7_3_4;
        /**
        <summary>Menu Backup/Restore</summary>
        */
        string node8;
        /**
        <summary>Botão Backup Nuvem</summary>
        */
        string node8_1;
        /**
        <summary>Botão Restore Nuvem</summary>
        */
        string node8_2;
        /**
        <summary>Botão Exportar dados</summary>
        */
        string node8_3;
        /**
        <summary>Botão Importar dados</summary>
        */
        string node8_4;
        /**
        <summary>Menu Relatorios</summary>
        */
        string node9;
        /**
        <summary>Menu Logs/Rastros</summary>
        */
        string node10;
        /**
        <summary>Menu Comitê da efinanceira</summary>
        */
        string node11;
        /**
        <summary>Menu Tabelas</summary>
        */
        string node12;
        /**
        <summary>Menu Configurações</summary>
        */
        string node13;
        /**
        <summary>Menu Atualizar</summary>
        */
        string node14;
        /**
        <summary>Botão Atualizações</summary>
        */
        string node15;
        /**
        <summary>Botão Verificar pasta efinanceira da Receita</summary>
        */
        string node16;
        /**
        <summary>Menu Serviços</summary>
        */
        string lgpd;
        /// <summary>
        /// Id uses block-bodied accessors while the rest use expression bodies. Both forms do the
        /// same plain read and write of the backing field.
        /// </summary>
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// Links this permission set to a user by a string. Nothing here checks that the user
        /// exists or that it is unique, so two instances may carry the same user id.
        /// </summary>
        public string IdUsuario
        {
            get => idUsuario;
            set => idUsuario = value;
        }
        /// <summary>
        /// Like every NodeX property below, this stores the string exactly as given, including null
        /// or empty. Node0 has no child entries in this class, so this one value covers the whole
        /// menu.
        /// </summary>
        public string Node0
        {
            get => node0;
            set => node0 = value;
        }
        /// <summary>
        /// Node1 and Node1_1 through Node1_4 form one group by name. Setting the menu's value does
        /// not change its buttons, so each of the five must be set on its own.
        /// </summary>
        public string Node1
        {
            get => node1;
            set => node1 = value;
        }
        public string Node1_1
        {
            get => node1_1;
            set => node1_1 = value;
        }
        public string Node1_2
        {
            get => node1_2;
            set => node1_2 = value;
        }
        public string Node1_3
        {
            get => node1_3;
            set => node1_3 = value;
        }
        public string Node1_4
        {
            get => node1_4;
            set => node1_4 = value;
        }
        /// <summary>
        /// The Node2 group and the Node3 group carry the same four button summaries in the same
        /// order. They are still separate fields, so a button with the same label under two menus
        /// is held and set independently.
        /// </summary>
        public string Node2
        {
            get => node2;
            set => node2 = value;
        }
        public string Node2_1
        {
            get => node2_1;
            set => node2_1 = value;
        }
        public string Node2_2
        {
            get => node2_2;
            set => node2_2 = value;
        }
        public string Node2_3
        {
            get => node2_3;
            set => node2_3 = value;
        }
        public string Node2_4
        {
            get => node2_4;
            set => node2_4 = value;
        }
        public string Node3
        {
            get => node3;
            set => node3 = value;
        }
        public string Node3_1
        {
            get => node3_1;
            set => node3_1 = value;
        }
        public string Node3_2
        {
            get => node3_2;
            set => node3_2 = value;
        }
        public string Node3_3
        {
            get => node3_3;
            set => node3_3 = value;
        }
        public string Node3_4
        {
            get => node3_4;
            set => node3_4 = value;
        }
        /// <summary>
        /// Node4's group has its import button in the fourth slot, as Node2 and Node3 do, but slots
        /// two and three differ (export layout, then Fundos). Code that maps buttons by position
        /// across groups cannot assume one shared order.
        /// </summary>
        public string Node4
        {
            get => node4;
            set => node4 = value;
        }
        public string Node4_1
        {
            get => node4_1;
            set => node4_1 = value;
        }
        public string Node4_2
        {
            get => node4_2;
            set => node4_2 = value;
        }
        public string Node4_3
        {
            get => node4_3;
            set => node4_3 = value;
        }
        public string Node4_4
        {
            get => node4_4;
            set => node4_4 = value;
        }
        /// <summary>
        /// Node5's buttons are plain strings like the rest. They have no link to dto_usuario's
        /// Admin or Ad values, so changing one does not change the other.
        /// </summary>
        public string Node5
        {
            get => node5;
            set => node5 = value;
        }
        public string Node5_1
        {
            get => node5_1;
            set => node5_1 = value;
        }
        public string Node5_2
        {
            get => node5_2;
            set => node5_2 = value;
        }
        public string Node5_3
        {
            get => node5_3;
            set => node5_3 = value;
        }
        public string Node5_4
        {
            get => node5_4;
            set => node5_4 = value;
        }
        /// <summary>
        /// Node6 and its four buttons follow the same one-field-per-entry pattern. None of them is
        /// derived from another.
        /// </summary>
        public string Node6
        {
            get => node6;
            set => node6 = value;
        }
        public string Node6_1
        {
            get => node6_1;
            set => node6_1 = value;
        }
        public string Node6_2
        {
            get => node6_2;
            set => node6_2 = value;
        }
        public string Node6_3
        {
            get => node6_3;
            set => node6_3 = value;
        }
        public string Node6_4
        {
            get => node6_4;
            set => node6_4 = value;
        }
        /// <summary>
        /// Node7 is the only group three levels deep. Node7_1, Node7_2 and Node7_3 each have four
        /// children named by adding _1 to _4, so the Node7 block holds 16 values in all: 1 menu, 3
        /// buttons and 12 items.
        /// </summary>
        public string Node7
        {
            get => node7;
            set => node7 = value;
        }
        public string Node7_1
        {
            get => node7_1;
            set => node7_1 = value;
        }
        public string Node7_1_1
        {
            get => node7_1_1;
            set => node7_1_1 = value;
        }
        public string Node7_1_2
        {
            get => node7_1_2;
            set => node7_1_2 = value;
        }
        public string Node7_1_3
        {
            get => node7_1_3;
            set => node7_1_3 = value;
        }
        public string Node7_1_4
        {
            get => node7_1_4;
            set => node7_1_4 = value;
        }
        /// <summary>
        /// Node7_2_1 to Node7_2_4 share their four summaries with Node7_3_1 to Node7_3_4, but each
        /// set sits under a different parent. Each pair is therefore a distinct permission that
        /// must be set separately.
        /// </summary>
        public string Node7_2
        {
            get => node7_2;
            set => node7_2 = value;
        }
        public string Node7_2_1
        {
            get => node7_2_1;
            set => node7_2_1 = value;
        }
        public string Node7_2_2
        {
            get => node7_2_2;
            set => node7_2_2 = value;
        }
        public string Node7_2_3
        {
            get => node7_2_3;
            set => node7_2_3 = value;
        }
        public string Node7_2_4
        {
            get => node7_2_4;
            set => node7_2_4 = value;
        }
        public string Node7_3
        {
            get => node7_3;
            set => node7_3 = value;
        }
        public string Node7_3_1
        {
            get => node7_3_1;
            set => node7_3_1 = value;
        }
        public string Node7_3_2
        {
            get => node7_3_2;
            set => node7_3_2 = value;
        }
        public string Node7_3_3
        {
            get => node7_3_3;
            set => node7_3_3 = value;
        }
        public string Node7_3_4
        {
            get => node7_3_4;
            set => node7_3_4 = value;
        }
        /// <summary>
        /// Node8 and Node8_1 through Node8_4 are five independent values. Denying the menu here
        /// does not clear or override the stored button values.
        /// </summary>
        public string Node8
        {
            get => node8;
            set => node8 = value;
        }
        public string Node8_1
        {
            get => node8_1;
            set => node8_1 = value;
        }
        public string Node8_2
        {
            get => node8_2;
            set => node8_2 = value;
        }
        public string Node8_3
        {
            get => node8_3;
            set => node8_3 = value;
        }
        public string Node8_4
        {
            get => node8_4;
            set => node8_4 = value;
        }
        /// <summary>
        /// From Node9 to Node14 each entry is a single menu with no sub-items in this class, so one
        /// value covers the whole menu.
        /// </summary>
        public string Node9
        {
            get => node9;
            set => node9 = value;
        }
        public string Node10
        {
            get => node10;
            set => node10 = value;
        }
        public string Node11
        {
            get => node11;
            set => node11 = value;
        }
        public string Node12
        {
            get => node12;
            set => node12 = value;
        }
        public string Node13
        {
            get => node13;
            set => node13 = value;
        }
        public string Node14
        {
            get => node14;
            set => node14 = value;
        }
        /// <summary>
        /// Node15 and Node16 are summarised as buttons yet have names without an underscore
        /// segment. The naming alone therefore does not tell menus from buttons.
        /// </summary>
        public string Node15
        {
            get => node15;
            set => node15 = value;
        }
        public string Node16
        {
            get => node16;
            set => node16 = value;
        }
        /// <summary>
        /// Lgpd is the property over the field whose summary reads Menu Serviços. Code reading that
        /// menu's permission has to use Lgpd, since no property named after the menu exists.
        /// </summary>
        public string Lgpd
        {
            get => lgpd;
            set => lgpd = value;
        }
    }
}
