using System;
using System.IO.Ports;

namespace DALNOVAN.IO
{
    /// <summary>
    /// IComChannel over a serial port (8N1, no handshake). Mono never raises DataReceived, so the
    /// reply is polled through BytesToRead and Read.
    /// </summary>
    internal class SerialCom : PolledComChannel
    {
        private SerialPort _port;

        public string PortName { get; set; }
        public int BaudRate { get; set; }

        /// <summary>
        /// Returns false when the port cannot be opened or is already open.
        /// </summary>
        public override bool Connect()
        {
            if (_port != null)
            {
                return false;
            }

            SerialPort port = new SerialPort(PortName, BaudRate, Parity.None, 8, StopBits.One);
            try
            {
                port.Open();
            }
            catch (Exception)
            {
                port.Dispose();
                return false;
            }

            _port = port;
            return true;
        }

        public override void Disconnect()
        {
            SerialPort port = _port;
            _port = null;
            if (port != null)
            {
                port.Close();
            }
        }

        protected override bool IsConnected
        {
            get { return _port != null; }
        }

        protected override void Write(byte[] buffer)
        {
            _port.Write(buffer, 0, buffer.Length);
        }

        protected override int Read(byte[] buffer)
        {
            SerialPort port = _port;
            int count = port.BytesToRead;
            return count > 0 ? port.Read(buffer, 0, Math.Min(count, buffer.Length)) : 0;
        }
    }
}
