// Stand-in for the Unity engine: the scene, its frame loop and coroutines, Time and Application.
// Engine is the host's side of it: Unity loads a level and runs its frames, here the host calls LoadLevel and Step.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		class runningCoroutine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public double wakeTime;
			public int wakeFrame;
		}
		
		internal static List<GameObject> objects = new List<GameObject>();
		static List<runningCoroutine> coroutines = new List<runningCoroutine>();
		static List<KeyValuePair<double, GameObject>> destroyQueue = new List<KeyValuePair<double, GameObject>>();
		static double clock;
		static double levelStart;
		static int frame;
		
		//ends the last scene's objects and starts the level's clock; the host then builds the level's objects
		public static void LoadLevel(string name){
			foreach(GameObject o in objects.ToArray())
				destroy(o);
			Application.loadedLevelName = name;
			levelStart = clock;
			Time.timeSinceLevelLoad = 0;
		}
		
		//a prefab stays out of the scene: it is not updated nor found, only instantiated
		public static GameObject MakePrefab(GameObject prefab){
			objects.Remove(prefab);
			return prefab;
		}
		
		//one frame: Awake for the new objects, then Start, then Update, then the coroutines
		public static void Step(float deltaTime){
			frame++;
			clock += deltaTime;
			Time.deltaTime = deltaTime;
			Time.time = (float)clock;
			Time.timeSinceLevelLoad = (float)(clock - levelStart);
			
			foreach(KeyValuePair<double, GameObject> d in destroyQueue.ToArray()){
				if(d.Key <= clock){
					destroyQueue.Remove(d);
					destroy(d.Value);
				}
			}
			
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach(GameObject o in objects.ToArray()){
				foreach(Component c in o.components.ToArray()){
					if(c is MonoBehaviour)
						scripts.Add((MonoBehaviour)c);
				}
			}
			foreach(MonoBehaviour s in scripts){
				if(!s.awoken && isRunning(s)){
					s.awoken = true;
					call(s, "Awake");
				}
			}
			foreach(MonoBehaviour s in scripts){
				if(!s.started && s.awoken && isRunning(s)){
					s.started = true;
					IEnumerator routine = call(s, "Start") as IEnumerator;
					if(routine != null)
						startCoroutine(s, routine);
				}
			}
			foreach(MonoBehaviour s in scripts){
				if(s.started && isRunning(s))
					call(s, "Update");
			}
			foreach(runningCoroutine r in coroutines.ToArray()){
				if(!isRunning(r.owner))
					coroutines.Remove(r);
				else if(r.wakeFrame < frame && r.wakeTime <= clock + 1e-4)
					resume(r);
			}
		}
		
		static bool isRunning(MonoBehaviour s){
			return !s.gameObject.destroyed && s.gameObject.activeSelf;
		}
		
		//runs a coroutine to its first yield at once
		internal static void startCoroutine(MonoBehaviour owner, IEnumerator body){
			runningCoroutine r = new runningCoroutine();
			r.owner = owner;
			r.body = body;
			coroutines.Add(r);
			resume(r);
		}
		
		//WaitForSeconds resumes after that much game time, any other yield on the next frame
		static void resume(runningCoroutine r){
			if(!r.body.MoveNext()){
				coroutines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.wakeTime = clock + (wait == null ? 0 : wait.seconds);
			r.wakeFrame = frame;
		}
		
		internal static object call(object target, string methodName){
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
			return method == null ? null : method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
		
		//the clone gets the original's tag, scale and components, with their field values, at the given position
		internal static GameObject instantiate(GameObject original, Vector3 position){
			GameObject clone = new GameObject(original.name + "(Clone)");
			clone.tag = original.tag;
			clone.transform.position = position;
			clone.transform.localScale = original.transform.localScale;
			clone.SetActive(original.activeSelf);
			foreach(Component c in original.components)
				c.copyTo(clone);
			return clone;
		}
		
		internal static void destroy(GameObject o){
			o.destroyed = true;
			objects.Remove(o);
		}
		
		internal static void destroyLater(GameObject o, float delay){
			destroyQueue.Add(new KeyValuePair<double, GameObject>(clock + delay, o));
		}
	}
	
	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}
	
	public static class Application {
		public static string loadedLevelName { get; internal set; }
	}
	
	public class WaitForSeconds {
		internal float seconds;
		
		public WaitForSeconds(float seconds){
			this.seconds = seconds;
		}
	}
	
	public static class PlayerPrefs {
		static Dictionary<string, float> floats = new Dictionary<string, float>();
		
		public static void SetFloat(string key, float value){
			floats[key] = value;
		}
		
		public static float GetFloat(string key){
			float value;
			floats.TryGetValue(key, out value);
			return value;
		}
	}
}
