/*
 * Builds a caret-separated wine catalog and then derives lookup lists from it. GetWine walks the
 * first GM.maxwines products of a bundled JSON catalog. For each product it fetches an API record
 * through GetDescription2a and the product web page. It writes one 17-field line to wine.txt only
 * for pages that contain the winery tab. GetDescription1 and GetBottle read that page through the
 * shared static inputText and report back through static fields. The five Get* list methods each
 * read the bundled resource named wine in that line layout, keep the first line per distinct key,
 * and write a two-field file.
 */
using System;
using SimpleJSON;
using UnityEngine;
using System.Collections;
using System.IO;


[System.Serializable]
public class json : MonoBehaviour {
	public int product_num;
	public int pricei;
	public float pricef;
	[System.NonSerialized]
	public static int bottle_type=0;
	[System.NonSerialized]
	public static int bottle_type_show=0;
	[System.NonSerialized]
	public static string bottle_image_url = "";
	[System.NonSerialized]
	public static string description_url = "";
	[System.NonSerialized]
	public static string description_url2 = "";
	[System.NonSerialized]
	public static string Id;
	public int Idi;
	[System.NonSerialized]
	public static string inputText = "";
	public string Name;
	public string Type;
	public string Typen;
	public string varietyn;
	public string variety;
	public string Vineyard;
	public string VineyardN;
	public string Price;
	public string AppellationN;
	public string Appellation;
	public string RegionN;
	public string Region;
	public string Rating;
	[System.NonSerialized]
	public static string Description;
	[System.NonSerialized]
	public static string Description_short;
	public TextAsset foo;
	[System.NonSerialized]
	public static string[] testx;
	
	/// <summary>
	/// Fallback description source: GetWine calls it only when the API description was empty
	/// (bottle_type 2), and it sets Description to the first sentence found in the page HTML held
	/// in inputText.
	/// </summary>
	public static void GetDescription1(){
		//get Wine Critic description
		string	temps=null;
		string	temps2=null;
		string	temps3=null;
		int	locj = 0;
		int	locx = 0;
		int	locy = 0;
		// The marker is 26 characters long, so the Substring calls below start right after it.
		locj = inputText.IndexOf("<h3>Winemaker's Notes</h3>");
		locx = inputText.IndexOf("tabContent theWinery");
		// A page without the winery tab ends the slice at the reviews section instead.
		if(locx==-1) locx = inputText.IndexOf("CustomerReviews");
		if(locj != -1){
			temps = inputText.Substring(locj + 26, locx - locj);
			locy = temps.IndexOf(".");
			// A notes slice with no period is treated as absent, forcing the critic branch.
			if(locy == -1) locj = -1;			
		}
		if(locj == -1){
			locj = inputText.IndexOf(">The Wine Advocate<");
			locx = inputText.IndexOf("CustomerReviews");
			temps = inputText.Substring(locj + 30, locx - locj);
			locj = temps.IndexOf(">");
			locx = temps.IndexOf("<");	
			// Keeps the text between the first '>' and the first '<', skipping two characters
			// after the '>'.
			temps2 = temps.Substring(locj + 2, locx - locj-2);
		}
		else{
			temps = inputText.Substring(locj + 26, locx - locj);
			locj = temps.IndexOf(">");
			locx = temps.IndexOf("</p");
			// Keeps the contents of the first paragraph, from just after its '>' up to "</p".
			temps2 = temps.Substring(locj + 1, locx - locj-1);
		}
		temps2 = temps2.Replace("\n", string.Empty);
		temps2 = temps2.Replace("\r", " ");
		// Everything before the first '.' becomes the description, so "Bright fruit. Long finish."
		// yields "Bright fruit".
		testx = temps2.Split ("."[0]);		
		Description = testx [0];
	}
	
	/// <summary>
	/// Finds the first bottle image URL in inputText and stores it in bottle_image_url. bottle_type
	/// becomes 0 when the first URL prefix is present and 1 when the fallback prefix is used;
	/// GetWine writes this value.
	/// </summary>
	public static void GetBottle(){
		string	temps=null;
		string	temps2=null;
		string	temps3=null;
		int	locj = 0;
		int	locx = 0;
		int	locy = 0;
		locj = inputText.IndexOf("http://cdn.fluidretail.net");
		if(locj == -1)
		{
			locj = inputText.IndexOf("http://cache.wine.com/labels/");
			bottle_type=1;
		}
		else bottle_type=0;
		// Requires at least 2000 characters after the match, or Substring throws.
		temps = inputText.Substring(locj, 2000);
		locx = temps.IndexOf("/>");
		// Trims the two characters before "/>": for `...x.jpg" />` it drops the quote and the
		// space.
		temps2 = temps.Substring(0, locx-2);
		bottle_image_url = temps2;
	}
	
