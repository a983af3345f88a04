/*
 * Runs a blank form that holds one TimeClock control, and Application.Run keeps the message loop
 * going until the form closes.
 */
using System;
using System.Windows.Forms;

namespace WelreLix.Components.Example
{
    /// <summary>
    ///   示例：窗体中放一个 TimeClock
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Form form = new Form();
            form.Controls.Add(new TimeClock());
            Application.Run(form);
        }
    }
}
