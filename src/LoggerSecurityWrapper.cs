/*
 * Declares calls into the native LoggerSecurity.dll that carry out the challenge-response
 * handshake run before the update query. Callers allocate the byte arrays and StringBuilder
 * message holders beforehand, and the native calls fill them. A client run calls
 * GetClientChallengeMessage first, sends that output to the service, then passes the service's
 * reply to ClientProcessServerResponseStateLess with the same message builder. The server-side and
 * name-lookup functions use the same marshaling conventions.
 */
namespace Elnerex.CheckUpdate.Client
{
    using System.Text;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Holds no state: every member is an extern static bound on first call, so a missing DLL or
    /// export shows up as an exception at that call, which CheckUpdateClient catches and turns into
    /// false.
    /// </summary>
    public static class LoggerSecurityWrapper
    {
        /// <summary>
        /// The entry point is a decorated native symbol, and ExactSpelling stops the runtime from
        /// trying name variants, so the string must match the export exactly. The I1 return maps a
        /// one-byte native bool rather than a four-byte one. The SizeConst values record the
        /// lengths of the challenge buffers.
        /// </summary>
        [DllImport("LoggerSecurity.dll",
                   CharSet = CharSet.Unicode, EntryPoint = "?ServerProcessClientRequestStateLess@CmjHandShake@@SA_NPAE00@Z",
                   CallingConvention = CallingConvention.Cdecl, ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool ServerProcessClientRequestStateLess([MarshalAs(UnmanagedType.LPArray,
                                                                        SizeConst=88)]byte[] clientChallenge,
                                                                        byte[] obfclientChallResponse,
                                                                      [MarshalAs(UnmanagedType.LPArray,
                                                                        SizeConst=144)]byte[] serverChallenge,
                                                                      [MarshalAs(UnmanagedType.LPStr)]
                                                                        StringBuilder orignalMessage);

        /// <summary>
        /// Unlike the stateless form, serverChallenge is passed by ref, so native code receives a
        /// reference to the array variable rather than the array contents alone.
        /// </summary>
        [DllImport("LoggerSecurity.dll",
                   CharSet = CharSet.Unicode, EntryPoint = "?ServerProcessClientRequest@CmjHandShake@@SA_NPAE0AAPAE0@Z",
                   CallingConvention = CallingConvention.Cdecl, ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool ServerProcessClientRequest([MarshalAs(UnmanagedType.LPArray,
                                                                        SizeConst=88)]byte[] clientChallenge,
                                                                         byte[] obfclientChallResponse, ref byte[] serverChallenge,
                                                             [MarshalAs(UnmanagedType.LPStr)]
                                                                        StringBuilder orignalMessage);

        /// <summary>
        /// The explicit LPStr on the message overrides the Unicode CharSet for that parameter, so
        /// the text crosses as single-byte characters; clientResponse is declared with 39 bytes.
        /// </summary>
        [DllImport("LoggerSecurity.dll",
                   CharSet = CharSet.Unicode, EntryPoint = "?AuthenticateClient@CmjHandShake@@SA_NPAE0@Z",
                   CallingConvention = CallingConvention.Cdecl, ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthenticateClient([MarshalAs(UnmanagedType.LPStr)]
                                                                        StringBuilder orignalMessage,
                                                                        [MarshalAs(UnmanagedType.LPArray,
                                                                        SizeConst=39)]byte[] clientResponse);

        /// <summary>
        /// Same shape as AuthenticateClient, but the response buffer is declared with 88 bytes.
        /// </summary>
        [DllImport("LoggerSecurity.dll",
                   CharSet = CharSet.Unicode, EntryPoint = "?AuthenticateClientStateLess@CmjHandShake@@SA_NPAE0@Z",
                   CallingConvention = CallingConvention.Cdecl, ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AuthenticateClientStateLess([MarshalAs(UnmanagedType.LPStr)]
                                                                        StringBuilder orignalMessage,
                                                                        [MarshalAs(UnmanagedType.LPArray,
                                                                        SizeConst=88)]byte[] clientResponse);

        /// <summary>
        /// Has no return value, so there is no failure signal. encryptedMessage has no SizeConst,
        /// so the caller's array length is the only bound; CheckUpdateClient passes 88 bytes and a
        /// builder with capacity 39, then sends both to the service.
        /// </summary>
        [DllImport("LoggerSecurity.dll",
                   CharSet = CharSet.Unicode, EntryPoint = "?GetClientChallengeMessage@CmjHandShake@@SAXPAE0@Z",
                   CallingConvention = CallingConvention.Cdecl, ExactSpelling = true)]
        public static extern void GetClientChallengeMessage([MarshalAs(UnmanagedType.LPStr)] StringBuilder orignalMessage,
                                                            byte[] encryptedMessage);
        /// <summary>
        /// Takes the builder holding the message from GetClientChallengeMessage together with the
        /// server's response and challenge, and returns false when the handshake cannot continue.
        /// </summary>
        [DllImport("LoggerSecurity.dll",
                   CharSet = CharSet.Unicode, EntryPoint = "?ClientProcessServerResponse@CmjHandShake@@SA_NPAE000@Z",
                   CallingConvention = CallingConvention.Cdecl, ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool ClientProcessServerResponse([MarshalAs(UnmanagedType.LPStr)]
                                                                        StringBuilder orignalMessage,
                                        [MarshalAs(UnmanagedType.LPArray,
                                        SizeConst=39)]byte[] serverResponseMessage,
                                        [MarshalAs(UnmanagedType.LPArray,
                                        SizeConst=88)]byte[] serverChallengeMessage,
                                        [MarshalAs(UnmanagedType.LPArray,
                                        SizeConst=39)]byte[] clientResponseMessage);

        /// <summary>
        /// This is the form CheckUpdateClient uses, with buffers of 39, 160 and 104 bytes; it
        /// checks the server's reply lengths before the call, and a false result ends the check
        /// with no update reported.
        /// </summary>
        [DllImport("LoggerSecurity.dll",
                   CharSet = CharSet.Unicode, EntryPoint = "?ClientProcessServerResponseStateLess@CmjHandShake@@SA_NPAE000@Z",
                   CallingConvention = CallingConvention.Cdecl, ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool ClientProcessServerResponseStateLess([MarshalAs(UnmanagedType.LPStr)]
                                                                        StringBuilder orignalMessage,
                                        [MarshalAs(UnmanagedType.LPArray,
                                        SizeConst = 39)]byte[] serverResponseMessage,
                                        [MarshalAs(UnmanagedType.LPArray,
                                        SizeConst = 160)]byte[] serverChallengeMessage,
                                        [MarshalAs(UnmanagedType.LPArray,
                                        SizeConst = 104)]byte[] clientResponseMessage);

        //GetServerResponseNodeName
        [DllImport("LoggerSecurity.dll",
                   CharSet = CharSet.Ansi, EntryPoint = "?GetServerResponseNodeName@CmjHandShake@@SAXPAE@Z",
                   CallingConvention = CallingConvention.Cdecl, ExactSpelling = true)]
        public static extern void GetServerResponseNodeName([MarshalAs(UnmanagedType.LPStr)] StringBuilder nodeName);

        /// <summary>
        /// Like the other name getters, this uses the Ansi CharSet and fills a caller-sized
        /// builder, so the builder's capacity must be large enough for the returned name.
        /// </summary>
        [DllImport("LoggerSecurity.dll",
                   CharSet = CharSet.Ansi, EntryPoint = "?GetServerMessageNodeName@CmjHandShake@@SAXPAE@Z",
                   CallingConvention = CallingConvention.Cdecl, ExactSpelling = true)]
        public static extern void GetServerMessageNodeName([MarshalAs(UnmanagedType.LPStr)] StringBuilder nodeName);

        /// <summary>
        /// Fills fileNameHdr in place and returns nothing, following the same pattern as the
        /// node-name getters above.
        /// </summary>
        [DllImport("LoggerSecurity.dll",
                   CharSet = CharSet.Ansi, EntryPoint = "?GetFileNameHdr@CmjHandShake@@SAXPAE@Z",
                   CallingConvention = CallingConvention.Cdecl, ExactSpelling = true)]
        public static extern void GetFileNameHdr([MarshalAs(UnmanagedType.LPStr)] StringBuilder fileNameHdr);

    }
}