	/// <summary>
	/// Coroutine that queries the catalog service for the product whose numeric Id is in the static
	/// Id, then stores the first sentence of its Description. It sets bottle_type to 1 when that
	/// description has text and to 2 when it is empty.
	/// </summary>
	public static IEnumerator GetDescription2a(){
		int val=Int32.Parse(Id);
		description_url2="http://services.wine.com/api/beta2/service.svc/json/catalog?filter=product("+val+")&apikey=YOUR_API_KEY";
		WWW www = new WWW(description_url2);		
		yield return www; 
		if(www.error==null)
		{
			Debug.Log("WWW Ok!b: ");
			var Data = SimpleJSON.JSON.Parse(www.text);
			// Yielding a plain object makes the coroutine resume on the next frame.
			yield return Data;
			string temp;
			temp=Data["Products"]["List"][0]["Description"];			
			// The appended space means an empty description has length 1 and takes the bottle_type
			// 2 branch; any description of two or more characters passes.
			temp=temp+" ";
			if(temp.Length>2){
				testx = temp.Split ("."[0]);
				Description = testx [0];
				Description = Description.Replace("\n", string.Empty);
            	Description = Description.Replace("\r", " ");
				bottle_type=1;;
			}
			else bottle_type=2;
		}	
		else
		{
			// On a failed request, Description and bottle_type keep whatever the previous wine
			// set.
			Debug.Log("WWW Error: ");
		}	
	}	
		
	/// <summary>
	/// Coroutine that produces wine.txt, one product per loop pass, waiting on each network request
	/// in turn.
	/// </summary>
	public IEnumerator GetWine(){
		string temp;
		temp=null;
		string[] temps=null;
		string[] temps2=null;

		System.IO.TextWriter w1 = new System.IO.StreamWriter("wine.txt");

		int i;
		string temp1;
		temp1=null;
		int temp2;
		int loc;
		foo = Resources.Load("catalog928") as TextAsset;
		// This local hides the static inputText, so the page text below must be assigned through
		// json.inputText.
		string inputText = foo.text;
		var data = SimpleJSON.JSON.Parse(inputText);
		yield return data;
		var Pname=data["Products"]["List"][product_num]["Name"];
		int goodpic=0;
		i=0;
		
		
		
		for(loc=0;loc!=GM.maxwines;loc+=1)//write out Wine catalog file
		{
						
			Id = (string) data["Products"]["List"][loc]["Id"]; 
			Idi=Int32.Parse(Id);
			Name = (string) data["Products"]["List"][loc]["Name"];
			Pname=data["Products"]["List"][loc]["Varietal"];
			// Index 0 and 1 take the first and second entries of the node; the same pattern gives
			// each N/name pair below.
			varietyn = (string) Pname[0];
			variety = (string) Pname[1];
			
			Pname=data["Products"]["List"][loc]["Varietal"]["WineType"];
			Typen = (string) Pname[0];
			Type = (string) Pname[1];
			
			Pname=data["Products"]["List"][loc]["Vineyard"];
			VineyardN = (string) Pname[0];
			Vineyard = (string) Pname[1];
			
			Pname=data["Products"]["List"][loc]["Appellation"];
			AppellationN = (string) Pname[0];
			Appellation = (string) Pname[1];
			
			Pname=data["Products"]["List"][loc]["Appellation"]["Region"];
			RegionN = (string) Pname[0];
			Region = (string) Pname[1];
			
			Price = (string) data["Products"]["List"][loc]["PriceRetail"];
			pricef = float.Parse(Price);
			// Rounds to the nearest whole unit, e.g. 19.99 becomes 20.
			pricei=Mathf.RoundToInt(pricef);	
			
			
			
			Pname=data["Products"]["List"][loc]["Ratings"];
			Rating = (string) Pname[0];
			
			Pname=data["Products"]["List"][loc]["Url"];
			temp1=Pname.ToString();
			// ToString returns the value in quotes; dropping the first and last character leaves
			// the bare URL.
			description_url=temp1.Substring(1,temp1.Length-2);
			// Waits for this coroutine, so its bottle_type result is this wine's when the page is read.
			yield return StartCoroutine(GetDescription2a());
			
			
			
			WWW www = new WWW(description_url);		
			yield return www; 
			if(www.error==null)
			{
				Debug.Log("WWW Ok!a: ");
				// GetDescription1 and GetBottle read this shared field, so it must be set before
				// they run.
				json.inputText = www.text;
				temp1=null;
				temp2=0;
				temp2 = json.inputText.IndexOf("tabContent theWinery");
				
			
				// Pages without the winery tab are logged and skipped, so wine.txt may hold fewer
				// than GM.maxwines lines.
				if(temp2 !=-1)
				{
					goodpic++;
					print (": "+i);					
					if(bottle_type==2)GetDescription1();
					Description_short=Description+".";	
					GetBottle();					
					// Field order, read by index elsewhere: 0 name, 1-2 varietal id/name, 3-4
					// type, 5-6 appellation, 7-8 region, 9-10 vineyard, 11 rating, 12 price, 13
					// description, 14 Id, 15 image URL, 16 bottle type.
					w1.WriteLine(Name+"^"+varietyn+"^"+variety+"^"+Typen+"^"+Type+"^"+AppellationN+"^"+Appellation+"^"+RegionN+"^"+Region+"^"+VineyardN+"^"+Vineyard+"^"+Rating+"^"+pricei+"^"+Description_short+"^"+Id+"^"+bottle_image_url+"^"+bottle_type);
				}
				else Debug.Log("WWW ErrorX2: ");	

	
			


			}	
			else
			{
				Debug.Log("WWW Error: ");
			}	
			i+=1;
		}
		print("i: ");			
		Debug.Log("done: ");
		w1.Close();		
	}

