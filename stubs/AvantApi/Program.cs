// Starts the Avant2 stand-in: AvantApi <port> <data folder>; it serves until it is stopped.
using System;
using System.Threading;

namespace AvantApi
{
    public class Program
    {
        public static void Main(string[] args)
        {
            ServidorAvant servidor = new ServidorAvant(int.Parse(args[0]), args[1]);
            servidor.Iniciar();
            Console.WriteLine("Avant2 stand-in listening on http://localhost:{0}/ with {1}", args[0], args[1]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
