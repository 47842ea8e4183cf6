/*
 * Runs PlanePoster against a loopback ad server and checks which poster the renderer's _Texture2
 * holds over time. The static constructor picks a free port and aims http_proxy at it before any
 * request, so the poster's downloads reach the server that each test starts with AdServer.Start;
 * Dispose stops it.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using Xunit;

/// <summary>The poster against the ad server stand-in on loopback, reached through http_proxy.</summary>
public class PlanePosterTests : SceneTest, IDisposable
{
	static readonly int port;
	static readonly string posters = Path.Combine(AppContext.BaseDirectory, "posters");
	WebApplication server;

	/// <summary>Set before the first request: HttpClient reads http_proxy once.</summary>
	static PlanePosterTests()
	{
		// Port 0 lets the OS choose a free port; the listener is stopped at once so the server can
		// bind it.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		Environment.SetEnvironmentVariable("http_proxy", $"http://127.0.0.1:{port}");
	}

	public void Dispose() => server?.StopAsync().GetAwaiter().GetResult();

	static PlanePoster Poster()
	{
		PlanePoster poster = Engine.Load<PlanePoster>("Poster", p => { p.RefreshTime = 3; p.connectionRefresTime = 2; });
		poster.gameObject.AddComponent<Renderer>();
		return poster;
	}

	static byte[] Shown(PlanePoster poster) => poster.GetComponent<Renderer>().material.GetTexture("_Texture2")?.data;

	[Fact]
	public void PostersFadeInInTurnAndWrapAClickOpensTheShownOneAndAFailedLoadIsRetried()
	{
		PlanePoster poster = Poster();
		// No server for the first second; loading is retried, and alpha shows fully blended within
		// 4.1 s of the server starting.
		Engine.Run(1);
		Assert.Null(Shown(poster));
		server = AdServer.Start(port, posters);
		Engine.Run(4.1f);
		byte[] alpha = File.ReadAllBytes(Path.Combine(posters, "com.example.alpha.png"));
		Assert.Equal(alpha, Shown(poster));
		Assert.Equal(1, poster.GetComponent<Renderer>().material.GetFloat("_Blend"), 4);
		poster.SendMessage("OnMouseUp");
		Assert.Equal("market://details?id=com.example.alpha", Application.openedURL);

		// Alpha holds for 2 more seconds, beta replaces it within 1.5 s after that, and 4.5 s
		// later the list wraps back to alpha.
		Engine.Run(2);
		Assert.Equal(alpha, Shown(poster));
		Engine.Run(1.5f);
		byte[] beta = File.ReadAllBytes(Path.Combine(posters, "com.example.beta.png"));
		Assert.Equal(beta, Shown(poster));
		Engine.Run(4.5f);
		Assert.Equal(alpha, Shown(poster));

		// While unreachable, the shown poster stays put; once reachable again, beta arrives within
		// 2.1 s.
		Application.internetReachability = NetworkReachability.NotReachable;
		Engine.Run(8);
		Assert.Equal(alpha, Shown(poster));
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Engine.Run(2.1f);
		Assert.Equal(beta, Shown(poster));
	}

	[Fact]
	public void NothingIsRequestedWhileUnreachableTheRetriesGoOnUntilReachableAndAnEmptyListLoadsNothing()
	{
		server = AdServer.Start(port, posters);
		Application.internetReachability = NetworkReachability.NotReachable;
		PlanePoster poster = Poster();
		Engine.Run(5);
		Assert.Null(Shown(poster));
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Engine.Run(3);
		Assert.Equal(File.ReadAllBytes(Path.Combine(posters, "com.example.alpha.png")), Shown(poster));

		server.StopAsync().GetAwaiter().GetResult();
		// An empty poster folder leaves a new poster showing nothing.
		server = AdServer.Start(port, Directory.CreateTempSubdirectory().FullName);
		PlanePoster bare = Poster();
		Engine.Run(5);
		Assert.Null(Shown(bare));
	}
}
