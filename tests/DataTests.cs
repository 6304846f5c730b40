/*
 * Checks json's list building from end to end. Program.Data fetches through the loopback wine.com
 * replacement, and its files must equal the bundled Resources lists. Then the bundled wine.txt is
 * swapped for 61 generated lines, and each of the four derived lists must hold all 61. The current
 * folder is switched so that the lists land in a temp folder, and it is restored in finally
 * blocks.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class DataTests
{
	[Fact]
	public void DataStartWritesTheShippedLists()
	{
		App.Start();
		// App.Start brings up the server and http_proxy through App's static constructor; clearing
		// the scene leaves Data's frames running only its own json object.
		Player.objects.Clear();
		var folder = Directory.CreateTempSubdirectory().FullName;
		var was = Directory.GetCurrentDirectory();
		// Data writes its lists into the current folder, not beside the build.
		Directory.SetCurrentDirectory(folder);
		try {
			Program.Data();
		} finally {
			Directory.SetCurrentDirectory(was);
		}
		foreach (var name in new[] { "wine", "varieties", "vineyards", "regions", "vintage", "rating" })
			Assert.Equal(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", name + ".txt")), File.ReadAllText(Path.Combine(folder, name + ".txt")));
		var wines = File.ReadAllLines(Path.Combine(folder, "wine.txt"));
		// The catalog's description wins over the page's notes; without one, the notes, else the
		// critic's text; the picture host gives bottle_type.
		Assert.EndsWith("^Dark fruit and cocoa with fine tannins.^128001^http://cdn.fluidretail.net/customers/c1477/128001/128001_pdp.png^0", wines[0]);
		Assert.EndsWith("^Layers of cassis and dark chocolate.^128002^http://cdn.fluidretail.net/customers/c1477/128002/128002_pdp.png^0", wines[1]);
		Assert.EndsWith("^Bright red cherry with a savory edge.^128005^http://cdn.fluidretail.net/customers/c1477/128005/128005_pdp.png^0", wines[4]);
		Assert.EndsWith("^128003^http://cache.wine.com/labels/128003l.jpg^1", wines[2]);
		// The lists take every line of a wine.txt that holds fewer wines than the catalogue, and
		// every one of 61 varieties.
		var bundled = Path.Combine(AppContext.BaseDirectory, "Resources", "wine.txt");
		var shipped = File.ReadAllText(bundled);
		var lines = "";
		// Each line differs in its numbered fields; for i = 0 it starts "Wine 1950^0^Variety 0".
		for (int i = 0; i != 61; i++) lines += "Wine " + (1950 + i) + "^" + i + "^Variety " + i + "^124^Red Wine^" + i + "^A^" + i + "^R^" + i + "^V^90^10^D.^" + i + "^u^0\n";
		File.WriteAllText(bundled, lines);
		// 100 is above the 61 lines written, which is the case that the comment above describes.
		GM.maxwines = 100;
		var builder = new GameObject("json").AddComponent<json>();
		Directory.SetCurrentDirectory(folder);
		try {
			builder.GetVariety();
			builder.GetVineyard();
			builder.GetRegion();
			builder.GetVintage();
			builder.GetRating();
		} finally {
			Directory.SetCurrentDirectory(was);
			// The shipped wine.txt is put back even on failure, so later tests and runs read it
			// unchanged.
			File.WriteAllText(bundled, shipped);
		}
		foreach (var name in new[] { "varieties", "vineyards", "regions", "vintage" })
			Assert.Equal(61, File.ReadAllLines(Path.Combine(folder, name + ".txt")).Length);
	}
}
