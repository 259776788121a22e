/*
 * Runs the updater form after reading an optional "buffersize=N" argument. Values from 4096 to
 * 65536 replace Global.BufferSize; anything else keeps the default.
 */
using System;
using System.Windows.Forms;

namespace Updater
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if(args!=null && args.Length > 0)
            {
                foreach (string arg in args)
                {
                    // "bufferSize=8192" splits into two parts; RemoveEmptyEntries also turns
                    // "buffersize==8192" into two.
                    var value = arg.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);

                    if (value != null && value.Length == 2)
                    {
                        // The name is lowered first, and only its prefix is matched, so
                        // "BufferSize" and "buffersizeX" both count.
                        if (value[0].ToLower().StartsWith("buffersize") == true)
                        {
                            if (string.IsNullOrEmpty(value[1]) == false)
                            {
                                int result;
                                if (int.TryParse(value[1], out result) == true)
                                {
                                    if (result >= 4096 && result <= 65536)
                                    {
                                        Global.BufferSize = result;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            Application.Run(new Form1());
        }
    }
}
