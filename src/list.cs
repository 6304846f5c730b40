using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class list : MonoBehaviour
{
	[NonSerialized]
	public static float screenwidth, screenheight;
	[NonSerialized]
	public static string testline;		// search string
	[NonSerialized]
	public static string[] test;
	[NonSerialized]
	public static string[] test1, test2;
	[NonSerialized]
	public static string test1s, test2s, test3s;
	[NonSerialized]
	public static string id, search, beer, brewery, city, state, country, cat, style, descr, descradd, stylesearch;
	[NonSerialized]
	public static string[] Lines, Lines1, Lines2, Lines3, Lines4, Lines5, Lines6, Lines7, Lines8;
	[NonSerialized]
	public static string nums, words, wordstest, wordstest2, extrastring;
	public TextAsset foo;
	[NonSerialized]
	public static int num, testn, testn2, testn3, testn4, testn5;
	[NonSerialized]
	public static int calch, calcw;
	[NonSerialized]
	public static UnityScript.Lang.Array pickedindex = new UnityScript.Lang.Array(10);
	public int shown, price, desc;
	public int i, j, k, l;
	public int x1, x2;
	public int divy, divyadd, descdid, numberInt, numberInt2, numberInt3, numberlines;
	[NonSerialized]
	public static int scrollval;
	public int heightoffset, widthoffset, linespaceing, startingtop, fontsize, fontsize2, startx;
	public int maxchars, screenwoffset, screenhoffset;
	[NonSerialized]
	public static int tested;
	public int selection;
	[NonSerialized]
	public static int selectionfinal;
	public int selection_index;
	[NonSerialized]
	public static int selection_index2;
	public int mousedown, mousex, mousey, end, level;
	[NonSerialized]
	public static string[] info1 = new string[] {"", "Navigation:", "Browsing:", "Search with Text:", "Search with Speech:", "Your Favorites:"};
	[NonSerialized]
	public static string[] info = new string[] {"Browse over 8000 wines from over 3000 wineries!", "Press the back button to return to the previous menu. Use the arrows to flip the pages. Select wine info you want to view from the lists. Use the star button to save up to 100 favorites. You can use the microphone and star button at the top of the main screen to use voice recognition or view favorites. You can also get purchase info directly from wine.com using the buy now button.", "Search all the wines, types, varieties, wines, prices, regions, vintages and ratings, from a given list.", "Search wine using text entry. Enter all or partial search text of a wine or winery.", "Use speech recognition to search for a wine. All or partial search.", "View and select your favorite wines. You can delete all or one."};
	public UnityScript.Lang.Array selected = new UnityScript.Lang.Array(2100);
	public UnityScript.Lang.Array sorted= new UnityScript.Lang.Array();
	public GUIStyle customButton, customButton1, customButton2, customButton3;		// for buttons
	[NonSerialized]
	public static string[] pricestring= new string[] { "$0-$10  La Fiera Pinot Grigio 2014 - $8", "$10-$20 Salvatore Principe Prosecco 2012 - $15", "$20-$30 Landmark Overlook Chardonnay 2012 - $25", "$30-$40 Antinori Chianti Classico Riserva 2011 - $35", "$40-$50 Rochioli Sauvignon Blanc 2013 - $45", "$50-$60 Prunotto Barolo 2009 - $55", "$60-$70 Beaulieu Vineyard Reserve Tapestry 2011 - $65", "$70-$80 Staglin Chardonnay 2013 - $75", "$80-$90 Brancaia Il Blu 2008 - $85", "$90-$100 Cheval des Andes 2010 - $95", "$100+ Chateau La Mission Haut-Brion - 2002 - $200" };
	[NonSerialized]
	public static int[] pricetbl1 = new int[] {0, 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
	[NonSerialized]
	public static int[] pricetbl2 = new int[] {10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 100000 };
	public int[] mousetbl = new int[] {440, 400, 358, 317, 277, 236, 194, 153, 112, 70, 32};
	public string description_url2 = "";
	[NonSerialized]
	public static string[] testx;
	public string test4;
	public int Idi;

	// Start is called before the first frame update
	public virtual void Start ()
	{
		screenwoffset = Screen.width;
		screenhoffset = Screen.height;	
		fontsize = 12;
		fontsize2 = 12;
		startx = 20;
		// Layout is designed for an 865x417 space, and every rectangle is scaled by the real
		// screen size over these numbers.
		heightoffset = 417;		// scale number
		widthoffset = 865;
		// Scales the character budget with screen width. For example, a width of 1080 gives 37*2 =
		// 74.
		maxchars = (int)(37 * (screenwoffset / 540f));
		linespaceing = 15;		// extra space between lines between label list (not the space between items)

		foo = (TextAsset)Resources.Load("regions");						// get wine list
		string fooString = foo.text;
		Lines8 = fooString.Split("\n"[0]);

		foo = (TextAsset)Resources.Load("vintage");						// get wine list
		fooString = foo.text;
		Lines3 = fooString.Split("\n"[0]);

		foo = (TextAsset)Resources.Load("rating");						// get wine list
		fooString = foo.text;
		Lines4 = fooString.Split("\n"[0]);

		foo = (TextAsset)Resources.Load("types");						// get wine list
		fooString = foo.text;
		Lines5 = fooString.Split("\n"[0]);

		foo = (TextAsset)Resources.Load("varieties");						// get wine list
		fooString = foo.text;
		Lines6 = fooString.Split("\n"[0]);

		foo = (TextAsset)Resources.Load("vineyards");						// get wine list
		fooString = foo.text;
		Lines7 = fooString.Split("\n"[0]);

		foo = (TextAsset)Resources.Load("wine");						// get wine list
		fooString = foo.text;
		Lines2 = fooString.Split("\n"[0]);

		mousedown = 0;
		PlayerPrefs.SetInt("load", 0);
		GM.level = 0;				// 0=main menu list wines
		tested = 0;
		calch = screenhoffset / heightoffset;
		calcw = screenwoffset / widthoffset;
		i = 0;
		// A value of -1 marks an empty slot; taps on such slots are ignored in Update.
		while (i != 10) {		// set all to do not use array
			pickedindex[i] = -1;
			i++;
		}
	}
	
	// test for previous results false real
	public virtual void testit() {
		j = tested;
		GM.noscroll = 0;
		GM.donescroll = 0;

		i = 0;
		// Clears stale slot mappings from the previous page before this page fills them again.
		while (i != 10) {		// set all to do not use array
			pickedindex[i] = -1;
			i++;
		}
		// Two or more hits give a list; one hit goes straight to the detail page; zero shows the
		// not-found text.
		if (j > 1) {		// more than one
			k = GM.scrollval;
			// Clamps the page start so the last page is always full. For example, with 25 results
			// and scrollval 20, k becomes 15 and rows 15 to 24 are shown.
			if (tested > 10 && (k > (tested - 10))) {		// skip end end display last 10
				k = tested - 10;
			}	
			// Shows fewer than 10 rows only when the result set itself is smaller.
			if (tested < 10){
				l = tested;
   			}
			else {
				l = 10;
			}
			j = 0;
			i = k;		// skip to correct location based on scroll
			while (i != k + l) {

				test = Lines2[(int)(selected[i])].Split("^"[0]);
				extrastring = "";
				if (GM.level == 11) {
					extrastring = "   $" + test[12];
				}
				if (GM.level == 16) {
					extrastring = "   Region:" + test[8];
				}
				if (GM.level == 20) {
					extrastring = "   Rating:" + test[11];
				}

				GUI.Label(new Rect(startx * (screenwoffset / (widthoffset * 1.0f)), 40 * screenhoffset / (heightoffset * 1.0f) + (j * 34 * screenhoffset / (heightoffset * 1.0f)), 380 * screenwoffset / (widthoffset * 1.0f), 34 * screenhoffset / (heightoffset * 1.0f)), test[0] + "\n"+test[2] + extrastring, customButton);	
				// Records which wine row sits in on-screen slot j, so a tap on that box can be
				// mapped back to a wine.
				pickedindex[j] = selected[i];
				j++;
				i++;
			}
			// A partly filled page means there is nothing further to scroll to.
			if (j < 10) {
				GM.noscroll = 1;
			}
			if ((int)(selected[i]) == -1) {
				GM.donescroll = 1;
			}
		}
		else {
			// level = 2 description
			GM.level = 2;
			GM.scrollval = 0;
			GM.numlines = 0;
			if (j == 1) {
				selectionfinal = (int)(selected[0]);
			}
			else {
				// A value of -1 makes the detail page print the search text followed by "not
				// found".
				selectionfinal = -1;
			}
			// As for a row tap, the page fetches this wine's description and picture.
			descdid = 0;
			bottle.show = 1;
			bottle.shown = 0;
		}
	}

	// search by pricing filter and sort
	public virtual void calc11() {
		// level = 10 wine
		// get sort order by price
		j = 0;
		i = 0;
		while (i != GM.maxwines) { 	// search all wines for partial match

			test = Lines2[i].Split("^"[0]);
			// int.Parse throws if the price field is not a whole number, which stops the whole
			// scan.
			int cost = int.Parse(test[12]);
			// 12 price
			if (cost >= pricetbl1[selection] && cost <= pricetbl2[selection]) {
				// Packs price and row index into one sortable number, so sorting orders by price
				// and then by row. For example, price 25 at row 1234 gives 251234. The index must
				// stay below 10000 or it spills into the price part.
				sorted[j] = (cost * 10000) + i;	// make a search work by combining id and location
				j++;
			}
			i++;
		}

		// Holds the match count; zero makes level 11 fall back to the price picker.
		tested = j;			// how many
		if (tested != 0) {
			// Sorting is skipped when nothing matched.
			sorted.Sort();
			i = 0;
			while (i != sorted.length) {
				j = (int)sorted[i];
				// Strips the price back off the packed key, leaving the row index. For example,
				// 251234 - 25*10000 = 1234.
				j = j - ((j / 10000) *10000);
				selected[i] = j;
				i++;
			}
		}
		// Empties the sort buffer so the next price search starts from index 0.
		sorted.length = 0;
	}

	public virtual void newlevel(int level) {

		// Runs only after a box tap. It turns the tapped slot into the chosen key and moves on to
		// the given level.
		if (border.selection != -1) { 	// box click
			selection_index = border.selection;
			// The chosen key is whatever the list page stored in that slot, for example a variety,
			// vineyard or region id, or a price band index.
			selection = (int)(pickedindex[selection_index]);
			border.selection = -1;
			tested = 0;
			GM.oldlevel = GM.level;
			GM.level = level;
			scrollval = GM.scrollval;
			GM.scrollval = 0;
		}
		// A zero count forces the next level to run a fresh search over a cleared list.
		if (tested == 0) {		// no search
			clearselected();
		}
	}

	// clear out selected list
	public virtual void clearselected() {
		i = 0;
		// The limit 2100 matches the capacity given to selected, and -1 marks unused entries.
		while (i != 2100) {		// clear all
			selected[i] = -1;
			i++;
		}
	}

	// do www wine.com search for description and other internet things to get
	public virtual IEnumerator lev2() {
		// OnGUI starts this coroutine every frame, and descdid makes only the first start fetch
		// anything.
		if (bottle.show == 1 && descdid == 0) {
			descdid = 1;
			test = Lines2[selectionfinal].Split("^"[0]);
			bottle2.type = int.Parse(test[3]);
			json.Id = test[14];
			json.bottle_image_url = test[15];
			// int.Parse throws if the id field is not numeric.
			Idi = int.Parse(json.Id);
			description_url2 = "http://services.wine.com/api/beta2/service.svc/json/catalog?filter=product(" + Idi + ")&apikey=YOUR_API_KEY";
			WWW www = new WWW(description_url2);
			// Waits until the request finishes before the reply is read.
			yield return www;
			// 2 means use the bundled description; it becomes 1 only when the online text is
			// usable.
			json.bottle_type_show = 2;
			if (www.error == null) {
				Debug.Log("WWW Ok!b: ");		
				var data = SimpleJSON.JSON.Parse(www.text);
				yield return data;
				test4 = (string)data["Products"]["List"][0]["Description"];
				// The appended space keeps an empty reply from failing on Length, and the check
				// below then needs real content.
				test4 = test4 + " ";
				if (test4.Length > 2) {		// check for data
					// Splits on "<br>", so the text before the first break is kept.
					testx = test4.Split(new string[] {"<br>"}, StringSplitOptions.None);
					json.Description = testx[0];
					json.Description = json.Description.Replace ("<b>", "");
					json.Description = json.Description.Replace ("</b>", " ");
					json.Description = json.Description.Replace ("<i>", "");
					json.Description = json.Description.Replace ("</i>", "");
					json.Description = json.Description.Replace ("<p>", "\n");
					json.Description = json.Description.Replace ("\r", " ");
					json.bottle_type_show = 1;
				}
				else {
					json.bottle_type_show = 2;
				}
			}
			else {
				Debug.Log("WWW Error: ");
			}
			// show 2 tells OnGUI that the fetch has ended, on success or failure, so a description
			// can be drawn.
			bottle.show = 2;
		}
		yield return null;
	} // end load wwww

	public virtual void OnGUI ()
	{
		// peform more scaling for different screen sizes

		testn2 = (int)(39 * screenhoffset / (heightoffset * 1.0f));	// conditionals for which lines to display on screen
		// Detail lines are drawn only between the header band and the footer band, each about 40
		// design units tall. For example, at a height of 834 the visible band runs from 78 to 754.
		testn3 = (int)(screenhoffset - (40 * screenhoffset / (heightoffset * 1.0f)));

		// no search list level1 A-Z
		if (GM.level == 1) {   // list of wines
			
			customButton.fontSize = Mathf.RoundToInt(((fontsize) * (screenhoffset / (heightoffset * 1.0f))));  // set font size text		
			j = 0;
			i = 0;
			while (i != 10) { 	// display 10 items

				if ((i + GM.scrollval) < 5899) {		// prevent reading beyond data
					test = Lines2[i + GM.scrollval].Split("^"[0]);

					GUI.Label(new Rect(startx * (screenwoffset / (widthoffset * 1.0f)), 40 * screenhoffset / (heightoffset * 1.0f) + (j * 34 * screenhoffset / (heightoffset * 1.0f)), 380 * screenwoffset / (widthoffset * 1.0f), 34 * screenhoffset / (heightoffset * 1.0f)), test[0] + "\n" + test[2], customButton);	
					pickedindex[j] = i + GM.scrollval;		// add the index number to column pick
					j++;
				}
				i++;
			}
			bottle.show = 0;
		}

		// level 2 display info on bottle
		if (GM.level == 2 && bottle.show >= 1) {  // description of wine - text of wine

			id = test[14];			// 12 poice 14 id
			customButton1.fontSize = Mathf.RoundToInt((fontsize * (screenhoffset / (heightoffset * 1.0f))));  // set font size text		
			customButton2.fontSize = Mathf.RoundToInt((fontsize2 * (screenhoffset / (heightoffset * 1.0f))));  // set font size text		
			// Each scroll step moves the detail text up 10 design units.
			startingtop = 40 - (GM.scrollval * 10);
			if (selectionfinal == -1) {
				GUI.Label(new Rect(startx * (screenwoffset / (widthoffset * 1.0f)), startingtop * (screenhoffset / (heightoffset * 1.0f)), 380 * screenwoffset / (widthoffset * 1.0f), 34 * screenhoffset / (heightoffset * 1.0f)), testline + " not found", customButton2);	
			}
			else {
				testn = (int)(startingtop * (screenhoffset / (heightoffset * 1.0f)));
				if (testn > testn2 && testn < testn3) {
					GUI.Label(new Rect(startx * (screenwoffset / (widthoffset * 1.0f)), testn, 380 * screenwoffset / (widthoffset * 1.0f), 34 * screenhoffset / (heightoffset * 1.0f)), test[0], customButton1);	
				}
				testn = (int)((startingtop + (linespaceing * 1)) * (screenhoffset / (heightoffset * 1.0f)));
				if (testn > testn2 && testn < testn3) {
					GUI.Label(new Rect(startx * (screenwoffset / (widthoffset * 1.0f)), testn, 380 * screenwoffset / (widthoffset * 1.0f), 34 * screenhoffset / (heightoffset * 1.0f)), test[2], customButton1);	
				}	

				testn = (int)((startingtop + (linespaceing * 2)) * (screenhoffset / (heightoffset * 1.0f)));
				if (testn > testn2 && testn < testn3) {
					GUI.Label(new Rect(startx * (screenwoffset / (widthoffset * 1.0f)), testn, 380 * screenwoffset / (widthoffset * 1.0f), 34 * screenhoffset / (heightoffset * 1.0f)), test[4], customButton1);
				}				

				testn = (int)((startingtop + (linespaceing * 3)) * (screenhoffset / (heightoffset * 1.0f)));
				if (testn > testn2 && testn < testn3) {
					// A negative appellation code means there is none, so the name is blanked.
					if (int.Parse(test[5]) < 0) {
						test[6] = "";
					}
					GUI.Label(new Rect(startx * (screenwoffset / (widthoffset * 1.0f)), testn, 380 * screenwoffset / (widthoffset * 1.0f), 34 * screenhoffset / (heightoffset * 1.0f)), "Appelation: " + test[6], customButton1);	
				}

				testn = (int)((startingtop + (linespaceing * 4)) * (screenhoffset / (heightoffset * 1.0f)));
				if (testn > testn2 && testn < testn3) {
					// A negative region code means there is none, so the name is blanked.
					if (int.Parse(test[7]) < 0) {
						test[8] = "";
					}
					GUI.Label(new Rect(startx * (screenwoffset / (widthoffset * 1.0f)), testn, 380 * screenwoffset / (widthoffset * 1.0f), 34 * screenhoffset / (heightoffset * 1.0f)), "Region: " + test[8], customButton1);	
				}
				testn = (int)((startingtop + (linespaceing * 5)) * (screenhoffset / (heightoffset * 1.0f)));
				if (testn > testn2 && testn < testn3) {
					GUI.Label(new Rect(startx * (screenwoffset / (widthoffset * 1.0f)), testn, 380 * screenwoffset / (widthoffset * 1.0f), 34 * screenhoffset / (heightoffset * 1.0f)), "Vineyard: " + test[10], customButton1);	
				}
				testn = (int)((startingtop + (linespaceing * 6)) * (screenhoffset / (heightoffset * 1.0f)));
				if (testn > testn2 && testn < testn3) {
					GUI.Label(new Rect(startx * (screenwoffset / (widthoffset * 1.0f)), testn, 380 * screenwoffset / (widthoffset * 1.0f), 34 * screenhoffset / (heightoffset * 1.0f)), "Price: $" + test[12], customButton1);	
				}
				testn = (int)((startingtop + (linespaceing * 7)) * (screenhoffset / (heightoffset * 1.0f)));
				if (testn > testn2 && testn < testn3) {
					// A rating of "0" means unrated and is shown as n/a.
					if (test[11] == "0") {
						test[11] = "n/a";
					}
					GUI.Label(new Rect(startx * (screenwoffset / (widthoffset * 1.0f)), testn, 380 * screenwoffset / (widthoffset * 1.0f), 34 * screenhoffset / (heightoffset * 1.0f)), "Highest rating: " + test[11], customButton1);	
				}
				// get description from id	
				json.bottle_type = int.Parse(test[16]);
				// Safe to call each frame because lev2 fetches only once per selection.
				StartCoroutine(lev2());
				if (bottle.show == 2) {				
					if (json.bottle_type_show == 2) {
						test1s = test[13];		// add description to wine typing
						// Bundled descriptions under 5 characters are treated as empty.
						if (test1s.Length < 5) {
							test1s = "";
						}				
					}
					else {
						test1s = json.Description;
					}
					testn = (int)((startingtop + 125) * ( screenhoffset / (heightoffset * 1.0f)));
					GUI.Label(new Rect(10 * (screenwoffset / (widthoffset * 1.0f)), testn, screenwoffset / 1.05f, 34 * screenhoffset / (heightoffset * 1.0f)), test1s, customButton2);
				}
			}
		}
		//level = 3 search for wine
		if (GM.level == 3) {
			customButton.fontSize = Mathf.RoundToInt(((fontsize) * (screenhoffset / (heightoffset * 1.0f))));  // set font size text		
			testline = GM.tests;
			j = 0;
			if (tested == 0) { 	// no prev search
				clearselected();	// prev stale values
				i = 0;
				while (i != GM.maxwines) { 	// search all wines for partial match

					test = Lines2[i].Split("^"[0]);
					// Case-insensitive substring match on the wine name.
					test1s = test[0].ToLower();
					test2s = testline.ToLower();
					x1 = test1s.IndexOf(test2s);
					if (x1 != -1) { 	// if found match
						// Remembers the last match.
						selection = i;
						selected[j] = i;
						j++;
					}			
					i++;
				}
				tested = j;			// how many
			}
			testit();
		}

		// level = 4 wine list by types
		if (GM.level == 4) {

			customButton.fontSize = Mathf.RoundToInt(((fontsize) * (screenhoffset / (heightoffset * 1.0f))));  // set font size text		
			i = 0;		// display choices
			while (i != 5) { 		

				// Row 0 of the types list is skipped. Column 1 is the label shown and column 0 is
				// the value compared with the type field of each wine.
				test = Lines5[i + 1].Split(","[0]);
				GUI.Label(new Rect(startx * (screenwoffset / (widthoffset * 1.0f)), 44 * screenhoffset / (heightoffset * 1.0f) + (i * 34 * screenhoffset / (heightoffset * 1.0f)), 380 * screenwoffset / (widthoffset * 1.0f), 34 * screenhoffset / (heightoffset * 1.0f)), test[1], customButton);	
				i++;
			}
		}

		// level = 5 wine list by type
		if (GM.level == 5) {
			customButton.fontSize = Mathf.RoundToInt(((fontsize) * (screenhoffset / (heightoffset * 1.0f))));  // set font size text		
			//get search text
			test = Lines5[selection_index + 1].Split(","[0]);
			testline = test[0];
			j = 0;
			if (tested == 0) { 	// no prev search
				i = 0;
				while (i != GM.maxwines) { 	// search all wines for match
					test = Lines2[i].Split("^"[0]);
					x2 = 1;
					// The type is compared as text, so it must match exactly.
					if (test[3] == testline) { 	// 1 match, 3 = type
						selected[j] = i;
						j++;
					}			
					i++;
				}
				tested = j;			// how many
			}
			testit();
		}

		// level = 6 list knowledge base
		if (GM.level == 6) {
			customButton.fontSize = Mathf.RoundToInt(((fontsize) * (screenhoffset / (heightoffset * 1.0f))));  // set font size text		
			j = 0;
			i = 0;
			while (i != 10) { 		// show 10 items
				if ((i + GM.scrollval + 1) < 15) {		// prevent reading over end
					test = Lines6[i + GM.scrollval].Split("^"[0]);
					GUI.Label(new Rect(startx * (screenwoffset / (widthoffset * 1.0f)), 44 * screenhoffset / (heightoffset * 1.0f) + (j * 34 * screenhoffset / (heightoffset * 1.0f)), 380 * screenwoffset / (widthoffset * 1.0f), 34 * screenhoffset / (heightoffset * 1.0f)), test[0], customButton);	
					// The slot holds the id from column 1, which the next level compares with
					// field 1 of each wine.
					pickedindex[j] = int.Parse(test[1]);		// stuff index into array for later reference
					j++;
				}
				i++;
			}
		}

		// level = 7 list wine search by varieties
		if (GM.level == 7) {
			customButton.fontSize = Mathf.RoundToInt(((fontsize) * (screenhoffset / (heightoffset * 1.0f))));  // set font size text		
			j = 0;
			if (tested == 0) { 	// no prev search
				i = 0;
				// 1 = variety search test
				while (i != GM.maxwines) { 	// search all wines for match
					x2 = 1;
					test = Lines2[i].Split("^"[0]);				
					if (selection == int.Parse(test[1])) { 	// 1 match, 3 = type
						selected[j] = i;
						j++;
					}	
					i++;
				}
				tested = j;			// how many
			}
			// With no matches, this jumps to the detail page, which shows the not-found text.
			if (tested == 0) {		// error no matches show and return
				selectionfinal = -1;
				GM.level = 2;		// bypass sell
				bottle.show = 1;
			}
			else {
				testit();
			}
		}

		// level = 8 list knowledge base wineries/vineyards
		if (GM.level == 8) {
			customButton.fontSize = Mathf.RoundToInt(((fontsize) * (screenhoffset / (heightoffset * 1.0f))));  // set font size text		
			j = 0;
			i = 0;
			while (i != 10) { 		// show 10 items
				if ((i + GM.scrollval + 1) < 21) {		// prevent reading over end
					test = Lines7[i + GM.scrollval].Split("^"[0]);
					GUI.Label(new Rect(startx * (screenwoffset / (widthoffset * 1.0f)), 44 * screenhoffset / (heightoffset * 1.0f) + (j * 34 * screenhoffset / (heightoffset * 1.0f)), 380 * screenwoffset / (widthoffset * 1.0f), 34 * screenhoffset / (heightoffset * 1.0f)), test[0], customButton);	
					// The slot holds the vineyard id, which is compared with field 9 of each wine.
					pickedindex[j] = int.Parse(test[1]);		// stuff index into array for later reference
					j++;
				}
				i++;
			}
		}

		// level = 9 list wine search by vinyard
		if (GM.level == 9) {
			customButton.fontSize = Mathf.RoundToInt(((fontsize) * (screenhoffset / (heightoffset * 1.0f))));  // set font size text		
			j = 0;
			if (tested == 0) { 	// no prev search
				i = 0;
				while (i != GM.maxwines) { 	// search all wines for match
					x2 = 1;
					test = Lines2[i].Split("^"[0]);
					// 9 = vineyard search test					
					if (selection == int.Parse(test[9])) { 	// 1 match, 3 = type
						selected[j] = i;
						j++;
					}	
					i++;
				}
				tested = j;			// how many
			}
			if (tested == 0) {		// error no matches show and return
				selectionfinal = -1;
				GM.level = 2;		// bypass sell
				bottle.show = 1;
			}
			else {
				testit();
			}
		}

		// level = 10 wine search by price pick filter
		if (GM.level == 10) {
			customButton.fontSize = Mathf.RoundToInt(((fontsize) * (screenhoffset / (heightoffset * 1.0f))));  // set font size text		
			j = 0;
			GUI.Label(new Rect((startx + 240) * (screenwoffset / (widthoffset * 1.0f)), 24 * screenhoffset / (heightoffset * 1.0f) + (j * 34 * screenhoffset / (heightoffset * 1.0f)), 380 * screenwoffset / (widthoffset * 1.0f), 14 * screenhoffset / (heightoffset * 1.0f)), "Example Wine", customButton);
			i = 0;
			while (i != 11) { 		// show 10 items
				GUI.Label(new Rect(startx * (screenwoffset / (widthoffset * 1.0f)), 44 * screenhoffset / (heightoffset * 1.0f) + (j * 34 * screenhoffset / (heightoffset * 1.0f)), 380 * screenwoffset / (widthoffset * 1.0f), 34 * screenhoffset / (heightoffset * 1.0f)), pricestring[i], customButton);	
				// The slot holds the band index, which calc11 uses to pick an entry from pricetbl1
				// and pricetbl2.
				pickedindex[j] = i;
				j++;
				i++;
			}
		}

		if (GM.level == 11) {
			if (tested == 0) {
				calc11();
			}
			// An empty price band sends the user back to the band list.
			if (tested == 0) {
				GM.level = 10;
			}
			else {
				testit();
			}
		}

		// level = 12 list favorites
		if (GM.level == 12) {
			customButton.fontSize = Mathf.RoundToInt(((fontsize) * (screenhoffset / (heightoffset * 1.0f))));  // set font size text		
			j = 0;
			if (GM.numfavs > 0) {
				i = 0;
				while (i != 10) { 		// show 10 items
					if ((i + GM.scrollval) < GM.numfavs) {		// prevent reading over end
						testn = (int)(GM.favs[(i + GM.scrollval)]);
						// Favorites are stored 1-based, so 1 is subtracted to get the row index.
						testn = testn - 1;
						test = Lines2[testn].Split("^"[0]);
						GUI.Label(new Rect(startx * (screenwoffset / (widthoffset * 1.0f)), 42 * screenhoffset / (heightoffset * 1.0f) + (j * 34 * screenhoffset / (heightoffset * 1.0f)), 380 * screenwoffset / (widthoffset * 1.0f), 34 * screenhoffset / (heightoffset * 1.0f)), test[0] + "\n" + test[2], customButton);	
						testn = (int)(GM.favs[(i + GM.scrollval)]);
						testn = testn - 1;
						pickedindex[j] = testn;
						j++;
					}
					i++;
				}
			}
			// Fewer than 10 favorites on the page means there is nothing more to scroll.
			if (j < 10) {
				GM.noscroll = 1;
			}
		}
		// level = 22 help
		if (GM.level == 22) {
			customButton2.fontSize = Mathf.RoundToInt(((12) * (screenhoffset / (heightoffset * 1.0f))));  // set font size text		
			customButton3.fontSize = Mathf.RoundToInt(((12) * (screenhoffset / (heightoffset * 1.0f))));  // set font size text		
			j = 0;
			test1s = info1[0] + " " + info[0];
			GUI.Label(new Rect(5 * (screenwoffset / (widthoffset * 1.0f)), 24 * screenhoffset / (heightoffset * 1.0f) + (j * 24 * screenhoffset / (heightoffset * 1.0f)), screenwoffset / 1.05f, 4 * screenhoffset / (heightoffset * 1.0f)), test1s, customButton3);
			j = 1;
			
				
			test1s = "";
			i = 1;		
			while (i != 6) { 		
				// Help sections are joined with blank lines into one label.
				test1s = test1s + info1[i] + " " + info[i] + "\n\n";
				i++;
			}
				
			GUI.Label(new Rect(5 * (screenwoffset / (widthoffset * 1.0f)), 24 * screenhoffset / (heightoffset * 1.0f) + (j * 24 * screenhoffset / (heightoffset * 1.0f)), screenwoffset / 1.05f, 4 * screenhoffset / (heightoffset * 1.0f)), test1s, customButton2);
		}

		// level = 15 knowledge base regions simple
		if (GM.level == 15) {
			customButton.fontSize = Mathf.RoundToInt(((fontsize) * (screenhoffset / (heightoffset * 1.0f))));  // set font size text		
			j = 0;
			i = 0;
			while (i != 10) { 		// show 10 items
				if ((i + GM.scrollval + 1) < 14) {		// prevent reading over end
					test = Lines8[i + GM.scrollval].Split("^"[0]);
					GUI.Label(new Rect(startx * (screenwoffset / (widthoffset * 1.0f)), 44 * screenhoffset / (heightoffset * 1.0f) + (j * 34 * screenhoffset / (heightoffset * 1.0f)), 380 * screenwoffset / (widthoffset * 1.0f), 34 * screenhoffset / (heightoffset * 1.0f)), test[0], customButton);	
					// The slot holds the region id, which is compared with field 7 of each wine.
					pickedindex[j] = int.Parse(test[1]);		// stuff index into array for later reference
					j++;
				}
				i++;
			}
		}
		
		// level = 16 search wine by regions
		if (GM.level == 16) {
			customButton.fontSize = Mathf.RoundToInt(((fontsize) * (screenhoffset / (heightoffset * 1.0f))));  // set font size text		
			j = 0;
			if (tested == 0) { 	// no prev search
				i = 0;
				while (i != GM.maxwines) { 	// search all wines for match
					x2 = 1;
					test = Lines2[i].Split("^"[0]);
					// 7 = region search test
					if (selection == int.Parse(test[7])) { 	// 1 match, 3 = type
						selected[j] = i;
						j++;
					}	
					i++;
				}
				tested = j;			// how many
			}
			if (tested == 0) {		// error no matches show and return
				selectionfinal = -1;
				GM.level = 2;		// bypass sell
				bottle.show = 1;
			}
			else {
				testit();
			}
		}
		// level = 17 knowledge base vintage simple
		if (GM.level == 17) {
			customButton.fontSize = Mathf.RoundToInt(((fontsize) * (screenhoffset / (heightoffset * 1.0f))));  // set font size text		
			j = 0;
			GUI.Label(new Rect((startx + 240) * (screenwoffset / (widthoffset * 1.0f)), 24 * screenhoffset / (heightoffset * 1.0f) + (j * 34 * screenhoffset / (heightoffset * 1.0f)), 380 * screenwoffset / (widthoffset * 1.0f), 14 * screenhoffset / (heightoffset * 1.0f)), "Example Wine", customButton);
			i = 0;
			while (i != 10) { 		// show 10 items
				if ((i + GM.scrollval + 1) < 12) {		// prevent reading over end
					test = Lines3[i + GM.scrollval].Split("^"[0]);
					GUI.Label(new Rect(startx * (screenwoffset / (widthoffset * 1.0f)), 44 * screenhoffset / (heightoffset * 1.0f) + (j * 34 * screenhoffset / (heightoffset * 1.0f)), 380 * screenwoffset / (widthoffset * 1.0f), 34 * screenhoffset / (heightoffset * 1.0f)), test[0] + " " + test[1], customButton);
					// The vintage year itself is the key stored for the slot.
					pickedindex[j] = int.Parse(test[0]);		// stuff index into array for later reference
					j++;
				}
				i++;
			}
		}
		int vintage = 0;
		int found = 0;
		// level = 18 search wine by vintage
		if (GM.level == 18) {
			customButton.fontSize = Mathf.RoundToInt(((fontsize) * (screenhoffset / (heightoffset * 1.0f))));  // set font size text		
			j = 0;
			if (tested == 0) { 	// no prev search
				i = 0;
				while (i != GM.maxwines) { 	// search all wines for match
					x2 = 1;
					test = Lines2[i].Split("^"[0]);
					// vintage = last word of the wine name
					test1 = test[0].Split(" "[0]);
					found = 0;
					// The vintage is the last word of the name. Names that don't end in a number
					// never match, because found stays 0.
					if (int.TryParse(test1[test1.Length - 1], out vintage) == true) {
						found = 1;
					}
					// Checking found keeps a failed parse from matching when the selection equals
					// the leftover value of vintage.
					if (selection == vintage && found == 1) { 	// 1 match, 3 = type
						selected[j] = i;
						j++;
					}	
					i++;
				}
				tested = j;			// how many
			}
			if (tested == 0) {		// error no matches show and return
				selectionfinal = -1;
				GM.level = 2;		// bypass sell
				bottle.show = 1;
			}
			else {
				testit();
			}
		}

		// level = 19 knowledge base ratings simple
		if (GM.level == 19) {
			customButton.fontSize = Mathf.RoundToInt(((fontsize) * (screenhoffset / (heightoffset * 1.0f))));  // set font size text		
			j = 0;
			GUI.Label(new Rect((startx + 240) * (screenwoffset / (widthoffset * 1.0f)), 24 * screenhoffset / (heightoffset * 1.0f) + (j * 34 * screenhoffset / (heightoffset * 1.0f)), 380 * screenwoffset / (widthoffset * 1.0f), 14 * screenhoffset / (heightoffset * 1.0f)), "Example Wine", customButton);
			i = 0;
			while (i != 10) { 		// show 10 items
				if ((i + GM.scrollval + 1) < 13) {		// prevent reading over end
					test = Lines4[i + GM.scrollval].Split("^"[0]);
					GUI.Label(new Rect(startx * (screenwoffset / (widthoffset * 1.0f)), 44 * screenhoffset / (heightoffset * 1.0f) + (j * 34 * screenhoffset / (heightoffset * 1.0f)), 380 * screenwoffset / (widthoffset * 1.0f), 34 * screenhoffset / (heightoffset * 1.0f)), "Highest Rating: " + test[0] + "\n" + test[1], customButton);
					// The rating value itself is the key stored for the slot.
					pickedindex[j] = int.Parse(test[0]);		// stuff index into array for later reference
					j++;
				}
				i++;
			}
		}
		// level = 20 search wine by ratings
		if (GM.level == 20) {
			customButton.fontSize = Mathf.RoundToInt(((fontsize) * (screenhoffset / (heightoffset * 1.0f))));  // set font size text		
			j = 0;
			if (tested == 0) { 	// no prev search
				i = 0;
				while (i != GM.maxwines) { 	// search all wines for match
					x2 = 1;
					test = Lines2[i].Split("^"[0]);
					// 11 = rating search test
					if (selection == int.Parse(test[11])) { 	// 1 match, 3 = type
						selected[j] = i;
						j++;
					}	
					i++;
				}
				tested = j;			// how many
			}
			if (tested == 0) {		// error no matches show and return
				selectionfinal = -1;
				GM.level = 2;		// bypass sell
				bottle.show = 1;
			}
			else {
				testit();
			}
		}
   }

	// go to another level newlevel
	// level = 11 temp level search after wost filter
	public virtual void Update ()
	{
		// A finished speech result is sent through the same path as a text search.
		if (testspeech.load == 3) {
			GM.tests = testspeech.tests;
			GM.loadval = 3;
			testspeech.load = 0;
		}
		// Any menu request resets paging and forces a new search.
		if (GM.loadval != 0) {
			GM.scrollval = 0;
			tested = 0;
		}
		// level1
		if (GM.loadval == 1) {		
			GM.loadval = 0;
			GM.level = 1;
			GM.scrolllevel[GM.level] = GM.scrollval;
		}
		// level4
		if (GM.loadval == 2) {
			GM.loadval = 0;
			GM.level = 4;
			GM.scrolllevel[GM.level] = GM.scrollval;
		}
		// level3
		if (GM.loadval == 3) {
			GM.loadval = 0;
			GM.level = 3;
			GM.scrolllevel[GM.level] = GM.scrollval;
		}
		// level22
		if (GM.loadval == 9) {		// level help 7
			GM.loadval = 0;
			GM.level = 22;
			GM.scrolllevel[GM.level] = GM.scrollval;
		}
		if (GM.level == 4) {
			// box select
			if (border.selection != -1) {
				selection_index = border.selection;
				border.selection = -1;
				tested = 0;
				// Stale hits from an earlier search must not show in the new type list.
				clearselected();	// prev stale values
				// Only the first 5 boxes hold types.
				if (selection_index < 5) {
					GM.level = 5;
				}
			}
		}

		// level6
		if (GM.loadval == 6) {		// varietal from search
			GM.loadval = 0;
			GM.level = 6;
			GM.scrolllevel[GM.level] = GM.scrollval;
		}
		if (GM.level == 6) { // search level 6
			this.newlevel(7);
		}
		// level8
		if (GM.loadval == 8) {		// discovery level
			GM.loadval = 0;
			GM.level = 8;
			GM.scrolllevel[GM.level] = GM.scrollval;
		}
		if (GM.level == 8) { // search level 8
			this.newlevel(9);
		}
		// level10
		if (GM.loadval == 10) {		// wine by price range	 level7
			GM.loadval = 0;
			GM.level = 10;
			GM.scrolllevel[GM.level] = GM.scrollval;
		}
		if (GM.level == 10) { // search level 10
			this.newlevel(11);
			// Runs the price search in the same frame the band was picked, so OnGUI sees a nonzero
			// count and does not search again.
			if (GM.level == 11) {	// temp level for search
				this.calc11();
			}
		}
		// level 15
		if (GM.loadval == 15) {		// regions simple
			GM.loadval = 0;
			GM.level = 15;
			GM.scrolllevel[GM.level] = GM.scrollval;
		}
		if (GM.level == 15) { // search level 15
			this.newlevel(16);
		}

		// level 17
		if (GM.loadval == 16) {		// vintage simple
			GM.loadval = 0;
			GM.level = 17;
			GM.scrolllevel[GM.level] = GM.scrollval;
		}
		if (GM.level == 17) { // search level 17
			this.newlevel(18);
		}

		// level 19
		if (GM.loadval == 19) {		// ratings simple
			GM.loadval = 0;
			GM.level = 19;
			GM.scrolllevel[GM.level] = GM.scrollval;
		}
		if (GM.level == 19) { // search level 19
			this.newlevel(20);
		}
		// level12
		if (GM.loadval == 12) {		// favorites
			GM.loadval = 0;
			GM.level = 12;
			GM.scrolllevel[GM.level] = GM.scrollval;
		}
		// for basic level1
		if ((GM.level == 1) || (GM.level == 3) || (GM.level == 5) || (GM.level == 7) || (GM.level == 9) || (GM.level == 11) || (GM.level == 12) || (GM.level == 16) || (GM.level == 18) || (GM.level == 20)) {
			// These are the result-list levels, where a tap opens that wine's details.
			if (border.selection != -1) {
				// changing levels don't page scroll back/forth to last level page1
				selection_index2 = border.selection;
				// Taps on empty slots are ignored and border.selection is left as it is.
				if ((int)(pickedindex[selection_index2]) != -1) {		// test for empty result of search test1
					selectionfinal = (int)(pickedindex[selection_index2]);
					border.selection = -1;
					tested = 0;
					GM.oldlevel = GM.level;
					// Clears the guard so the next detail page fetches its own description.
					descdid = 0;
					if (selectionfinal != -1) {
						GM.level = 2;
						GM.scrollval = 0;
						bottle.show = 1;
						bottle.shown = 0;
					}
				}
			}
		}
		
		//check for the back (Esc) or home button being pressed when the app is focused
		if (Input.GetKeyDown (KeyCode.Escape) || Input.GetKeyDown (KeyCode.Home)) {
			// Collects garbage before quitting on back or home.
			System.GC.Collect ();
			Application.Quit ();
		}
	}
	public virtual void Main() {
	}

} // end class
