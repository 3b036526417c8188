// Stand-in for the Unity engine: the built-in components and assets that this game's scripts use. Nothing is drawn
// or heard: each keeps the state that the scripts set and read.
namespace UnityEngine {
	public class Material : Object {
		public Color color = new Color(1, 1, 1, 1);
		
		public Material(){
		}
		
		public Material(Material source){
			name = source.name;
			color = source.color;
		}
	}
	
	public class Renderer : Component {
		Material ownMaterial = new Material();
		
		public bool enabled = true;
		
		//as in Unity, a renderer keeps its own copy of the material it is given
		public Material material { get { return ownMaterial; } set { ownMaterial = new Material(value); } }
		
		internal override Component copyTo(GameObject clone){
			Renderer copy = (Renderer)base.copyTo(clone);
			copy.material = ownMaterial;
			return copy;
		}
	}
	
	public class TextMesh : Component {
		public string text = "";
		public float characterSize = 1f;
	}
	
	public class AudioClip : Object {
	}
	
	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;
		
		public bool isPlaying { get; private set; }
		
		public void Play(){
			isPlaying = true;
		}
	}
}
