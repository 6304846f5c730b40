using UnityScript.Lang;

/// <summary>
/// Finds tagged sections by plain string splitting on "&lt;tag&gt;" and "&lt;/tag&gt;", without
/// parsing XML, so a tag written with attributes does not match. Each method splits the whole text
/// again on every call.
/// </summary>
[System.Serializable]
public class parseXml
{
	public string xml;
	public Array data;
	public int rockets;
	
	public parseXml(string xm, bool cleanup)
	{
		
		// The stored text is always the input unchanged, with or without cleanup.
		this.xml = xm;
	}

	/// <summary>
	/// The loop runs once per piece after the first, so the result is the number of "&lt;tag&gt;"
	/// occurrences, zero when the tag is absent.
	/// </summary>
	public 	virtual  int count(string tag)
	{
		var
		array = xml.Split(new []{"<" + tag + ">"}, System.StringSplitOptions.None);
		var
		array2 = new Array();
		for (var i = 1; i < array.Length; i++) {
			var
			array3 = array[1].Split(new [] {"</" + tag + ">"}, System.StringSplitOptions.None);
			array2.Push(array3[0]);
		}
		return array2.length;
	}

	/// <summary>
	/// Returns the text between the index-th "&lt;tag&gt;" (counting from zero) and the next
	/// "&lt;/tag&gt;" after it.
	/// </summary>
	public 	virtual  object tagContent(string tag, int index)
	{
		var
		array = xml.Split(new []{"<" + tag + ">"}, System.StringSplitOptions.None);
		var
		array2 = new Array();
		for (var i = 1; i < array.Length; i++) {
			var
			array3 = array[i].Split(new [] {"</" + tag + ">"}, System.StringSplitOptions.None);
			array2.Push(array3[0]);
		}
		return array2[index];
	}

	/// <summary>
	/// Takes the tag section that counter selects and returns the text between its first
	/// "&lt;child&gt;" and the following "&lt;/child&gt;".
	/// </summary>
	public virtual string getChildOf(string tag, int index, string child, int counter)
	{
		var
		array = xml.Split(new []{"<" + tag + ">"}, System.StringSplitOptions.None);
		var
		array2 = new Array();
		for (var i = 1; i < array.Length; i++) {
			var
			array3 = array[counter + 1].Split(new []{"</" + tag + ">"}, System.StringSplitOptions.None);
			array2.Push(array3[0]);
		}

		var
		text = (string)array2[index];
		var
		array4 = text.Split(new []{"<" + child + ">"}, System.StringSplitOptions.None);
		var
		array5 = array4[1].Split(new []{"</" + child + ">"}, System.StringSplitOptions.None);
		return array5[0];
	}
}
