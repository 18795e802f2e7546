// Stand-in for the XML parser library the stage script is read with (XMLParser, XMLNode), on System.Xml: a path such
// as "data>0>stage>1>d>3>s>0>_text" walks lists of child elements by name and index; "_text" is an element's text.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

public class XMLParser
{
	public XMLNode Parse( string content )
	{
		return new XMLNode( XDocument.Parse( content ) );
	}
}

public class XMLNode
{
	XContainer container;

	internal XMLNode( XContainer container )
	{
		this.container = container;
	}

	public List<XMLNode> GetNodeList( string path )
	{
		return Walk( path ) as List<XMLNode>;
	}

	// Null where the path leads nowhere.
	public string GetValue( string path )
	{
		return Walk( path ) as string;
	}

	object Walk( string path )
	{
		object at = this;
		foreach ( string step in path.Split( '>' ) )
		{
			XMLNode node = at as XMLNode;
			List<XMLNode> list = at as List<XMLNode>;
			int index;
			if ( node != null )
			{
				at = step == "_text" ? (object)( (XElement)node.container ).Value : node.container.Elements( step ).Select( e => new XMLNode( e ) ).ToList();
			}
			else if ( list != null && int.TryParse( step, out index ) && index < list.Count )
			{
				at = list[ index ];
			}
			else
			{
				return null;
			}
		}
		return at;
	}
}
