// Stand-in for wdi-simple.exe, an outside Windows program that installs a USB driver
// for a device. It installs nothing: it reads the options WDIExecutor passes and prints them
// with its current directory.
using System;
using System.IO;

static class Program
{
    static int Main(string[] args)
    {
        string vid = null, pid = null, type = null;
        for (var i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "-v") vid = args[i + 1];
            else if (args[i] == "-p") pid = args[i + 1];
            else if (args[i] == "-t") type = args[i + 1];
        }
        Console.WriteLine("wdi-simple: vid={0} pid={1} type={2} dir={3}", vid, pid, type, Directory.GetCurrentDirectory());
        return 0;
    }
}
