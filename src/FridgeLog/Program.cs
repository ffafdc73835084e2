/*
 * Starts the message loop with the main window and hands it the command-line arguments.
 */
using System;
using System.Windows.Forms;

namespace FridgeLog
{
  static class Program
  {
    [STAThread]
    static void Main(string[] args)
    {
      Application.Run(new Main(args));
    }
  }
}
