// Stand-in for the game engine's object model (UnityEngine: Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): plain headless objects that let the game's code run; see Engine.cs for the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// A destroyed object counts as null, as the engine's objects do.
		public static bool operator ==( Object a, Object b )
		{
			return ReferenceEquals( a, b ) || ( IsNull( a ) && IsNull( b ) );
		}

		public static bool operator !=( Object a, Object b )
		{
			return !( a == b );
		}

		public static implicit operator bool( Object obj )
		{
			return !IsNull( obj );
		}

		static bool IsNull( Object obj )
		{
			return ReferenceEquals( obj, null ) || obj.destroyed;
		}

		public override bool Equals( object other )
		{
			return ReferenceEquals( this, other );
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		// Takes effect at the end of the frame.
		public static void Destroy( Object obj )
		{
			if ( obj )
			{
				Engine.doomed.Add( obj );
			}
		}

		public static void DestroyImmediate( Object obj )
		{
			if ( obj )
			{
				obj.Dispose();
			}
		}

		internal virtual void Dispose()
		{
			destroyed = true;
		}

		// A fresh copy of a prefab, awake before it is handed back.
		public static Object Instantiate( Object original, Vector3 position, Quaternion rotation )
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			// The rotation argument is ignored, and a component passed as original throws
			// InvalidCastException. Unity applies the rotation and, given a component, clones its
			// whole object.
			GameObject copy = ( (GameObject)original ).Copy( copies );
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			foreach ( Component component in copies.Values.OfType<Component>() )
			{
				component.PointAtCopies( copies );
			}
			Engine.Wake( copy );
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public bool active = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		// Host side: a new object joins the scene.
		public GameObject( string name )
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add( transform );
			Engine.scene.Add( this );
		}

		internal bool activeInHierarchy
		{
			get { return !destroyed && active && ( transform.parent == null || transform.parent.gameObject.activeInHierarchy ); }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent( typeof( T ) );
		}

		public Component GetComponent( Type type )
		{
			return components.FirstOrDefault( c => type.IsInstanceOfType( c ) && !c.destroyed );
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().Where( c => !c.destroyed ).ToArray();
		}

		public Component AddComponent( string className )
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies().Select( a => a.GetType( className ) ).First( t => t != null );
			return AddComponent( type );
		}

		// Host side as well: while a scene is being built its components wait for Engine.Begin to wake.
		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent( typeof( T ) );
		}

		Component AddComponent( Type type )
		{
			Component component = (Component)Activator.CreateInstance( type, true );
			component.gameObject = this;
			components.Add( component );
			if ( !Engine.loading )
			{
				Engine.Wake( component );
			}
			return component;
		}

		public static GameObject Find( string name )
		{
			return Engine.Live().FirstOrDefault( g => g.name == name );
		}

		public static GameObject[] FindGameObjectsWithTag( string tag )
		{
			// A tag no object carries gives an empty array here; Unity throws for a tag that is
			// not defined.
			return Engine.Live().Where( g => g.tag == tag ).ToArray();
		}

		// Calls the method on each component, private ones too; a coroutine method is started.
		public void SendMessage( string methodName, object value = null )
		{
			bool received = false;
			foreach ( Component component in components.ToArray() )
			{
				MethodInfo method = component.GetType().GetMethod( methodName, Engine.ANY );
				if ( method == null )
				{
					continue;
				}
				ParameterInfo[] parameters = method.GetParameters();
				object[] args = null;
				if ( parameters.Length == 1 )
				{
					Type type = parameters[ 0 ].ParameterType;
					// A mismatched argument is converted, so the string "false" reaches a bool
					// parameter as false. Unity's SendMessage does not convert.
					args = new object[]{ value == null || type.IsInstanceOfType( value ) ? value : Convert.ChangeType( value, type, CultureInfo.InvariantCulture ) };
				}
				object result = method.Invoke( component, BindingFlags.DoNotWrapExceptions, null, args, null );
				if ( result is IEnumerator )
				{
					( (MonoBehaviour)component ).StartCoroutine( (IEnumerator)result );
				}
				received = true;
			}
			if ( !received )
			{
				Console.Error.WriteLine( "SendMessage " + methodName + " has no receiver!" );
			}
		}

		internal IEnumerable<GameObject> Tree()
		{
			return new[]{ this }.Concat( transform.children.ToArray().SelectMany( c => c.gameObject.Tree() ) );
		}

		internal GameObject Copy( Dictionary<Object, Object> copies )
		{
			GameObject copy = new GameObject( name ) { tag = tag, layer = layer, active = active };
			copy.components.Clear();
			foreach ( Component component in components )
			{
				Component twin = (Component)component.MemberwiseCopy();
				twin.gameObject = copy;
				copy.components.Add( twin );
				copies[ component ] = twin;
			}
			copies[ this ] = copy;
			copy.transform = (Transform)copies[ transform ];
			copy.transform.parentTransform = null;
			copy.transform.children = new List<Transform>();
			foreach ( Transform child in transform.children )
			{
				Transform childCopy = child.gameObject.Copy( copies ).transform;
				childCopy.parentTransform = copy.transform;
				copy.transform.children.Add( childCopy );
			}
			return copy;
		}

		internal override void Dispose()
		{
			foreach ( GameObject part in Tree().ToList() )
			{
				part.destroyed = true;
				part.components.ForEach( c => c.destroyed = true );
				Engine.scene.Remove( part );
			}
			if ( transform.parent != null )
			{
				transform.parent.children.Remove( transform );
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awake, started;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal object MemberwiseCopy()
		{
			Component copy = (Component)MemberwiseClone();
			copy.awake = copy.started = false;
			return copy;
		}

		// After Instantiate: references into the prefab point at the copy's parts, materials are the copy's own.
		internal void PointAtCopies( Dictionary<Object, Object> copies )
		{
			for ( Type type = GetType(); type != typeof( Component ) && type != typeof( Transform ); type = type.BaseType )
			{
				foreach ( FieldInfo field in type.GetFields( Engine.ANY | BindingFlags.DeclaredOnly ) )
				{
					object value = field.GetValue( this );
					Object copy;
					if ( value is Material )
					{
						// Unity leaves a Material field on a script pointing at the same material
						// after Instantiate; here each copy gets its own.
						field.SetValue( this, new Material( (Material)value ) );
					}
					else if ( value is Object && copies.TryGetValue( (Object)value, out copy ) )
					{
						field.SetValue( this, copy );
					}
				}
			}
		}

		internal override void Dispose()
		{
			destroyed = true;
			gameObject.components.Remove( this );
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		// Runs to the first yield at once; see Engine for when it resumes.
		public void StartCoroutine( IEnumerator routine )
		{
			Engine.Run( this, routine );
		}

		// Ends this component's coroutines, the one waiting included.
		public void StopAllCoroutines()
		{
			Engine.Stop( this );
		}
	}

	public sealed class Transform : Component
	{
		Vector3 localPosition;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 eulerAngles;
		public Vector3 localScale = new Vector3( 1, 1, 1 );

		public Vector3 position
		{
			// Parent rotation and scale are ignored, unlike Unity, so a child's world position is
			// just its parent's plus its local offset.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Keeps the world position, as the engine does.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 keep = position;
				if ( parentTransform != null )
				{
					parentTransform.children.Remove( this );
				}
				parentTransform = value;
				if ( value != null )
				{
					value.children.Add( this );
				}
				position = keep;
			}
		}

		public void Translate( Vector3 translation )
		{
			// This is a world-space move; Unity's Translate defaults to the object's own axes.
			position = position + translation;
		}
	}
}
