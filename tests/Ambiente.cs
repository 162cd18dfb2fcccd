/*
 * What every test shares: the program's config.txt beside the runner (the program reads it beside
 * Application.ExecutablePath), the schema efinanceira on the local MariaDB created by the program's
 * own view_geracaoDB, and Mensagens, which answers the program's message boxes and keeps their
 * text so that a test can read what the user would have seen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using efinanceira.classe;
using MySql.Data.MySqlClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace efinanceira.Tests
{
    public static class Ambiente
    {
        public static readonly string Pasta = Path.GetDirectoryName(Application.ExecutablePath);
        public const string Config = "127.0.0.1;efinanceira;efinanceira;efinanceira;MYSQL";
        private static bool pronto;

        /// <summary>config.txt written and the tables created once per run, on an empty schema.</summary>
        public static void Prepara()
        {
            if (pronto) return;
            File.WriteAllText(Path.Combine(Pasta, "config.txt"), new Crypt().Encrypt(Config));
            Sql("DROP DATABASE IF EXISTS efinanceira");
            using (var form = new view.view_geracaoDB())
                Mensagens.Captura(() => form.CriaTabelas());
            pronto = true;
        }

        /// <summary>An empty folder under the temporary folder (what an earlier run left there is removed).</summary>
        public static string PastaVazia(string nome)
        {
            string pasta = Path.Combine(Path.GetTempPath(), nome);
            if (Directory.Exists(pasta)) Directory.Delete(pasta, true);
            Directory.CreateDirectory(pasta);
            return pasta;
        }

        /// <summary>A statement on the test server, outside the program (set-up and checks).</summary>
        public static object Sql(string sql)
        {
            using (var c = new MySqlConnection("Server=127.0.0.1;Uid=efinanceira;Pwd=efinanceira;Database=mysql"))
            {
                c.Open();
                return new MySqlCommand(sql, c).ExecuteScalar();
            }
        }

        public static object Valor(string sql) => Sql("USE efinanceira; " + sql);

        /// <summary>Sets one of the program's settings (efinanceira.exe.config) for this run, e.g. a server on 127.0.0.1.</summary>
        public static void Ajusta(string nome, object valor)
        {
            var t = typeof(Crypt).Assembly.GetType("efinanceira.Properties.Settings");
            ((System.Configuration.ApplicationSettingsBase)t.GetProperty("Default").GetValue(null))[nome] = valor;
        }

        /// <summary>Calls a private member of a form (a handler) as the form's control would.</summary>
        public static object Invoca(object alvo, string metodo, params object[] args)
        {
            var m = alvo.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { return m.Invoke(alvo, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>Pumps the UI thread (async handlers and workers resume on it) until pronto holds.</summary>
        public static void Espera(Func<bool> pronto, int segundos = 150)
        {
            DateTime fim = DateTime.Now.AddSeconds(segundos);
            while (!pronto() && DateTime.Now < fim)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(pronto(), "tempo esgotado");
        }

        /// <summary>Runs acao closing the program's forms of these types as they open (the list acao gets).</summary>
        public static List<Form> Fecha(Action<List<Form>> acao, params string[] tipos)
        {
            var fechados = new List<Form>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (tipos.Contains(f.GetType().Name) && f.Visible && !fechados.Contains(f)) { fechados.Add(f); f.Close(); }
            };
            timer.Start();
            try { acao(fechados); }
            finally { timer.Stop(); timer.Dispose(); }
            return fechados;
        }

        public static T Campo<T>(object alvo, string nome) => (T)Membro(alvo, nome).GetValue(alvo);

        /// <summary>Sets a private field of a form, as the dialog that fills it would.</summary>
        public static void Define(object alvo, string nome, object valor) => Membro(alvo, nome).SetValue(alvo, valor);

        private static FieldInfo Membro(object alvo, string nome)
        {
            for (var t = alvo.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(nome, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null) return f;
            }
            throw new MissingFieldException(nome);
        }
    }

    /// <summary>Answers the message boxes shown while an action runs (Yes / OK) and keeps their text.</summary>
    public static class Mensagens
    {
        public static List<string> Captura(Action acao, DialogResult resposta = DialogResult.Yes)
        {
            var textos = new List<string>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().Name != "MessageBoxForm") continue;
                    var campo = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    textos.Add(campo?.GetValue(f) as string ?? f.Text);
                    f.DialogResult = Responde(f, resposta);
                }
            };
            timer.Start();
            try { acao(); }
            finally { timer.Stop(); timer.Dispose(); }
            return textos;
        }

        // A box without the wanted button (OK only) is answered with OK.
        private static DialogResult Responde(Form f, DialogResult resposta)
        {
            var botoes = f.GetType().GetField("msgbox_buttons", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f);
            if (botoes is MessageBoxButtons b && b == MessageBoxButtons.OK) return DialogResult.OK;
            return resposta;
        }
    }
}
