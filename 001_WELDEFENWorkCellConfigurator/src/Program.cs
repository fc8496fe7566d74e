using System;
using System.IO;
using System.IO.Pipes;
using System.Windows.Forms;

namespace WELDEFEN.WorkCellConfigurator
{
    static class Program
    {
        /// <summary>
        /// One instance runs: a second launch asks the first to show itself ("SHOW" on the pipe
        /// named after the product) and ends.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                using (var pipe = new NamedPipeClientStream(".", Application.ProductName, PipeDirection.Out))
                {
                    pipe.Connect(500);
                    using (var writer = new StreamWriter(pipe))
                    {
                        writer.WriteLine("SHOW");
                    }
                    return;
                }
            }
            catch (Exception ex) when (ex is TimeoutException || ex is IOException)
            {
                // No instance answers: this one is the first.
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
