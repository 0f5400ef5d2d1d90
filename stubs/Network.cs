// Stand-in for the engine's networking (UnityEngine.Network, NetworkView) with no transport: this
// peer becomes a server or a client at once and gets the matching callback; the RPCs that views
// send are kept for the host to read and deliver.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum NetworkPeerType { Disconnected, Server, Client }
	public enum RPCMode { Server, Others }

	[AttributeUsage (AttributeTargets.Method)]
	public sealed class RPC : Attribute
	{
	}

	public struct NetworkPlayer
	{
		public string ipAddress
		{
			get { return "127.0.0.1"; }
		}
	}

	public sealed class SentRpc
	{
		public NetworkView view;
		public string name;
		public RPCMode mode;
		public object[] args;
	}

	public static class Network
	{
		public static NetworkPeerType peerType { get; private set; }
		internal static string connectedTo;

		public static NetworkPlayer player
		{
			get { return new NetworkPlayer (); }
		}

		public static void InitializeServer (int connections, int listenPort, bool useNat)
		{
			peerType = NetworkPeerType.Server;
			Host.Broadcast ("OnServerInitialized");
		}

		public static void Connect (string IP, int remotePort)
		{
			peerType = NetworkPeerType.Client;
			connectedTo = IP + ":" + remotePort;
			Host.Broadcast ("OnConnectedToServer");
		}

		public static void Disconnect ()
		{
			Disconnect (200);
		}

		public static void Disconnect (int timeout)
		{
			if (peerType == NetworkPeerType.Disconnected)
				return;
			peerType = NetworkPeerType.Disconnected;
			connectedTo = null;
			Host.Broadcast ("OnDisconnectedFromServer");
		}

		internal static void Reset ()
		{
			peerType = NetworkPeerType.Disconnected;
			connectedTo = null;
		}
	}

	public class NetworkView : Behaviour
	{
		// Views made on this peer are its own; the host marks those of other players.
		public bool isMine = true;

		public void RPC (string name, RPCMode mode, params object[] args)
		{
			Host.rpcs.Add (new SentRpc { view = this, name = name, mode = mode, args = args });
		}
	}
}
