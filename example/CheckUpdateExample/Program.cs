namespace Elnerex.CheckUpdate.Client.Example
{
    using System;

    /// <summary>
    /// Asks the update service whether a product has an update, binding through ICheckUpdateClient
    /// as a COM caller does: CheckUpdateExample URL userGUID productGUID
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: mono CheckUpdateExample.exe URL userGUID productGUID");
                return 2;
            }

            using (CheckUpdateClient client = new CheckUpdateClient())
            {
                ICheckUpdateClient checkUpdate = client;
                Console.WriteLine(checkUpdate.IsProductUpdateAvailable(args[0], args[1], args[2]));
            }
            return 0;
        }
    }
}
