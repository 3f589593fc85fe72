/*
 * Extends WebClient so every HTTP request shares one cookie container and follows redirects,
 * keeping cookies across successive calls on the same instance.
 */
using System;
using System.Net;
using System.Security;

public sealed class CookieWebClient : WebClient {
	public CookieContainer CookieContainer = new CookieContainer();
	[SecuritySafeCritical]
	public CookieWebClient() {
	}
	protected override WebRequest GetWebRequest(Uri address) {
		var request = base.GetWebRequest(address);
		if (request is HttpWebRequest httpRequest) {
			httpRequest.CookieContainer = CookieContainer;
			httpRequest.AllowAutoRedirect = true;
		}
	    return request;
	}
}
