using System;
using System.Collections.Generic;

namespace DALNOVAN.IO
{
    /// <summary>
    /// Raised once a transmission has ended, whatever its outcome.
    /// </summary>
    public delegate void ComChannelEotEventHandler(object sender, ComChannelEotResultEventArgs e);
    public delegate void ComChannelErrorEventHandler(object sender, ComChannelErrorEventArgs e);
    /// <summary>
    /// Raised when data is received; the plain EventArgs carries no payload.
    /// </summary>
    public delegate void ComChannelRxEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Result of a finished transmission
    /// </summary>
    public enum ComEotResult
    {
        /// <summary>
        /// Success means the whole command list was sent; TransmissionAborted follows
        /// AbortTransmission, and Failed covers other stops.
        /// </summary>
        Success,
        TransmissionAborted,
        Failed,
    }

    /// <summary>
    /// Errors reported by a communication channel
    /// </summary>
    public enum ComError
    {
        RxTimeOut,
    }

    enum EthScanResult
    {
        Success,
        Error,
    }

    interface IBroadcastDevResponseParser
    {
        /// <summary>
        /// parse the response of a device to a broadcast request
        /// </summary>
        bool Parse(string broadcastResponse);

        /// <summary>
        /// Holds the result of the last Parse call that returned true.
        /// </summary>
        BroadcastDevResponseEventArgs Response { get; }
    }

    /// <summary>
    /// Communication channel used to send a command list to a device
    /// </summary>
    public interface IComChannel
    {
        IComSource ComSource { get; set; }

        /// <summary>
        /// SequCount and CurSequIndex give transmission progress as a current index out of a total.
        /// </summary>
        int SequCount { get; }
        int CurSequIndex { get; }

        bool Connect();
        void Disconnect();

        /// <summary>
        /// Set ComSource and call Connect before starting; the outcome is reported through Eot.
        /// </summary>
        bool StartTransmission();
        bool AbortTransmission();

        event ComChannelErrorEventHandler ReportError;
        event ComChannelEotEventHandler Eot;
        event ComChannelRxEventHandler Rx;
    }

    /// <summary>
    /// Source of the commands that are sent by a communication channel
    /// </summary>
    public interface IComSource
    {
        List<ComSourceItem> CmdList();

        /// <summary>
        /// Appended to each command sent; a reply counts as complete when it ends in any of the
        /// RxEndOfTelegram strings.
        /// </summary>
        string TxEndOfTelegram();
        string[] RxEndOfTelegram();

        /// <summary>
        /// Returns whether the response is acceptable for cmd.
        /// </summary>
        bool ResponseHandler(string response, string cmd);
    }
}
