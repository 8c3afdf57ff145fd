// The host's entry point: `host <part>` starts that part (example, game) and reads the player's input from standard input.
using System;
using System.Linq;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1 || !HostSession.Parts.Contains(args[0]))
            {
                Console.Error.WriteLine("Usage: host <" + string.Join("|", HostSession.Parts) + ">");
                return 2;
            }
            var session = new HostSession();
            session.Start(args[0]);
            string line;
            while ((line = Console.In.ReadLine()) != null)
                if (!session.Execute(line)) return 0;
            session.Execute("quit");
            return 0;
        }
    }
}
