using System;
using IxroRix.DoMyJob.Framework.Functions;

namespace IxroRix.DoMyJob.xtraDebugConsole
{
    class Program
    {
        static void Main(string[] args)
        {
            Program program = new Program();
            program.StartConsoleDebugging();
        }

        private void StartConsoleDebugging()
        {
            try
            {
                // SetWindowSize throws if either result is not positive or exceeds the largest
                // size; on small screens the window keeps its size and tasking still starts.
                try
                {
                    Console.SetWindowSize(Console.LargestWindowWidth - 100, Console.LargestWindowHeight - 35);
                }
                catch { }
                Console.WriteLine("Debugging starten? Drücken Sie Return (Enter)!");
                Console.ReadLine();
                // Runs only after Enter, so a debugger can be attached first.
                tasking.startTasking(true, true, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine("FEHLER: " + ex.Message.ToString());
            }
        }
    }
}
