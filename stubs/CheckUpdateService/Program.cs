// Stand-in for the CheckUpdate web service (SOAP 1.1, namespace http://Elnerex.org/), which can't be
// had here. It serves the generated contract of Reference.cs at the loopback address given on its
// command line, does the server half of the handshake through LoggerSecurityWrapper, and answers that
// a product has an update when the client is authenticated and the product GUID is listed in
// products.txt beside it, one GUID a line.
namespace Elnerex.CheckUpdate.Client.CheckUpdateService
{
    using System;
    using System.IO;
    using System.Linq;
    using System.ServiceModel;
    using System.Text;
    using System.Threading;

    internal class CheckUpdateServiceStandIn : CheckUpdateServiceSoap
    {
        private static readonly string ProductsFile =
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "products.txt");

        public HelloWorldResponse HelloWorld(HelloWorldRequest request)
        {
            Console.WriteLine("HelloWorld");
            return new HelloWorldResponse(new HelloWorldResponseBody("Hello World"));
        }

        public AuthenticateClientResponse AuthenticateClient(AuthenticateClientRequest request)
        {
            // The native side reads a fixed 88 bytes.
            byte[] clientChallenge = request.Body.clientChallengeMessage ?? new byte[0];
            Array.Resize(ref clientChallenge, 88);
            byte[] serverResponse = new byte[39];
            byte[] serverChallenge = new byte[160];
            StringBuilder originalMessage = new StringBuilder(39);

            LoggerSecurityWrapper.ServerProcessClientRequestStateLess(clientChallenge, serverResponse,
                                                                      serverChallenge, originalMessage);
            Console.WriteLine("AuthenticateClient message={0}", originalMessage);
            return new AuthenticateClientResponse(new AuthenticateClientResponseBody(serverResponse, serverChallenge));
        }

        public IsProductUpdateAvailableResponse IsProductUpdateAvailable(IsProductUpdateAvailableRequest request)
        {
            IsProductUpdateAvailableRequestBody body = request.Body;
            // The native side reads a fixed 104 bytes.
            byte[] clientResponse = body.clientResponse ?? new byte[0];
            Array.Resize(ref clientResponse, 104);

            bool answer = LoggerSecurityWrapper.AuthenticateClientStateLess(
                              new StringBuilder(body.originalMessage ?? string.Empty, 39), clientResponse) &&
                          File.ReadAllLines(ProductsFile).Any(line =>
                              string.Equals(line.Trim(), body.productID, StringComparison.OrdinalIgnoreCase));
            Console.WriteLine("IsProductUpdateAvailable product={0} user={1} answer={2}",
                              body.productID, body.userID, answer);
            return new IsProductUpdateAvailableResponse(new IsProductUpdateAvailableResponseBody(answer));
        }

        private static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: mono CheckUpdateService.exe http://127.0.0.1:8731/CheckUpdateService.asmx");
                return 2;
            }

            ServiceHost host = new ServiceHost(typeof(CheckUpdateServiceStandIn), new Uri(args[0]));
            host.AddServiceEndpoint(typeof(CheckUpdateServiceSoap), new BasicHttpBinding(), "");
            host.Open();
            Console.WriteLine("Listening on {0}", args[0]);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
