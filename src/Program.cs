/*
 * Runs a Form5 whose m_type is parsed from the first command-line argument.
 */
using System;
using System.Windows.Forms;

namespace passg {
    static class Program {
        [STAThread]
        static void Main(string[] args) {
            Form5 form=new Form5();
            form.m_type=int.Parse(args[0]);
            Application.Run(form);
        }
    }
}
