using System;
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
		timer.Elapsed += new ElapsedEventHandler(CloseWhenIdle);
	}

	/// <summary>
	/// Hands out count distinct numbers below the port, one per player, and starts relaying the
	/// datagrams of the players that carry them.
	/// </summary>
	public List<short> NextValues(int count) {
		List<short> values = new List<short>();
		Random random = new Random();
		lock (syncRoot) {
			endPoints = new Dictionary<short, IPEndPoint>();
			while (values.Count < count) {
				short value = (short)random.Next(1, port);
				if (!endPoints.ContainsKey(value)) {
					endPoints.Add(value, null);
					values.Add(value);
				}
			}
			if (!isRunning) {
				client = new UdpClient(port);
				isRunning = true;
				Thread thread = new Thread(Relay);
				thread.IsBackground = true;
				thread.Start();
			}
			lastActivity = DateTime.UtcNow.Ticks;
			timer.Enabled = true;
		}
		return values;
	}

	/// <summary>
	/// Each datagram starts with the sender's and the receiver's number (two bytes each). The
	/// sender's address is learned from it, and the datagram goes on unchanged to the receiver
	/// once the receiver has been heard from.
	/// </summary>
	private void Relay() {
		while (isRunning) {
			IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
			byte[] data;
			try {
				data = client.Receive(ref remote);
			} catch {
				// The socket was closed by CloseWhenIdle.
				return;
			}
			if (data.Length < 4) {
				continue;
			}
			short from = BitConverter.ToInt16(data, 0);
			short to = BitConverter.ToInt16(data, 2);
			IPEndPoint target = null;
			lock (syncRoot) {
				if (from == to || !endPoints.ContainsKey(from)) {
					continue;
				}
				lastActivity = DateTime.UtcNow.Ticks;
				endPoints[from] = remote;
				endPoints.TryGetValue(to, out target);
			}
			if (target != null) {
				try {
					client.Send(data, data.Length, target);
				} catch {
				}
			}
		}
	}

	/// <summary>
	/// Closes the relay once no player has sent anything for two timer periods.
	/// </summary>
	private void CloseWhenIdle(object sender, ElapsedEventArgs e) {
		lock (syncRoot) {
			if (!isRunning || DateTime.UtcNow.Ticks - lastActivity < TimeSpan.FromMilliseconds(timer.Interval * 2).Ticks) {
				return;
			}
			isRunning = false;
			timer.Enabled = false;
			client.Close();
		}
	}
}
