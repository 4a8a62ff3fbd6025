using System;
using System.Runtime.InteropServices;

namespace LithiumTester
{
    /// <summary>
    /// The program's start: hands the command line to Module1.main in the C runtime's form.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        static unsafe int Main(string[] args)
        {
            // argv[0] is the program path, then the arguments, each a null-terminated 8-bit string.
            int argc = args.Length + 1;
            sbyte** argv = stackalloc sbyte*[argc + 1];
            argv[0] = (sbyte*)Marshal.StringToHGlobalAnsi(System.Reflection.Assembly.GetExecutingAssembly().Location);
            for (int i = 0; i < args.Length; i++)
            {
                argv[i + 1] = (sbyte*)Marshal.StringToHGlobalAnsi(args[i]);
            }
            argv[argc] = null;
            sbyte** envp = stackalloc sbyte*[1];
            envp[0] = null;
            return Module1.main(argc, argv, envp);
        }
    }
}
