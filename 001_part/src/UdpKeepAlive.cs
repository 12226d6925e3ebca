using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Timers;

public sealed partial class UdpKeepAlive {
	private int port;
	private bool isRunning = false;
	private Dictionary<short, IPEndPoint> endPoints = null;
	private UdpClient client;
	private object syncRoot;
	private long lastActivity;
	private System.Timers.Timer timer;
	public UdpKeepAlive(int port) {
		this.port = port;
		syncRoot = new object();
		// The timer fires every 30000 ms (30 seconds) and repeats because AutoReset is true, but
		// it stays off until Enabled is set elsewhere.
		timer = new System.Timers.Timer(30000.0);
		timer.AutoReset = true;
		timer.Enabled = false;
		timer.Elapsed += new ElapsedEventHandler(hb);
	}
}
