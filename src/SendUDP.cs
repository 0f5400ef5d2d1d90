using System;
using System.Net.Sockets;
using UnityEngine;

/// <summary>
/// A started server's announcement for Auto Connect: while it is on the object it sends a small
/// datagram every frame to remoteIP (the network's broadcast address unless set) on remotePort,
/// the port that a UDPListener listens on, so listeners hear this machine's address. The socket
/// is closed when the component is destroyed.
/// </summary>
[Serializable]
public class SendUDP : MonoBehaviour
{
	public string remoteIP = "255.255.255.255";
	public int remotePort = 25000;
	private UdpClient Sender;
	
	public virtual void Awake()
	{
		this.Sender = new UdpClient();
		this.Sender.EnableBroadcast = true;
	}
	
	public virtual void Update()
	{
		this.Sender.Send(new byte[] { 1 }, 1, this.remoteIP, this.remotePort);
	}
	
	public virtual void OnDestroy()
	{
		this.Sender.Close();
	}
}
