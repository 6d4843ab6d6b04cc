// Stand-in for the SimpleJSON library, which no package registry here serves: the parsing is handed
// on to System.Text.Json. A missing key gives a node that equals null and reads as "", false and 0.
using System.Globalization;
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONNode
	{
		private JsonElement m_Element;
		private bool m_Missing;

		private JSONNode(JsonElement element, bool missing)
		{
			m_Element = element;
			m_Missing = missing;
		}

		public static JSONNode Parse(string json)
		{
			using (JsonDocument document = JsonDocument.Parse(json))
				return new JSONNode(document.RootElement.Clone(), false);
		}

		private static JSONNode Missing { get { return new JSONNode(default(JsonElement), true); } }

		public JSONNode this[string key]
		{
			get
			{
				JsonElement child;
				if (!m_Missing && m_Element.ValueKind == JsonValueKind.Object && m_Element.TryGetProperty(key, out child))
					return new JSONNode(child, false);
				return Missing;
			}
		}

		public JSONNode this[int index]
		{
			get
			{
				if (!m_Missing && m_Element.ValueKind == JsonValueKind.Array && index >= 0 && index < m_Element.GetArrayLength())
					return new JSONNode(m_Element[index], false);
				return Missing;
			}
		}

		public int Count
		{
			get
			{
				if (m_Missing)
					return 0;
				if (m_Element.ValueKind == JsonValueKind.Array)
					return m_Element.GetArrayLength();
				if (m_Element.ValueKind == JsonValueKind.Object)
				{
					int count = 0;
					foreach (JsonProperty property in m_Element.EnumerateObject())
						count++;
					return count;
				}
				return 0;
			}
		}

		public string Value
		{
			get
			{
				if (m_Missing || m_Element.ValueKind == JsonValueKind.Null)
					return string.Empty;
				if (m_Element.ValueKind == JsonValueKind.String)
					return m_Element.GetString();
				return m_Element.GetRawText();
			}
		}

		public bool AsBool
		{
			get
			{
				bool value;
				// Only "true" or "false" in any case parse here; SimpleJSON also reads any other
				// non-empty value, such as "1", as true.
				return bool.TryParse(Value, out value) && value;
			}
		}

		public float AsFloat
		{
			get
			{
				float value;
				return float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0.0f;
			}
		}

		public static bool operator ==(JSONNode a, object b)
		{
			if (b == null)
				return (object)a == null || a.m_Missing;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(JSONNode a, object b)
		{
			return !(a == b);
		}
	}

	public static class JSON
	{
		public static JSONNode Parse(string json)
		{
			return JSONNode.Parse(json);
		}
	}
}
