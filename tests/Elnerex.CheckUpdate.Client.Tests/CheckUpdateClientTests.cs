/*
 * Tests drive the client through ICheckUpdateClient against SOAP services on free loopback ports.
 * The first test starts the separate service executable under mono and waits for its "Listening"
 * line, then checks a listed and an unlisted product. The other tests host AlwaysUpdateService
 * in-process, which answers true to every update check. There, each false result must come from
 * the client itself, refusing bad input, an absent service or a spoiled handshake reply.
 */
namespace Elnerex.CheckUpdate.Client.Tests
{
    using System;
    using System.Diagnostics;
    using System.Net;
    using System.Net.Sockets;
    using System.ServiceModel;
    using System.Text;
    using System.Threading;
    using Elnerex.CheckUpdate.Client.CheckUpdateService;
    using Xunit;

    public class CheckUpdateClientTests
    {
        private const string User = "11111111-2222-3333-4444-555555555555";
        // Listed in stubs/CheckUpdateService/products.txt.
        private const string ListedProduct = "3F2504E0-4F89-11D3-9A0C-0305E82C3301";

        [Fact]
        public void AnswersWhetherTheServiceListsTheProduct()
        {
            // A fresh port per test keeps one test's host from colliding with another's.
            string url = FreeLoopbackUrl();
            ManualResetEvent listening = new ManualResetEvent(false);
            ProcessStartInfo start = new ProcessStartInfo("mono", "CheckUpdateService.exe " + url);
            // The relative CheckUpdateService.exe argument is resolved against this directory, so
            // the service executable must sit beside the test assembly.
            start.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            start.UseShellExecute = false;
            // Redirecting output lets the handler below watch for the service's "Listening" line,
            // which it prints only after its host is open.
            start.RedirectStandardOutput = true;

            using (Process service = Process.Start(start))
            {
                service.OutputDataReceived += (sender, e) =>
                {
                    if (e.Data != null && e.Data.StartsWith("Listening"))
                        listening.Set();
                };
                service.BeginOutputReadLine();
                try
                {
                    // The wait is capped at 60 seconds; if it times out, the finally block still
                    // kills the process.
                    Assert.True(listening.WaitOne(60000), "the service stand-in did not start");
                    ICheckUpdateClient client = new CheckUpdateClient();
                    Assert.True(client.IsProductUpdateAvailable(url, User, ListedProduct));
                    Assert.False(client.IsProductUpdateAvailable(url, User, "00000000-0000-0000-0000-000000000001"));
                }
                finally
                {
                    // Killing in finally stops a failed assertion from leaving the service process
                    // running and holding its port.
                    service.Kill();
                }
            }
        }

        [Fact]
        public void RefusesEmptyOrMalformedInputAndAnAbsentService()
        {
            string url = FreeLoopbackUrl();
            ICheckUpdateClient client = new CheckUpdateClient();
            // A no-op hook leaves the handshake reply unaltered.
            using (HostAlwaysUpdate(url, reply => { }))
            {
                // This true answer shows the host and handshake work, so the false answers that
                // follow come from the arguments alone.
                Assert.True(client.IsProductUpdateAvailable(url, User, ListedProduct));
                Assert.False(client.IsProductUpdateAvailable(url, User, string.Empty));
                Assert.False(client.IsProductUpdateAvailable(string.Empty, User, ListedProduct));
                Assert.False(client.IsProductUpdateAvailable("not a URL", User, ListedProduct));
            }
            // Disposing the host closed it, so nothing listens on this URL any more.
            Assert.False(client.IsProductUpdateAvailable(url, User, ListedProduct));
        }

        [Fact]
        public void RefusesAHandshakeReplyThatIsShortOrDoesNotFit()
        {
            string url = FreeLoopbackUrl();
            ICheckUpdateClient client = new CheckUpdateClient();
            // A null server challenge makes the reply short.
            using (HostAlwaysUpdate(url, reply => reply.serverChallenge = null))
                Assert.False(client.IsProductUpdateAvailable(url, User, ListedProduct));
            // Flipping the lowest bit of the last byte (index 38 of 39) makes the server response
            // not fit the handshake.
            using (HostAlwaysUpdate(url, reply => reply.serverResponse[38] ^= 1))
                Assert.False(client.IsProductUpdateAvailable(url, User, ListedProduct));
        }

        /// <summary>
        /// The port is released before the caller binds it, so another process could take it in
        /// between.
        /// </summary>
        private static string FreeLoopbackUrl()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return "http://127.0.0.1:" + port + "/CheckUpdateService.asmx";
        }

        private static ServiceHost HostAlwaysUpdate(string url, Action<AuthenticateClientResponseBody> spoil)
        {
            AlwaysUpdateService.Spoil = spoil;
            ServiceHost host = new ServiceHost(typeof(AlwaysUpdateService), new Uri(url));
            host.AddServiceEndpoint(typeof(CheckUpdateServiceSoap), new BasicHttpBinding(), "");
            host.Open();
            return host;
        }
    }

    /// <summary>
    /// Does the real server half of the handshake, lets a test spoil its reply, and then answers
    /// every update check with true: only the client's own checks can make the answer false.
    /// </summary>
    internal class AlwaysUpdateService : CheckUpdateServiceSoap
    {
        /// <summary>
        /// Static because the host builds service instances from the type alone. The hook from the
        /// latest HostAlwaysUpdate call applies to every host open at that time.
        /// </summary>
        internal static Action<AuthenticateClientResponseBody> Spoil;

        public HelloWorldResponse HelloWorld(HelloWorldRequest request)
        {
            throw new NotSupportedException();
        }

        public AuthenticateClientResponse AuthenticateClient(AuthenticateClientRequest request)
        {
            // Buffer sizes 39 and 160 match those of the separate service program.
            AuthenticateClientResponseBody reply = new AuthenticateClientResponseBody(new byte[39], new byte[160]);
            LoggerSecurityWrapper.ServerProcessClientRequestStateLess(request.Body.clientChallengeMessage,
                reply.serverResponse, reply.serverChallenge, new StringBuilder(39));
            Spoil(reply);
            return new AuthenticateClientResponse(reply);
        }

        public IsProductUpdateAvailableResponse IsProductUpdateAvailable(IsProductUpdateAvailableRequest request)
        {
            return new IsProductUpdateAvailableResponse(new IsProductUpdateAvailableResponseBody(true));
        }
    }
}
