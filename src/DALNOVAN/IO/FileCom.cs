/*
 * Implements a communication channel that writes a command sequence to a file instead of sending
 * it to a device. Connect creates or truncates the file at FilePath. StartTransmission then writes
 * the ComSource's commands one after another, each followed by the source's end-of-telegram text,
 * encoded in code page 437. Each write is started with BeginWrite, and its completion callback
 * passes an empty response to the source's ResponseHandler and starts the next write. The chain
 * therefore continues on callback threads until the list runs out, an abort is seen or a write
 * fails, and each of these ends with Eot.
 */
using System;
using System.Text;
using System.IO;
using System.Linq;

namespace DALNOVAN.IO
{
    internal class FileCom : IComChannel, IDisposable
    {        
        /// <summary>
        /// Code page 437 turns each character of a command into one byte in the file.
        /// </summary>
        const int CODE_PAGE = 437;        
             
        public string FilePath { get; set; }
                
        private bool _disposed;
        private FileStream _fileStream;        
        private IComSource _comSource;
        private bool _abortTx;
        /// <summary>
        /// Index of the next item to take; it is incremented when the item is fetched, before its
        /// write completes, and is exposed as CurSequIndex.
        /// </summary>
        private int _writeCount;
        /// <summary>
        /// Holds the command most recently fetched so WriteAsyncDone can pass it to
        /// ResponseHandler.
        /// </summary>
        private string _cmd;
        /// <summary>
        /// Blocks a second StartTransmission while a chain is running; OnEot clears it.
        /// </summary>
        private bool _inProgress;
        private int _sequCount;

        public FileCom()
        {
            
        }

        /// <summary>
        /// FileMode.Create creates the file or truncates an existing one, and FileShare.None keeps
        /// others from opening it; any exception yields false. _disposed is reset so a later
        /// Dispose closes this new stream.
        /// </summary>
        private bool OpenFile(string filePath)
        {
            FilePath = filePath;
            _disposed = false;

            bool success = false;
            
            try
            {
                _fileStream = new FileStream(filePath,
                                             FileMode.Create,
                                             FileAccess.Write,
                                             FileShare.None);
                success = true;
            }
            catch (Exception)
            {
                
            }
            finally
            {
                if (!success && _fileStream != null)
                {
                    _fileStream.Close();
                }
            }

            return success;
        }

        public IComSource ComSource
        {
            get
            {
                return _comSource;
            }

            set
            {
                _comSource = value;
                // A snapshot taken at assignment; later changes to the source's list are not
                // reflected in SequCount.
                _sequCount = (_comSource != null && _comSource.CmdList() != null)
                                 ? _comSource.CmdList().Count()
                                 : 0;
            }
        }

        public int SequCount
        {
            get
            {
                return _sequCount;
            }
        }

        public int CurSequIndex
        {
            get
            {
                return _writeCount;
            }
        }

        public bool Connect()
        {
            // FilePath must be set beforehand.
            return OpenFile(FilePath);
        }

        public void Disconnect()
        {
            Dispose();
        }

        /// <summary>
        /// Returns false when the file is not open, no source is set or a chain is already running;
        /// otherwise it resets the index and abort flag and starts the first write.
        /// </summary>
        public bool StartTransmission()
        {
            if (_fileStream == null)
            {
                return false;
            }
            
            if (_comSource == null)
            {
                return false;
            }

            if (_inProgress)
            {
                return false;
            }

            _inProgress = true;
            _writeCount = 0;
            _abortTx = false;
            ContinueWriting();
            return true;
        }

        public bool AbortTransmission()
        {
            // Only sets the flag; it takes effect when ContinueWriting next runs, after the write
            // in progress completes.
            _abortTx = true;
            return true;
        }
        
        public event ComChannelErrorEventHandler ReportError;
        public event ComChannelEotEventHandler Eot;
        public event ComChannelRxEventHandler Rx;

        private void OnReportError(ComChannelErrorEventArgs e)
        {
            var handler = ReportError;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnEot(ComChannelEotResultEventArgs e)
        {
            // Cleared before the handlers run, so a handler can start a new transmission.
            _inProgress = false;
            var handler = Eot;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnRx()
        {
            var handler = Rx;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Both conditions must hold, and _disposed is set only when a stream was actually closed.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_disposed & disposing)
            {
                if (_fileStream != null)
                {
                    _fileStream.Close();
                    _fileStream = null;
                    _disposed = true;
                }
            }
        }

        /// <summary>
        /// Called once from StartTransmission and then from each write callback, so each item is
        /// written only after the previous one has finished.
        /// </summary>
        private void ContinueWriting()
        {
            if (_abortTx)
            {
                OnEot(new ComChannelEotResultEventArgs(ComEotResult.TransmissionAborted));
                return;
            }

            int delay;
            byte[] buffer = GetComSourceNextItem(out delay);
            
            if (buffer != null)
            {
                WriteAsync(buffer, delay);
            }
            else
            {                
                OnEot(new ComChannelEotResultEventArgs(ComEotResult.Success));
            }
        }

        private byte[] GetComSourceNextItem(out int delay)
        {
            delay = 0;

            // A null or empty list yields null, which ContinueWriting reports as a successful Eot
            // without writing anything.
            if (_comSource.CmdList() == null || _comSource.CmdList().Count == 0)
            {
                return null;
            }

            if (_writeCount >= _comSource.CmdList().Count)
            {
                return null;
            }
            
            delay = _comSource.CmdList()[_writeCount].Delay;
            _cmd = _comSource.CmdList()[_writeCount].Content;          
            // For example, content "ABC" followed by a one-character end text produces 4 bytes.
            byte[] buffer = Encoding.GetEncoding(CODE_PAGE).GetBytes(_cmd + _comSource.TxEndOfTelegram());
            _writeCount++;
            return buffer;
        }

        private void WriteAsync(byte[] buffer, int delay)
        {
            // The stream is passed as state, so the callback ends the write on the same stream
            // that started it.
            _fileStream.BeginWrite(buffer, 0, buffer.Length, WriteAsyncDone, _fileStream);
        }

        /// <summary>
        /// Any exception from EndWrite, ResponseHandler or the next step stops the chain with an
        /// aborted Eot.
        /// </summary>
        private void WriteAsyncDone(IAsyncResult ar)
        {
            FileStream fileStream = (FileStream)ar.AsyncState;

            try
            {
                fileStream.EndWrite(ar);
                _comSource.ResponseHandler(string.Empty, _cmd);
                ContinueWriting();
            }                      
            catch (Exception)
            {
                // Errors set the abort flag and end the transmission with Eot. No further write
                // follows, and ReportError is not raised from here.
                AbortTransmission();
                OnEot(new ComChannelEotResultEventArgs(ComEotResult.TransmissionAborted));
            }
        }
    }
}
