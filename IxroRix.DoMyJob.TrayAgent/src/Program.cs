using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IxroRix.Design;
using IxroRix.DoMyJob.Framework.Functions;
using IxroRix.DoMyJob.Framework.Objects;

namespace IxroRix.DoMyJob.TrayAgent
{
    /// <summary>
    /// DoMyJob's TrayAgent: takes each job id that comes over the request pipe, starts the job's file
    /// with its parameters and answers on the answer pipe. Its tray menu ends it.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("Beenden", null, (sender, e) => Application.Exit());
            IxroRixContextMenuStrip.setMenustripDesign(menu, new Padding(0), new Point(16, 16));
            NotifyIcon trayIcon = new NotifyIcon { Icon = SystemIcons.Application, Text = "IxroRix DoMyJob TrayAgent", ContextMenuStrip = menu, Visible = true };

            new Thread(() =>
            {
                while (true)
                {
                    string id = pipeCommunication.PipeServer("IxroRix.DoMyJob.RequestPipe");
                    string answer;
                    try
                    {
                        AufgabenObjekt job = datenbank.getJob(new Guid(id));
                        doStartApplication.StartApplication(job.DateiAusfuehrenPfad, job.DateiAusfuehrenParameter);
                        answer = "Datei gestartet: " + job.DateiAusfuehrenPfad;
                    }
                    catch (Exception ex)
                    {
                        answer = "Aufgabe " + id + " nicht gestartet: " + ex.Message;
                    }
                    // The scheduler sends without listening, so the answer waits on a thread of its own.
                    new Thread(() => pipeCommunication.PipeClient("IxroRix.DoMyJob.AnswerPipe", answer)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();

            Application.Run();
            trayIcon.Visible = false;
            // The pipe threads of pipeCommunication are foreground threads and may still wait.
            Environment.Exit(0);
        }
    }
}
