using System;
using System.Net;

/// <summary>
/// A web client without proxy whose requests time out after a fixed delay.
/// </summary>
public sealed class TimeoutWebClient : WebClient {
	/// <summary>
	/// Seven seconds, applied to each request this client creates.
	/// </summary>
	private int timeout = 7000;

	public TimeoutWebClient() {
		// Null proxy skips proxy detection and connects directly.
		Proxy = null;
	}
	protected override WebRequest GetWebRequest(Uri address) {
		WebRequest request = base.GetWebRequest(address);
		request.Timeout = timeout;
		return request;
	}
}