	/// <summary>
	/// Writes varieties.txt with one "name^id" line per distinct varietal id (field 1), in order of
	/// first appearance.
	/// </summary>
	public void GetVariety(){
		int i;
		i=0;
		int val;
		int goodpic=0;
		int temp;
		int t1;
		int flag2;
		string temp1;
		temp1=null;
		string temp11;
		temp11=null;
		string[] temps=null;
		string[] temps2=null;
		// Holds up to 4000 distinct keys; -1 marks an empty slot, so a key of -1 always counts as
		// already seen.
		int[] seen=new int[4000];
	
		TextAsset asset = (TextAsset)Resources.Load("wine");
        var text = asset.text;
		temps2 = text.Split (new char[] {'\n'}, StringSplitOptions.RemoveEmptyEntries);
		for(i=0;i!=4000;i+=1)	seen[i]=-1;
		
	
		System.IO.TextWriter w1 = new System.IO.StreamWriter("varieties.txt");
		val=0;
		goodpic=0;		
		for(i=0;i!=temps2.Length;i+=1)
		{
			temps = temps2[i].Split ("^"[0]);						
			flag2=0;
			t1=0;
			// Scans all 4000 slots, while the sibling methods scan only the filled ones plus one.
			for(t1=0;t1!=4000;t1+=1){
				if(seen[t1]==Int32.Parse(temps[1])) flag2=1;
			}
			if(flag2==0){
				seen[val]=Int32.Parse(temps[1]);
				w1.WriteLine(temps[2]+"^"+temps[1]);
				val+=1;
			}
			print ("i2: "+goodpic);
			goodpic+=1;
		}
		w1.Close();	
	}
	
	
	/// <summary>
	/// Same dedup as GetVariety, keyed on the vineyard id in field 9, writing "name^id" to
	/// vineyards.txt.
	/// </summary>
	public void GetVineyard(){
		int i;
		i=0;
		int val;
		int goodpic=0;
		int temp;
		int t1;
		int flag2;
		string temp1;
		temp1=null;
		string temp11;
		temp11=null;
		string[] temps=null;
		string[] temps2=null;
		int[] seen=new int[4000];
	
		TextAsset asset = (TextAsset)Resources.Load("wine");
        var text = asset.text;
		temps2 = text.Split (new char[] {'\n'}, StringSplitOptions.RemoveEmptyEntries);
		for(i=0;i!=4000;i+=1)	seen[i]=-1;
		
	
		System.IO.TextWriter w1 = new System.IO.StreamWriter("vineyards.txt");
		val=0;
		goodpic=0;		
		for(i=0;i!=temps2.Length;i+=1)
		{
			temps = temps2[i].Split ("^"[0]);						
			flag2=0;
			t1=0;
			// Checks the val filled slots plus the next empty one.
			for(t1=0;t1!=val+1;t1+=1){
				if(seen[t1]==Int32.Parse(temps[9])) flag2=1;
			}
			if(flag2==0){
				seen[val]=Int32.Parse(temps[9]);
				w1.WriteLine(temps[10]+"^"+temps[9]);
				val+=1;
			}
			print ("i2: "+goodpic);
			goodpic+=1;
		}
		w1.Close();	
	}
	
	
	
