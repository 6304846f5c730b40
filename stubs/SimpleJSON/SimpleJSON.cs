// A small replacement of SimpleJSON (outside code that NuGet does not serve) over System.Text.Json,
// with what the app's scripts call.
using System.Linq;
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string text)
		{
			return new JSONNode(JsonDocument.Parse(text).RootElement);
		}
	}

	public class JSONNode
	{
		JsonElement element;

		public JSONNode(JsonElement element) { this.element = element; }

		/// <summary>
		/// The member of that name, or null where it is missing.
		/// </summary>
		public JSONNode this[string name]
		{
			get {
				JsonElement member;
				return element.ValueKind == JsonValueKind.Object && element.TryGetProperty(name, out member) ? new JSONNode(member) : null;
			}
		}

		/// <summary>
		/// The i-th element of an array, or the i-th member of an object in document order.
		/// </summary>
		public JSONNode this[int i]
		{
			get {
				return new JSONNode(element.ValueKind == JsonValueKind.Array ? element[i] : element.EnumerateObject().ElementAt(i).Value);
			}
		}

		/// <summary>
		/// A string's value, or the text of a number.
		/// </summary>
		public static implicit operator string(JSONNode node)
		{
			if (node == null) return null;
			return node.element.ValueKind == JsonValueKind.String ? node.element.GetString() : node.element.GetRawText();
		}

		// The JSON text as it stands in the document; a string comes quoted.
		public override string ToString() { return element.GetRawText(); }
	}
}
