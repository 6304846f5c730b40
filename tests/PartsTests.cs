/*
 * Tests two parts on their own: parseXml's tag counting and lookup on a literal string, and the
 * paddle's vertical velocity under held arrow keys.
 */
using UnityEngine;
using Xunit;

public class PartsTests
{
	[Fact]
	public void ParseXmlReadsTagsFromText()
	{
		var text = "<wines><wine><name>A</name></wine><wine><name>B</name><year>2012</year></wine></wines>";
		var xml = new parseXml(text, false);
		Assert.Equal(2, xml.count("wine"));
		Assert.Equal(0, xml.count("glass"));
		// Indexes count from zero, so 1 is the second wine.
		Assert.Equal("<name>B</name><year>2012</year>", xml.tagContent("wine", 1));
		Assert.Equal("2012", xml.getChildOf("wine", 0, "year", 1));
		Assert.Equal(text, new parseXml(text, true).xml);
	}

	[Fact]
	public void PaddleMovesByKeys()
	{
		App.Start();
		var paddle = Player.objects.Find(o => o.name == "paddle").components.Find(c => c is Rigidbody2D) as Rigidbody2D;
		App.Do("key UpArrow");
		Assert.Equal(10, paddle.velocity.y);
		App.Do("key DownArrow");
		Assert.Equal(-10, paddle.velocity.y);
		// The key is released once its command ends, so later frames see no key and the velocity
		// drops to 0.
		App.Do("frames 1");
		Assert.Equal(0, paddle.velocity.y);
	}
}
