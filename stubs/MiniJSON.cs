// Stand-in for the MiniJSON library: Deserialize on System.Text.Json, into Dictionary<string, object>, List<object>,
// string, long, double, bool and null.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		public static object Deserialize( string json )
		{
			// A null string throws here; MiniJSON's Deserialize returns null for it.
			using ( JsonDocument document = JsonDocument.Parse( json ) )
			{
				return Value( document.RootElement );
			}
		}

		static object Value( JsonElement element )
		{
			switch ( element.ValueKind )
			{
				case JsonValueKind.Object:
					return element.EnumerateObject().ToDictionary( p => p.Name, p => Value( p.Value ) );
				case JsonValueKind.Array:
					return element.EnumerateArray().Select( Value ).ToList();
				case JsonValueKind.String:
					return element.GetString();
				case JsonValueKind.Number:
					long whole;
					return element.TryGetInt64( out whole ) ? (object)whole : element.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}
	}
}
