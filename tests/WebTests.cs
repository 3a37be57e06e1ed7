/*
 * Builds a ReceiptServer with port 0, maps the receipt host to its Port through WWW_HOSTS, expects
 * Check's refusal, then always stops it and unmaps.
 */
using System;
using Xunit;

public class WebTests : GameTest
{
	[Fact]
	public void ReceiptIsRefusedByTheStandInServer()
	{
		ReceiptServer server = new ReceiptServer(0);
		Environment.SetEnvironmentVariable("WWW_HOSTS", "receipt-server.example=127.0.0.1:" + server.Port);
		try
		{
			Assert.Equal("Receipt : X", ReceiptServer.Check());
		}
		finally
		{
			server.Stop();
			Environment.SetEnvironmentVariable("WWW_HOSTS", null);
		}
	}
}
