using efinanceira.view;
using System;
using System.IO;
using System.Windows.Forms;

namespace efinanceira
{
    static class Program
    {
        /// <summary>
        /// Ponto de entrada principal para o aplicativo.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var appDir = Path.GetDirectoryName(Application.ExecutablePath);
            var configFile = appDir + @"\config.txt";
            
            if (!File.Exists(configFile))
            {
                var dadosmysql = new view.view_dadosmysql();
                dadosmysql.atualiza = false;
                dadosmysql.ShowDialog();
      

                if (dadosmysql.libera)
                {
                    var geracaoDB = new view.view_geracaoDB();
                    geracaoDB.ShowDialog();
                    Application.Run(new view.view_principal());
                }
            }
            else
            {
                var geracaoDB = new view.view_geracaoDB();
                geracaoDB.ShowDialog();
                Application.Run(new view.view_principal());
            }
        }         
        
    }
}
