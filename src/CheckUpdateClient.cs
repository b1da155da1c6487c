namespace Elnerex.CheckUpdate.Client
{
    using System;
    using System.Text;
    using System.ServiceModel;
    using System.ServiceModel.Description;
    using Elnerex.CheckUpdate.Client.CheckUpdateService;
    using System.Runtime.InteropServices;

    //
    // Disclaimer:
    // In order to get .NET library containing CheckUpdate.WebService service interface working
    // we have to do following steps:
    // 1) Paste all generated WSDL classes (.Net code) into Reference.cs file
    // 2) Add namespace directive for WSDL generated code: namespace Elnerex.CheckUpdate.Client.CheckUpdateService {
    //    to Reference.cs file
    // 3) Add namespace directive per entire Reference.cs file. This time we also change access
    //    specifier from default "public" to "internal"
    // 
    // As a result
    //    Internal scope of Reference.cs content allows us to avoid any publicly visible namespace conflicts,
    //    since CheckUpdate library will provide the only public API in a form of the COM DLL
    //    
    // If somebody would regenerate Refence.cs, add Elnerex.CheckUpdate.Client.CheckUpdateService namespace
    // directive and mark all existing classes with "internal" scope the build process is expected to succeed.
    //
    // Per community members responses, the solution described above was not officially recommended and already
    // was labeled "hack".
    // Some other solutions were considered, but there are no "cleaner" ways to bind to WSDL interface, because
    // all bindings are already defined with "internal" class scope.
    //
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    [ProgId("MmCheckUpdateClient.1")]
    [Guid("9C7E9CA7-ADC1-40e0-9686-0AB9B8C7FCB9")]
    public class CheckUpdateClient : IDisposable, ICheckUpdateClient
    {
        /// <summary>
        /// COM activation needs a public parameterless constructor.
        /// </summary>
        public CheckUpdateClient()
        {
        }

        #region IDisposable Members
        /// <summary>
        /// The client holds no unmanaged state, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion

        /// <summary>
        /// Returns false on empty input, a short or failed handshake, or any exception, so callers
        /// cannot tell "no update" from an error.
        /// </summary>
        public bool IsProductUpdateAvailable(string URL, string userGUID, string productGUID)
        {
            bool outValue = false;
            StringBuilder obfOriginalMessageStringBuilder = new StringBuilder(39);
            byte[] clientChallengeMessage = new byte[88];
            byte[] serverResponse = new byte[39];
            byte[] obfClientChallengeResponse = new byte[104];
            byte[] serverChallenge = new byte[160];
            // Buffer sizes must match the native handshake's fixed sizes: 88 for the client
            // challenge, 104 for the client response, 160 for the server challenge, and 39 for the
            // server response and original message.
            CheckUpdateServiceSoapClient CheckUpdateService = null;

            try
            {
                // A null URL or productGUID passes this check, then throws in the try block and is
                // reported as false.
                if (URL == string.Empty || productGUID == string.Empty)
                    return outValue;

                #region Work with WSDL
                BasicHttpBinding binding = new BasicHttpBinding();

                binding.Name = "CheckUpdateServiceSoap";
                binding.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;

                // Transport security is chosen only when the URL contains "https:" in any case;
                // any other scheme gets no security.
                if (URL.ToUpper().Contains("HTTPS:"))
                    binding.Security.Mode = BasicHttpSecurityMode.Transport;
                else
                    binding.Security.Mode = BasicHttpSecurityMode.None;

                #pragma warning disable 168
                // This Uri, like baseAddress and contractDescriptor, is never used afterwards, but
                // constructing it makes a malformed URL throw and return false.
                Uri url = new Uri(URL);
                #pragma warning restore 168

                Uri baseAddress = new Uri(URL);
                ContractDescription contractDescriptor = new ContractDescription("CheckUpdateServiceSoap", "CheckUpdateService.CheckUpdateServiceSoap");
                EndpointAddress endpointAddress = new EndpointAddress(URL);

                // CheckUpdate service client created
                CheckUpdateService =
                    new CheckUpdateServiceSoapClient(binding, endpointAddress);
                #endregion

                #region Dance with Handshake library
                // Handshake: the beginning

                // Initialize all the necessary buffers for the hand shaking...
                LoggerSecurityWrapper.GetClientChallengeMessage(obfOriginalMessageStringBuilder,
                                                                        clientChallengeMessage);

                // Handshake: server response and server challenge

                CheckUpdateService.AuthenticateClient(clientChallengeMessage, ref serverResponse,
                                                                                ref serverChallenge);

                // The native call reads a fixed 39 and 160 bytes, so a null or shorter reply from
                // the service is rejected before it is marshalled.
                if (serverResponse == null || serverResponse.Length < 39 ||
                    serverChallenge == null || serverChallenge.Length < 160)
                    return outValue;


                // Handshake: Second Client response returned to server

                // Client processess and constructs response back to the server...
                if (LoggerSecurityWrapper.ClientProcessServerResponseStateLess(
                                                    obfOriginalMessageStringBuilder, serverResponse,
                                                    serverChallenge, obfClientChallengeResponse) == false)
                    return outValue;
                #endregion

                // The service gets the original message and the client response from the same
                // handshake, so both must come from one GetClientChallengeMessage call.
                // The result is only assigned after every handshake step succeeds, so any early
                // exit or exception leaves it false.
                outValue = CheckUpdateService.IsProductUpdateAvailable(
                                    obfClientChallengeResponse, obfOriginalMessageStringBuilder.ToString(), productGUID, userGUID);
            }
            catch (Exception)
            {
            }
            finally
            {
                // Each call opens its own service client: release its channel on every path.
                // Abort, unlike Close, does not throw on a faulted channel.
                if (CheckUpdateService != null)
                    CheckUpdateService.Abort();
            }

            return outValue;
        }
    }
}
