// Stand-in for the Unity engine: objects, components and game objects of the scene, with only the members that
// this game's scripts and its host call. Engine.cs runs their frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		string objectName = "";
		
		public virtual string name { get { return objectName; } set { objectName = value; } }
		
		internal virtual bool isDestroyed { get { return false; } }
		
		//as in Unity, a destroyed object compares equal to null
		public static bool operator ==(Object a, Object b){
			if(ReferenceEquals(b, null))
				return ReferenceEquals(a, null) || a.isDestroyed;
			if(ReferenceEquals(a, null))
				return b.isDestroyed;
			return ReferenceEquals(a, b);
		}
		
		public static bool operator !=(Object a, Object b){
			return !(a == b);
		}
		
		public override bool Equals(object other){
			return base.Equals(other);
		}
		
		public override int GetHashCode(){
			return base.GetHashCode();
		}
		
		//the rotation is not kept: nothing here is drawn
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			return Engine.instantiate((GameObject)original, position);
		}
		
		public static void Destroy(Object obj){
			Engine.destroy((GameObject)obj);
		}
		
		public static void Destroy(Object obj, float t){
			Engine.destroyLater((GameObject)obj, t);
		}
	}
	
	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		
		public Transform transform { get { return gameObject.transform; } }
		
		public Renderer renderer { get { return gameObject.renderer; } }
		
		public AudioSource audio { get { return gameObject.audio; } }
		
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		
		internal override bool isDestroyed { get { return gameObject.isDestroyed; } }
		
		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
		
		//a copy of this component, field values and all, on the clone of its game object
		internal virtual Component copyTo(GameObject clone){
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = clone;
			clone.components.Add(copy);
			return copy;
		}
	}
	
	public class MonoBehaviour : Component {
		internal bool awoken;
		internal bool started;
		
		public static void print(object message){
			Console.WriteLine(message);
		}
		
		public void StartCoroutine(IEnumerator routine){
			Engine.startCoroutine(this, routine);
		}
		
		internal override Component copyTo(GameObject clone){
			MonoBehaviour copy = (MonoBehaviour)base.copyTo(clone);
			copy.awoken = false;
			copy.started = false;
			return copy;
		}
	}
	
	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool destroyed;
		
		public string tag = "Untagged";
		
		public Transform transform { get; private set; }
		
		public bool activeSelf { get; private set; }
		
		//a new game object enters the current scene
		public GameObject(string name){
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			transform.gameObject = this;
			Engine.objects.Add(this);
		}
		
		internal override bool isDestroyed { get { return destroyed; } }
		
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		
		public T GetComponent<T>() where T : Component {
			foreach(Component c in components){
				if(c is T)
					return (T)c;
			}
			return null;
		}
		
		//its Awake and Start come with the next frame, after the host has set its fields as the editor would
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		
		//an inactive object gets no Start or Update, and its coroutines stop
		public void SetActive(bool value){
			activeSelf = value;
		}
		
		//calls that method, private too, on each component of this object
		public void SendMessage(string methodName){
			foreach(Component c in components.ToArray())
				Engine.call(c, methodName);
		}
		
		public static GameObject[] FindGameObjectsWithTag(string tag){
			return Engine.objects.FindAll(o => o.activeSelf && o.tag == tag).ToArray();
		}
	}
	
	public sealed class Transform : Component {
		List<Transform> children = new List<Transform>();
		
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		
		public int childCount { get { return children.Count; } }
		
		public Transform GetChild(int index){
			return children[index];
		}
		
		public void SetParent(Transform parent){
			parent.children.Add(this);
		}
	}
}
