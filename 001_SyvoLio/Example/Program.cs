using System;
using System.IO;
using SyvoLio;

namespace SyvoLio.Example
{
    /// <summary>
    /// Prints the results document that GestionCalcul.EffectuerTraitement gives for the input XML
    /// file named on the command line, e.g. input.xml beside this program.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: Example <input.xml>");
                return 2;
            }
            Console.WriteLine(new GestionCalcul().EffectuerTraitement(File.ReadAllText(args[0])));
            return 0;
        }
    }
}
