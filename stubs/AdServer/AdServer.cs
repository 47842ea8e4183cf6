// Stand-in for the ad server that PlanePoster fetches posters from (not rebuilt): a small server on
// 127.0.0.1 only, given a port and a folder of PNG posters. The game reaches it through the setting
// http_proxy=http://127.0.0.1:<port>, so PlanePoster keeps its URLs.
//   GET /android/ad/appposter/appposter.pl?user_id=...  the folder's PNG names without ".png", comma-separated
//   GET /android/ad/appposter/<id>.png                  that file
//   anything else                                      404
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public static class AdServer
{
	public static WebApplication Start(int port, string folder)
	{
		WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
		builder.Logging.ClearProviders();
		builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
		WebApplication app = builder.Build();
		app.MapGet("/android/ad/appposter/appposter.pl", () => string.Join(",", Directory.GetFiles(folder, "*.png").Select(Path.GetFileNameWithoutExtension).Order()));
		app.MapGet("/android/ad/appposter/{file}", (string file) =>
		{
			string path = Path.GetFullPath(Path.Combine(folder, Path.GetFileName(file)));
			return file.EndsWith(".png") && File.Exists(path) ? Results.File(path, "image/png") : Results.NotFound();
		});
		app.Start();
		return app;
	}

	static void Main(string[] args) => Start(int.Parse(args[0]), args[1]).WaitForShutdown();
}
