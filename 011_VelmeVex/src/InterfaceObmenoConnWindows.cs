/*
 * Declares the WCF contracts that the named-pipe hosts expose. IConnService serves applications,
 * and IConnCallback is its duplex callback, carrying received data, status and exit notices back
 * to them. IConnMonitorService and IConnMonitorCallback serve a monitor that watches
 * registrations, connections and traffic. Operations marked IsOneWay return to the caller without
 * waiting for the service, while the request-reply ones block until the service returns.
 */
using System;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Security.Permissions;
using System.Collections.Generic;
using VelmeVex.Properties;
using obmeno.Util;

namespace VelmeVex
{
    [ServiceContract(CallbackContract = typeof(IConnCallback))]
    public interface IConnService
    {
        /// <summary>
        /// Being one-way, Connect never returns a result; its outcome reaches the caller later
        /// through IConnCallback.Info or Exception.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void Connect(string application, string IPaddress, int port, string id, int timeElapseLimit, eClientType clientType);

        [OperationContract]
        bool Disconnect(out string detailMessage, string id);

        [OperationContract]
        bool Reconnect(out string detailMessage, string id);

        /// <summary>
        /// Being one-way, Send returns at once, and write failures are only logged by the service
        /// and never reach the caller.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void Send(string Id, byte[] Data, int dataLen);

        /// <summary>
        /// Returns the id, formed as application_address_port, that Connect, Send and Disconnect
        /// then expect.
        /// </summary>
        [OperationContract]
        bool Subscribe(out string id, string application, string IPaddress, int port);

        [OperationContract]
        bool Unsubscribe(string id);

        [OperationContract(IsOneWay = true)]
        void StayAlive();

        [OperationContract]
        bool Connected(string id);

        [OperationContract]
        void Exit();

        [OperationContract]
        void Logging(bool log);

        [OperationContract]
        void User(string user);

        [OperationContract(IsOneWay = true)]
        void Info(string id, eInfoType infoType, eClientType clientType, string message);
    }

    /// <summary>
    /// Defines the members of a WCF service contract's callback.
    /// </summary>
    public interface IConnCallback
    {
        [OperationContract(IsOneWay = true)]
        void DataReceived(string id, byte[] data, int nrDataBytes, eClientType clientType);

        [OperationContract(IsOneWay = true)]
        void DataReceivedFrom2nd(string id, byte[] data, int nrDataBytes);

        [OperationContract(IsOneWay = true)]
        void Info(string id, eInfoType infoType, eClientType clientType, string message);

        [OperationContract(IsOneWay = true)]
        void Exception(string id, string message);

        [OperationContract(IsOneWay = true)]
        void Exit();
    }

    [ServiceContract(CallbackContract = typeof(IConnMonitorCallback))]
    public interface IConnMonitorService
    {
        [OperationContract]
        List<string> ListClients();

        [OperationContract]
        bool Subscribe(string id);

        [OperationContract]
        bool Unsubscribe(string id);

        [OperationContract(IsOneWay = true)]
        void StayAlive();
    }
    public interface IConnMonitorCallback
    {
        [OperationContract(IsOneWay = true)]
        void NewClientRegistered(string id);

        [OperationContract(IsOneWay = true)]
        void ClientConnected(string id);

        [OperationContract(IsOneWay = true)]
        void ClientDisconnected(string id);

        [OperationContract(IsOneWay = true)]
        void ClientReconnected(string id, string message);

        [OperationContract(IsOneWay = true)]
        void DataReceived(string id, byte[] data, int nrDataBytes);

        [OperationContract(IsOneWay = true)]
        void clearRecvTextbox();
    }
}
