/*
 * Connects a TcpClient asynchronously with a bounded wait, then serves PolledComChannel's polling
 * loop through non-blocking reads on the NetworkStream; an IOException from Read lands in that
 * loop's catch and ends the transmission.
 */
using System;
using System.IO;
using System.Net.Sockets;

namespace DALNOVAN.IO
{
    /// <summary>
    /// IComChannel over a TCP connection to IpAddress:Port; connecting waits at most
    /// RxContinueTout milliseconds. A connection closed by the device ends the transmission as
    /// Failed.
    /// </summary>
    internal class TcpClientCom : PolledComChannel
    {
        private TcpClient _client;
        private NetworkStream _stream;

        public string IpAddress { get; set; }
        public int Port { get; set; }

        public override bool Connect()
        {
            if (_client != null)
            {
                return false;
            }

            TcpClient client = new TcpClient();
            try
            {
                IAsyncResult ar = client.BeginConnect(IpAddress, Port, null, null);
                // The wait uses RxContinueTout (3000 ms unless changed), so it must be set before
                // Connect; on timeout the pending attempt is dropped by closing the client.
                if (!ar.AsyncWaitHandle.WaitOne(RxContinueTout))
                {
                    client.Close();
                    return false;
                }

                // Throws when the connection was refused; the catch then closes the client and
                // reports false.
                client.EndConnect(ar);
                // Disables Nagle buffering so each short command leaves at once instead of waiting
                // to be combined with later data.
                client.NoDelay = true;
                _stream = client.GetStream();
            }
            catch (Exception)
            {
                client.Close();
                return false;
            }

            _client = client;
            return true;
        }

        public override void Disconnect()
        {
            TcpClient client = _client;
            _client = null;
            if (client != null)
            {
                client.Close();
            }
        }

        protected override bool IsConnected
        {
            get { return _client != null; }
        }

        protected override void Write(byte[] buffer)
        {
            _stream.Write(buffer, 0, buffer.Length);
        }

        protected override int Read(byte[] buffer)
        {
            Socket socket = _client.Client;
            // Reading only when bytes are available keeps Read from blocking the polling thread.
            if (socket.Available > 0)
            {
                return _stream.Read(buffer, 0, buffer.Length);
            }

            // Readable with nothing available means the device closed the connection.
            if (socket.Poll(0, SelectMode.SelectRead))
            {
                throw new IOException("Connection closed");
            }

            return 0;
        }
    }
}