	/// <summary>
	/// Writes regions.txt keyed on the region id in field 7; the inner check also marks any
	/// negative id as seen, so those lines are never written.
	/// </summary>
	public void GetRegion(){
		int i;
		i=0;
		int val;
		int goodpic=0;
		int temp;
		int t1;
		int flag2;
		string temp1;
		temp1=null;
		string temp11;
		temp11=null;
		string[] temps=null;
		string[] temps2=null;
		int[] seen=new int[4000];
	
		TextAsset asset = (TextAsset)Resources.Load("wine");
        var text = asset.text;
		temps2 = text.Split (new char[] {'\n'}, StringSplitOptions.RemoveEmptyEntries);
		for(i=0;i!=4000;i+=1)	seen[i]=-1;
		
	
		System.IO.TextWriter w1 = new System.IO.StreamWriter("regions.txt");
		val=0;
		goodpic=0;		
		for(i=0;i!=temps2.Length;i+=1)
		{
			temps = temps2[i].Split ("^"[0]);						
			flag2=0;
			t1=0;
			for(t1=0;t1!=val+1;t1+=1){
				if(seen[t1]==Int32.Parse(temps[7]) || Int32.Parse(temps[7]) <0) flag2=1;
			}
			if(flag2==0){
				seen[val]=Int32.Parse(temps[7]);
				w1.WriteLine(temps[8]+"^"+temps[7]);
				val+=1;
			}
			print ("i2: "+goodpic);
			goodpic+=1;
		}
		w1.Close();	
	}
	
	
	
	
	
	/// <summary>
	/// Writes vintage.txt with one "year^name" line per distinct year, taken from the last
	/// space-separated word of the name.
	/// </summary>
	public void GetVintage(){
		int i;
		i=0;
		int val;
		int goodpic=0;
		int temp;
		int t1;
		int flag2;
		int flag2e;
		int intt1;
		string temp1;
		temp1=null;
		string temp11;
		temp11=null;
		string[] temps=null;
		string[] temps3=null;
		string[] temps2=null;
		int[] seen=new int[4000];
	
		TextAsset asset = (TextAsset)Resources.Load("wine");
        var text = asset.text;
		temps2 = text.Split (new char[] {'\n'}, StringSplitOptions.RemoveEmptyEntries);
		for(i=0;i!=4000;i+=1)	seen[i]=-1;
		
	
		System.IO.TextWriter w1 = new System.IO.StreamWriter("vintage.txt");
		val=0;
		goodpic=0;		
		for(i=0;i!=temps2.Length;i+=1)
		{
			temps = temps2[i].Split ("^"[0]);	
			temps3 = temps[0].Split (" "[0]);		
			flag2e=0;
			// "Reserve Cabernet 2012" yields 2012; a name ending in a non-number is skipped.
			if( int.TryParse(temps3[temps3.Length-1],out intt1)==true ) flag2e=1;
			
			
			if(flag2e==1){
				flag2=0;
				t1=0;
				for(t1=0;t1!=val+1;t1+=1){
					if(seen[t1]==intt1) flag2=1;
				}
				if(flag2==0){
					seen[val]=intt1;
					w1.WriteLine(intt1+"^"+temps[0]);
					val+=1;
				}
			}
			goodpic+=1;
		}
		print ("i2: "+goodpic);
		w1.Close();	
	}
	
	/// <summary>
	/// Field 11 must parse as an integer on every line. One "rating^name" line is written per
	/// distinct rating, naming the first wine with it.
	/// </summary>
	public void GetRating(){
		int i;
		i=0;
		int val;
		int goodpic=0;
		int temp;
		int t1;
		int flag2;
		string temp1;
		temp1=null;
		string temp11;
		temp11=null;
		string[] temps=null;
		string[] temps2=null;
		int[] seen=new int[4000];
		
		TextAsset asset = (TextAsset)Resources.Load("wine");
        var text = asset.text;
		temps2 = text.Split (new char[] {'\n'}, StringSplitOptions.RemoveEmptyEntries);
		for(i=0;i!=4000;i+=1)	seen[i]=-1;
		
	
		System.IO.TextWriter w1 = new System.IO.StreamWriter("rating.txt");
		val=0;
		goodpic=0;		
		for(i=0;i!=temps2.Length;i+=1)
		{
			temps = temps2[i].Split ("^"[0]);						
			flag2=0;
			t1=0;
			for(t1=0;t1!=val+1;t1+=1){
				if(seen[t1]==Int32.Parse(temps[11])) flag2=1;
			}
			if(flag2==0){
				seen[val]=Int32.Parse(temps[11]);
				w1.WriteLine(temps[11]+"^"+temps[0]);
				val+=1;
			}
			
			goodpic+=1;
		}
		print ("i2: "+goodpic);
		w1.Close();	
	}	
		
	public void Start ()
	{
		// Sets the record count that GetWine uses as its loop bound; the other writers here read every
		// line of wine.txt.
		GM.maxwines=24;		
	}
	 

	// Update is called once per frame
	public void Update () {
		
	}

}
