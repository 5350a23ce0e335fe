using System;

// Does the host's part: each name=value argument becomes a host variable, then the script's Main()
// runs and what it built is printed.
public static class Program
{
    public static void Main(string[] args)
    {
        RMScript script = new RMScript();
        foreach (string arg in args)
        {
            int split = arg.IndexOf('=');
            script.mVariables[arg.Substring(0, split)] = arg.Substring(split + 1);
        }
        script.Main();
        script.WriteRecord(Console.Out);
    }
}
