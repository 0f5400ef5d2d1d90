using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

/// <summary>
/// Auto Connect's ear: from the moment it is added it listens for a server's UDP datagram on its
/// port (ConnectGui's listenPort), and RecIP becomes the sender's address. It stays null until a
/// datagram comes. The socket is closed when the component is destroyed.
/// </summary>
[Serializable]
public class UDPListener : MonoBehaviour
{
	public int listenPort = 25000;
	public string RecIP;
	private UdpClient Receiver;
	
	public virtual void Awake()
	{
		this.Receiver = new UdpClient(this.listenPort);
		this.Receiver.BeginReceive(this.Received, null);
	}
	
	private void Received(IAsyncResult result)
	{
		IPEndPoint sender = null;
		try
		{
			this.Receiver.EndReceive(result, ref sender);
			this.RecIP = sender.Address.ToString();
		}
		catch (ObjectDisposedException)
		{
			// The socket was closed before anything came.
		}
	}
	
	public virtual void OnDestroy()
	{
		this.Receiver.Close();
	}
}
