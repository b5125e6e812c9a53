/*
 * Lets one process per sanitized ID act as the listener while later processes forward text to it.
 * The constructor derives the mutex and pipe names from the ID, and only the process that creates
 * the mutex opens the pipe server. Each connection is read line by line, and every line raises
 * OnPipeCmdEvent on the asynchronous callback thread. After that the pipe is disposed and a fresh
 * server is opened. Other processes call NamedPipeClientSendCmd to deliver their text.
 */
#undef TRACE

#region Using Directives

using System;
using System.Security.AccessControl;
using System.IO;
using System.IO.Pipes;
using System.Security.Principal;
using System.Text;
using System.Threading;

#endregion

namespace ZenveNo.Infrastructure
{
    /// <summary>
    /// Carries one received line to handlers of OnPipeCmdEvent.
    /// </summary>
    public class PipeCmdEventArgs : EventArgs
    {
        public PipeCmdEventArgs(string myData) { _data = myData; }

        private readonly string _data;
        public string Data { get { return _data; } }
    }

    public class SingleInstance
    {
        private readonly string _pipeName;
        private readonly string _sharedMutexName;
        private readonly object _readLineLock;
        private NamedPipeServerStream _pipeInStream;
        private bool _firstInstance;
        private Mutex _sharedMutex;

        public event PipeCmdDelegate OnPipeCmdEvent;

        public SingleInstance(string appID)
        {
            _readLineLock = new object();

            // The ID is uppercased, spaces are dropped, invalid file-name characters are removed
            // and the result is cut to 50 characters, so "My App:1" becomes "MYAPP1" and the pipe
            // is "Pipe_MYAPP1".
            string idstr = appID.ToUpper().Replace(" ", string.Empty);
            idstr = string.Join("", idstr.Split(Path.GetInvalidFileNameChars()));
            idstr = idstr.Substring(0, Math.Min(idstr.Length, 50));

            _pipeName = "Pipe_" + idstr;
            _sharedMutexName = "Mutex_" + idstr;

            if (AcquireMutex())
            {
                StartThread();
            }
        }

        ~SingleInstance()
        {
            if (_pipeInStream != null)
            {
                _pipeInStream.Dispose();
            }
        }

        /// <summary>
        /// The mutex is created only on the first call, so later calls return the cached result
        /// instead of re-testing ownership.
        /// </summary>
        internal bool AcquireMutex()
        {
            if (_sharedMutex == null)
            {
                // The out value is true only when this call created the mutex, and that flag
                // decides whether this instance listens.
                _sharedMutex = new Mutex(true, _sharedMutexName, out _firstInstance);
                GC.KeepAlive(_sharedMutex);
            }
            return _firstInstance;
        }

        private void StartThread()
        {
            // The network-service account is denied read/write, and the current user, when known,
            // gets full control.
            SecurityIdentifier networkSid = new SecurityIdentifier(WellKnownSidType.NetworkServiceSid, null);

            PipeSecurity pipeSecurity = new PipeSecurity();

            PipeAccessRule aceAll = new PipeAccessRule(networkSid, PipeAccessRights.ReadWrite, AccessControlType.Deny);
            pipeSecurity.AddAccessRule(aceAll);

            SecurityIdentifier currentUser = WindowsIdentity.GetCurrent().User;
            if (currentUser != null)
            {
                aceAll = new PipeAccessRule(currentUser, PipeAccessRights.FullControl, AccessControlType.Allow);
                pipeSecurity.AddAccessRule(aceAll);
            }

            // With a single server instance, other clients wait in Connect until a new server is
            // opened after this connection.
            _pipeInStream = new NamedPipeServerStream(_pipeName, PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 0, 0, pipeSecurity);
            _pipeInStream.BeginWaitForConnection(OnConnection, _pipeInStream);
        }

        private void OnConnection(IAsyncResult ar)
        {
            try
            {
                _pipeInStream.EndWaitForConnection(ar);

                if (!_pipeInStream.IsConnected)
                {
                    return;
                }                

                // Read it (stop other instances from trying to send while reading)                
                lock (_readLineLock)
                {
                    StreamReader sr = new StreamReader(_pipeInStream);
                    // Lines are read until the client closes its end, so one connection can
                    // deliver several commands.
                    while (!sr.EndOfStream)
                    {
                        string cmdLine = sr.ReadLine();

                        var cmdLineEvent = OnPipeCmdEvent;
                        if (cmdLineEvent != null) cmdLineEvent(new PipeCmdEventArgs(cmdLine));
                    }
                }
            }
            catch (ObjectDisposedException)
            {
                // A disposed stream ends listening without opening a new server.
                return;
            }
            catch (Exception)
            {
            }
            finally
            {
                _pipeInStream.Dispose();
            }

            // Listen again - use new pipe server
            StartThread();
        }

        public bool NamedPipeClientSendCmd(string cmd)
        {
            try
            {
                // Connect waits up to 3000 ms and throws on timeout, which makes the method return
                // false.
                using (NamedPipeClientStream pipeClient = new NamedPipeClientStream(".", _pipeName, PipeDirection.Out))
                {
                    pipeClient.Connect(3000);
                    // No newline is appended, so the server's ReadLine gets the text when the
                    // client closes. Text with embedded newlines arrives as several events.
                    byte[] cmdBytes = Encoding.UTF8.GetBytes(cmd);
                    pipeClient.Write(cmdBytes, 0, cmdBytes.Length);
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
