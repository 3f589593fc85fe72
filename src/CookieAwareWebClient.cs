/*
 * Makes every HTTP request from this WebClient share one CookieContainer, so cookies from earlier
 * responses are sent on later requests; redirects are followed.
 */
using System;
using System.Net;

public sealed class CookieAwareWebClient : WebClient
{
	public CookieContainer Cookies = new CookieContainer();

	[System.Security.SecuritySafeCritical]
	public CookieAwareWebClient()
	{
	}

	protected override WebRequest GetWebRequest(Uri address)
	{
		WebRequest request = base.GetWebRequest(address);
		// Requests that are not HTTP are returned as built, without cookies.
		if (request is HttpWebRequest)
		{
			(request as HttpWebRequest).CookieContainer = this.Cookies;
			(request as HttpWebRequest).AllowAutoRedirect = true;
		}
		return request;
	}
}
