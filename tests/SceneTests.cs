/*
 * Drives the app the way a user would, and checks what comes back. Each test calls App.Start, then
 * sends scripted taps, typed text, speech, dialog clicks or key presses through App.Do, and reads
 * the resulting screen with App.Labels and App.OnScreen. Navigation is checked through the static
 * GM fields level, topmessagetype and numfavs, which are read right after each action. A few tests
 * swap Player.build, call Player.Load and run Program.Frames before tapping, so the rebuilt scene
 * has started up before it is used. Stopping App.server is undone in a finally block so that later
 * tests find the service running.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The jobs as a user does them from the example, and the branches they rest on.
public class SceneTests
{
	[Fact]
	public void MenuLabelsOpenTheirScreens()
	{
		var menu = App.Start();
		// The start screen must show each of these six names, while text_top must not be on
		// screen.
		foreach (var name in new[] { "labels 0", "labels 11", "logo", "mike", "text", "favs" }) Assert.True(App.OnScreen(menu, name));
		Assert.False(App.OnScreen(menu, "text_top"));
		// Both arrays are indexed by the menu type that is tapped. For example, tapping labels 4
		// must give GM.level 10 and GM.topmessagetype 5. Types 8 and 9 leave the level at 0, so no
		// header frame is checked for them.
		int[] levels = { 1, 4, 6, 8, 10, 15, 17, 19, 0, 0, 12, 22 }, headers = { 4, 1, 3, 0, 5, 2, 7, 6, 10, 9, 11, 8 };
		for (int type = 0; type != 12; type++) {
			// Restarting on every pass makes each tap start from the menu rather than from the
			// screen the previous type opened.
			App.Start();
			var screen = App.Do("tap labels " + type);
			Assert.Equal(levels[type], GM.level);
			Assert.Equal(headers[type], GM.topmessagetype);
			if (levels[type] != 0) Assert.Contains("header frame " + headers[type], screen);
		}
		// With no animator set in the inspector, the header and the style picture find their own.
		App.Start();
		// After the normal build, any component with a public field named animator has that field
		// set to null by reflection. The null-conditional operator skips components that have no
		// such field.
		Player.build = () => {
			Program.Build();
			foreach (var o in Player.objects) o.components.ForEach(c => c.GetType().GetField("animator")?.SetValue(c, null));
		};
		Player.Load();
		// Ten frames run before the tap, so the rebuilt scene's start-up code has run.
		Program.Frames(10);
		var header = App.Do("tap labels 1");
		Assert.Contains("header frame 1", header);
		// The output must have no line starting with "error ", so nothing failed while the
		// animators were missing.
		Assert.DoesNotContain("\nerror ", header);
	}

	[Fact]
	public void AllWinesPageAndOpenAWine()
	{
		App.Start();
		// The all-wines list shows ten rows per page, and each row is a name and a variety joined
		// by " | ".
		var rows = App.Labels(App.Do("tap labels 0"));
		Assert.Equal(10, rows.Length);
		Assert.Equal("Caymus Cabernet Sauvignon 2012 | Cabernet Sauvignon", rows[0]);
		Assert.Equal("Penfolds Koonunga Hill Shiraz 2013 | Syrah/Shiraz", App.Labels(App.Do("tap nextbutton"))[0]);
		Assert.Equal("La Fiera Pinot Grigio 2016 | Pinot Grigio", App.Labels(App.Do("tap nextbutton")).Last());
		// backtotop returns to the first page from the third, so its first row matches the one
		// saved before paging.
		Assert.Equal(rows[0], App.Labels(App.Do("tap backtotop"))[0]);
		// Tapping the fourth row opens that wine's page at level 2, where the first label is the
		// bare name.
		Assert.Equal("Domaine Serene Evenstad Reserve Pinot Noir 2012", App.Labels(App.Do("tap border 3"))[0]);
		Assert.Equal(2, GM.level);
	}

	[Fact]
	public void WinePageShowsFieldsDescriptionAndPicture()
	{
		App.Start();
		App.Do("tap labels 0");
		// Of the picture loads started while the first is downloading, only that one sets the sprite.
		var renderer = Player.objects.Find(o => o.name == "bottle").components.OfType<SpriteRenderer>().First();
		var sprites = new System.Collections.Generic.HashSet<Sprite>();
		// OnMouseDown is sent straight to the type-2 border instead of going through App.Do, so
		// the following frames can be stepped one at a time.
		Player.Send(Player.objects.Find(o => o.components.OfType<border>().Any(b => b.type == 2)), "OnMouseDown");
		// Every non-null sprite seen over eleven frames is collected, so a later load replacing
		// the first would show up as a second entry.
		for (int i = 0; i != 11; i++) {
			Player.Frame();
			if (renderer.sprite != null) sprites.Add(renderer.sprite);
		}
		Assert.Single(sprites);
		var page = Program.Show();
		// The service's description, up to its first break, with the tags cleaned.
		Assert.Equal(new[] { "Silver Oak Alexander Valley Cabernet Sauvignon 2011", "Cabernet Sauvignon", "Red Wine", "Appelation: Alexander Valley", "Region: California", "Vineyard: Silver Oak", "Price: $75", "Highest rating: 92", "Ripe cassis and cedar  with sweet spice." }, App.Labels(page));
		// When the picture loads it is shown on bottle, and the bottle2 fallback is absent.
		Assert.Contains("bottle picture http://cache.wine.com/labels/128003l.jpg", page);
		Assert.DoesNotContain("bottle2", page);
	}

	[Fact]
	public void WinePageBlanksNegativeIdsAndUnrated()
	{
		App.Start();
		// That wine has no rating, so its rating row reads n/a.
		Assert.Contains("Highest rating: n/a", App.Labels(App.Do("tap labels 0", "tap nextbutton", "tap border 4")));
		// Back then next returns to the second page. The wine at row 6 leaves its appellation and
		// region rows with an empty value after the label.
		var page = App.Labels(App.Do("tap backbutton", "tap nextbutton", "tap border 6"));
		Assert.Equal("Salvatore Principe Prosecco 2012", page[0]);
		Assert.Contains("Appelation: ", page);
		Assert.Contains("Region: ", page);
	}

	[Fact]
	public void ServiceDownGivesBundledDescriptionAndStyleFrame()
	{
		// With the service stopped, every request fails. The finally block starts it again on
		// App.port for the tests that follow.
		App.server.Stop();
		try {
			App.Start();
			var page = App.Do("tap labels 0", "tap nextbutton", "tap border 5");
			Assert.Equal("Rombauer Chardonnay 2014", App.Labels(page)[0]);
			// The last row then comes from the bundled description, and the bottle2 style frame 5
			// is shown in place of a downloaded picture.
			Assert.Equal("Butter, peach and toasted oak.", App.Labels(page).Last());
			Assert.Contains("bottle2 frame 5", page);
			Assert.DoesNotContain("bottle picture", page);
		} finally {
			App.server = winecom.Server.Serve(App.port);
		}
	}

	[Fact]
	public void ByTypeListsTypesThenItsWines()
	{
		App.Start();
		Assert.Equal(new[] { "Red Wine", "White Wine", "Champagne & Sparkling", "Rose Wine", "Dessert Wine" }, App.Labels(App.Do("tap labels 1")));
		// Tapping the second type lists its seven wines at level 5.
		var wines = App.Labels(App.Do("tap border 1"));
		Assert.Equal(5, GM.level);
		Assert.Equal(7, wines.Length);
		Assert.Equal("Kendall-Jackson Vintner's Reserve Chardonnay 2013 | Chardonnay", wines[0]);
	}

	[Fact]
	public void ByVarietyListsVarietiesThenItsWines()
	{
		App.Start();
		Assert.Equal("Cabernet Sauvignon", App.Labels(App.Do("tap labels 2"))[0]);
		// Tapping the second variety gives level 7 and a list of only that variety's wines.
		var wines = App.Labels(App.Do("tap border 1"));
		Assert.Equal(7, GM.level);
		Assert.Equal(new[] { "Domaine Serene Evenstad Reserve Pinot Noir 2012 | Pinot Noir", "Domaine Serene Yamhill Cuvee Pinot Noir 2013 | Pinot Noir", "La Crema Sonoma Coast Pinot Noir 2013 | Pinot Noir" }, wines);
	}

	[Fact]
	public void ByWineryListsWineriesThenItsWines()
	{
		App.Start();
		Assert.Equal("Penfolds", App.Labels(App.Do("tap labels 3"))[6]);
		// The seventh winery lists its two wines at level 9.
		Assert.Equal(new[] { "Penfolds Grange 2008 | Syrah/Shiraz", "Penfolds Koonunga Hill Shiraz 2013 | Syrah/Shiraz" }, App.Labels(App.Do("tap border 6")));
		Assert.Equal(9, GM.level);
	}

	[Fact]
	public void ListsPageToTheirLastEntry()
	{
		App.Start();
		App.Do("tap labels 3", "tap nextbutton");
		// The third page of wineries is its last, and it is full.
		var rows = App.Labels(App.Do("tap nextbutton"));
		Assert.Equal(10, rows.Length);
		Assert.Equal("La Fiera", rows.Last());
		// A further next on the last page leaves the rows unchanged and logs no error.
		var again = App.Do("tap nextbutton");
		Assert.Equal(rows, App.Labels(again));
		Assert.DoesNotContain("\nerror ", again);
	}

	[Fact]
	public void ByPriceListsBandsThenItsWinesByPrice()
	{
		App.Start();
		Assert.Equal(12, App.Labels(App.Do("tap labels 4")).Length);
		// Band 1 lists its wines in ascending price, with the price after three spaces, at level
		// 11.
		Assert.Equal(new[] { "Columbia Crest Grand Estates Merlot 2012 | Merlot   $11", "Penfolds Koonunga Hill Shiraz 2013 | Syrah/Shiraz   $13", "Salvatore Principe Prosecco 2012 | Prosecco   $15", "Kendall-Jackson Vintner's Reserve Chardonnay 2013 | Chardonnay   $17" }, App.Labels(App.Do("tap border 1")));
		Assert.Equal(11, GM.level);
		Assert.Equal(new[] { "Caymus Special Selection Cabernet Sauvignon 2010 | Cabernet Sauvignon   $180", "Penfolds Grange 2008 | Syrah/Shiraz   $600" }, App.Labels(App.Do("tap backbutton", "tap border 10")));
		// $80-$90 has no wine: back to the bands.
		App.Do("tap backbutton", "tap border 8");
		Assert.Equal(10, GM.level);
	}

	[Fact]
	public void ByRegionListsRegionsThenItsWines()
	{
		App.Start();
		Assert.Equal("California", App.Labels(App.Do("tap labels 5"))[0]);
		// The first region opens at level 16 with eight wines, each ending in that region's name.
		var wines = App.Labels(App.Do("tap border 0"));
		Assert.Equal(16, GM.level);
		Assert.Equal(8, wines.Length);
		Assert.All(wines, w => Assert.EndsWith("   Region:California", w));
	}

	[Fact]
	public void ByVintageListsYearsThenItsWines()
	{
		App.Start();
		// Vintage rows are a year followed by a wine name, and tapping the first row gives level
		// 18 with the five wines of 2012.
		Assert.Equal("2012 Caymus Cabernet Sauvignon 2012", App.Labels(App.Do("tap labels 6"))[1]);
		var wines = App.Labels(App.Do("tap border 0"));
		Assert.Equal(18, GM.level);
		Assert.Equal(5, wines.Length);
		Assert.All(wines, w => Assert.Contains(" 2012 | ", w));
	}

	[Fact]
	public void ByRatingListsRatingsThenItsWines()
	{
		App.Start();
		Assert.Equal("Highest Rating: 94 | Caymus Cabernet Sauvignon 2012", App.Labels(App.Do("tap labels 7"))[1]);
		// Tapping the first rating row lists the three wines rated 94, at level 20.
		Assert.Equal(new[] { "Caymus Cabernet Sauvignon 2012 | Cabernet Sauvignon   Rating:94", "Domaine Serene Evenstad Reserve Pinot Noir 2012 | Pinot Noir   Rating:94", "Taylor Fladgate 20 Year Old Tawny Port | Port   Rating:94" }, App.Labels(App.Do("tap border 0")));
		Assert.Equal(20, GM.level);
	}

	[Fact]
	public void TextSearchListsOpensOrSaysNotFound()
	{
		App.Start();
		// "pinot" matches four wines, listed at level 3 with no error.
		var found = App.Do("tap text", "type pinot");
		Assert.Equal(4, App.Labels(found).Length);
		Assert.Equal(3, GM.level);
		Assert.DoesNotContain("\nerror ", found);
		App.Start();
		// "in" matches more than one page, so a next button appears, and its last page ends like
		// the all-wines list.
		Assert.True(App.OnScreen(App.Do("tap text", "type in"), "nextbutton"));
		Assert.Equal("La Fiera Pinot Grigio 2016 | Pinot Grigio", App.Labels(App.Do("tap nextbutton")).Last());
		App.Start();
		// Matching ignores case, and a single hit opens the wine page directly at level 2.
		Assert.Equal("Penfolds Grange 2008", App.Labels(App.Do("tap text", "type GRANGE"))[0]);
		Assert.Equal(2, GM.level);
		App.Start();
		// With no hit, the only row is the query followed by "not found".
		Assert.Equal(new[] { "zinfandel not found" }, App.Labels(App.Do("tap text", "type zinfandel")));
	}

	[Fact]
	public void OneHitSearchOpensThatWineEachTime()
	{
		App.Start();
		// Back from a one-hit result goes to the menu at level 0. A second one-hit search in the
		// same session still opens its full page.
		App.Do("tap text", "type grange", "tap backbutton");
		Assert.Equal(0, GM.level);
		var page = App.Do("tap text", "type barolo");
		Assert.Equal("Prunotto Barolo 2009", App.Labels(page)[0]);
		Assert.Equal("Roses and tar over red fruit.", App.Labels(page).Last());
		Assert.Contains("bottle picture http://cdn.fluidretail.net/customers/c1477/128013/128013_pdp.png", page);
	}

	[Fact]
	public void SpeechSearchesWhatIsHeardUntilAMenuTap()
	{
		App.Start();
		Assert.Equal(new[] { "Caymus Cabernet Sauvignon 2012 | Cabernet Sauvignon", "Caymus Special Selection Cabernet Sauvignon 2010 | Cabernet Sauvignon" }, App.Labels(App.Do("tap mike", "say caymus")));
		App.Start();
		// Tapping labels 8 stops listening, so the later speech reaches no handler.
		Assert.Equal("nothing is listening", App.Do("tap mike", "tap labels 8", "say caymus"));
	}

	[Fact]
	public void FavouritesAddListLastAndDelete()
	{
		// Favourites are kept in this file, so restarting with the same path in the
		// App.Start(prefs) call below must still show them.
		var prefs = Path.GetTempFileName();
		App.Start(prefs);
		var page = App.Do("tap labels 0", "tap border 0", "tap favs");
		// Once a wine is a favourite, its favs button is replaced by delete 0.
		Assert.False(App.OnScreen(page, "favs"));
		Assert.True(App.OnScreen(page, "delete 0"));
		App.Do("tap backbutton", "tap backbutton");
		Assert.Equal(new[] { "Caymus Cabernet Sauvignon 2012 | Cabernet Sauvignon" }, App.Labels(App.Do("tap favs")));
		App.Start(prefs);
		Assert.Equal(new[] { "Caymus Cabernet Sauvignon 2012 | Cabernet Sauvignon" }, App.Labels(App.Do("tap labels 10")));
		App.Do("tap border 0");
		Assert.Contains("box: Delete this Favorite?", App.Do("tap delete 0"));
		// No keeps the favourite. Yes removes it, brings back favs and leaves GM.numfavs at 0.
		Assert.True(App.OnScreen(App.Do("click No"), "delete 0"));
		page = App.Do("tap delete 0", "click Yes");
		Assert.True(App.OnScreen(page, "favs"));
		Assert.Equal(0, GM.numfavs);
	}

	[Fact]
	public void DeleteRemovesThatWinesOwnSlot()
	{
		App.Start();
		// The wine at border 1 is added first and the one at border 0 second. Deleting while the
		// second is open must leave the first, not drop the last slot.
		App.Do("tap labels 0", "tap border 1", "tap favs", "tap backbutton", "tap border 0", "tap favs");
		App.Do("tap delete 0", "click Yes", "tap backbutton", "tap backbutton");
		Assert.Equal(new[] { "Caymus Special Selection Cabernet Sauvignon 2010 | Cabernet Sauvignon" }, App.Labels(App.Do("tap favs")));
	}

	[Fact]
	public void DeleteAllEmptiesFavourites()
	{
		App.Start();
		App.Do("tap labels 0", "tap border 0", "tap favs", "tap backbutton", "tap backbutton", "tap favs");
		// delete 1 on the favourites list asks before clearing them all. No keeps the single row
		// and Yes empties the list.
		Assert.Contains("box: Delete all Favorites?", App.Do("tap delete 1"));
		Assert.Single(App.Labels(App.Do("click No")));
		Assert.Empty(App.Labels(App.Do("tap delete 1", "click Yes")));
		// No empty favourite is offered on a page that found nothing.
		Assert.False(App.OnScreen(App.Do("tap text", "type zinfandel"), "favs"));
		// A screen under 417 pixels high keeps the dialog at its design size.
		Player.build = () => {
			Program.Build();
			Screen.height = 300;
		};
		Player.Load();
		// The frames run with the 300-pixel height in place before the dialog is opened.
		Program.Frames(10);
		App.Do("tap favs", "tap delete 1");
		Assert.Equal(13, Player.objects.SelectMany(o => o.components).OfType<delete>().First().customGuiStyle.fontSize);
	}

	[Fact]
	public void HelpShowsTextVersionAndShop()
	{
		App.Start();
		var help = App.Do("tap labels 11");
		// Help opens at level 22, with navigation text on its second row, a version line and a
		// wine shop button.
		Assert.Equal(22, GM.level);
		Assert.StartsWith("Navigation: Press the back button", App.Labels(help)[1]);
		Assert.Contains("text version: Version 1.0", help);
		Assert.True(App.OnScreen(help, "wine"));
	}

	[Fact]
	public void BuyLinksOpenTheAffiliateAddresses()
	{
		App.Start();
		// The trailing newline checks that the opened address ends exactly there, with the wine's
		// product id in it.
		Assert.Contains("opened http://click.linksynergy.com/link?id=YOUR_AFFILIATE_ID&offerid=209195.128001&type=2&murl=http%3A%2F%2Fwww.wine.com%2Fproduct%2Fdisplay.asp%3Fproduct_id%3D128001%26s%3Dafflinkshare%26cid%3Dafflinkshare128001\n", App.Do("tap labels 0", "tap border 0", "tap buy"));
		App.Start();
		Assert.Contains("opened http://click.linksynergy.com/fs-bin/click?id=YOUR_AFFILIATE_ID&offerid=209195.10001599&type=4&subid=0", App.Do("tap labels 11", "tap wine"));
	}

	[Fact]
	public void BackStepsBackAndEscapeOrHomeQuits()
	{
		App.Start();
		// Type, then wine, reaches level 2. Each back then retraces the path through 5 and 4 to
		// the menu at 0.
		App.Do("tap labels 1", "tap border 0", "tap border 0");
		Assert.Equal(2, GM.level);
		int[] steps = { 5, 4, 0 };
		foreach (var level in steps) {
			App.Do("tap backbutton");
			Assert.Equal(level, GM.level);
		}
		// Escape and Home each end the output with quit.
		Assert.EndsWith("quit", App.Do("key Escape"));
		App.Start();
		Assert.EndsWith("quit", App.Do("key Home"));
	}
}
