// The host's part: the objects the game's scene holds, made with the real src/ classes on the engine stand-in.
// Roots are named after Main's fields. A reference field that nothing below names points at the object
// of its type that an ancestor (or the object itself) holds, or at the one camera or Main; else it is a
// child named after the field, made the same way. Children are made before their parent's script, so
// their scripts start first, as the screens expect when their Start hides them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Build resets the statics and calls Load, which fills roots and prefabs and sets every deferred
/// field; Runner then reaches objects through Find.
/// </summary>
public class Scene
{
	/// <summary>
	/// Keyed by root name; Root overwrites an entry whose name is already in use.
	/// </summary>
	public readonly Dictionary<string, GameObject> roots = new Dictionary<string, GameObject>();
	/// <summary>
	/// Resolve hands a prefab to any field named after it whose type the prefab holds, e.g. a field
	/// named "particle".
	/// </summary>
	readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
	/// <summary>
	/// Fields whose target does not exist yet (Main, the camera, a type still being built); Load
	/// sets them once every object is made.
	/// </summary>
	readonly List<(Component owner, FieldInfo field)> pending = new List<(Component, FieldInfo)>();
	/// <summary>
	/// Types whose making is in progress; Resolve returns null for a field these types fit, so a
	/// field pointing back at an enclosing script is deferred rather than made again as a child,
	/// which would recurse without end.
	/// </summary>
	readonly Stack<Type> building = new Stack<Type>();
	/// <summary>
	/// The types that exist only once: Resolve defers fields of these types instead of making new
	/// children for them.
	/// </summary>
	static readonly Type[] shared = { typeof(Main), typeof(tk2dCamera) };
	/// <summary>
	/// Frame counts by animator object name; Clips gives any other name 40 frames.
	/// </summary>
	static readonly Dictionary<string, int> frameCounts = new Dictionary<string, int> {
		{ "eggCrack", 18 }, { "nestAnim", 6 }, { "headAnim", 4 }, { "bodyAnim", 4 }, { "item1_anim", 4 }, { "item2_anim", 4 }, { "item3_anim", 4 },
		{ "bodyParts0", 4 }, { "bodyParts1", 4 }, { "bodyParts2", 4 }, { "bodyParts3", 4 }, { "bodyParts4", 4 } };
	/// <summary>
	/// The one collection that Make gives to every tk2dSprite.
	/// </summary>
	tk2dSpriteCollectionData sprites;

	/// <summary>
	/// Recorded on the first Launch and written back on every later one.
	/// </summary>
	static Dictionary<FieldInfo, object> launchStatics;

	/// <summary>A new launch: the engine and the game's statics as at start, then the scene.</summary>
	public static Scene Build()
	{
		Launch();
		var scene = new Scene();
		scene.Load();
		return scene;
	}

	/// <summary>Puts the engine and the game's static fields back as they were when the program started.</summary>
	public static void Launch()
	{
		// The engine is reset before the statics are touched.
		Engine.Reset();
		// The first call records each static field of the game's assembly, leaving out open
		// generic types and const and readonly fields; later calls set the recorded values back,
		// and a reference value comes back as the same object, so changes made inside it stay.
		if (launchStatics == null)
			launchStatics = typeof(Main).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition)
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
		else
			foreach (var f in launchStatics) f.Key.SetValue(null, f.Value);
	}

	/// <summary>The object at PATH: root name, then child names, '/' between them.</summary>
	public GameObject Find(string path)
	{
		// Splits at the first '/' only: "paintScene/eggBase/pattern1" gives the root "paintScene"
		// and the child path "eggBase/pattern1" for Transform.Find; an unknown root gives null.
		string[] parts = path.Split(new[] { '/' }, 2);
		GameObject root;
		if (!roots.TryGetValue(parts[0], out root)) return null;
		Transform t = parts.Length == 1 ? root.transform : root.transform.Find(parts[1]);
		return t == null ? null : t.gameObject;
	}

	void Load()
	{
		// The manager, the camera, the sprite collection and the prefabs come first, because the
		// screens made later resolve their fields against them.
		Root("tk2dUIManager").AddComponent<tk2dUIManager>();
		Root("pixelPerfectScript").AddComponent<pixelPerfectScript>();
		GameObject cam = Root("cam");
		cam.AddComponent<Camera>();
		cam.AddComponent<tk2dCamera>();
		// The collection's object goes through Engine.Prefab and stays out of roots, so Find
		// cannot reach it.
		sprites = Engine.Prefab(new GameObject("sprites")).AddComponent<tk2dSpriteCollectionData>();
		foreach (string name in new[] { "splash", "brush_red", "brush_yellow", "brush_green", "brush_blue", "lamp_switch_on", "lamp_switch_off",
			"feather1", "feather2", "feather3", "feather4", "ad_puppy", "ad_pony", "ad_kitten" })
		{
			sprites.spriteNames.Add(name);
			// "splash" is 2.4 by 4 units; every other sprite is 1 by 1.
			sprites.spriteSizes.Add(name == "splash" ? new Vector2(2.4f, 4) : new Vector2(1, 1));
		}
		// Prefabs are made before any screen so that Resolve can match fields named after them.
		MakePrefabs();
		Make<soundHandler>(Root("soundHandler"), ("brushFader", 0.9f));
		Root("YesNoDialogBox").AddComponent<YesNoDialogBox>();

		var screens = new List<(string, object)>();
		// Each public MonoBehaviour field of Main except the camera becomes a root named after the
		// field; the screen's type is pushed first so that children made in MakeScreen before the
		// screen's own Make also defer a field of that type.
		foreach (FieldInfo f in typeof(Main).GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (typeof(MonoBehaviour).IsAssignableFrom(f.FieldType) && f.FieldType != typeof(tk2dCamera))
			{
				building.Push(f.FieldType);
				screens.Add((f.Name, MakeScreen(Root(f.Name), f.Name, f.FieldType)));
				building.Pop();
			}
		screens.Add(("cam", cam.GetComponent<tk2dCamera>()));
		// These two reuse the screen roots as places; the lookup throws KeyNotFoundException if
		// Main has no field of either name.
		screens.Add(("popUpShowLocation", roots["nestScene"]));
		screens.Add(("fullScreenAdvertLocation", roots["hatchScene"]));
		// Main comes last, so every screen it names is already made and is given to it directly.
		Make<Main>(Root("Main"), screens.ToArray());

		foreach (var (owner, field) in pending)
		{
			// Each deferred field takes the nearest holder on its owner or the owner's ancestors,
			// else the first root in roots' order holding one; First throws
			// InvalidOperationException when no root holds that type.
			field.SetValue(owner, Held(owner.gameObject, field.FieldType) ?? roots.Values.Select(r => r.GetComponent(field.FieldType)).First(c => c != null));
		}
	}

	void MakePrefabs()
	{
		// Each sprite goes on before its script, so a tk2dSprite field on the script resolves
		// through Held to the sprite on the same object instead of to a new child.
		GameObject particle = Prefab("particle");
		particle.AddComponent<tk2dSprite>();
		Make<particleScript>(particle);
		GameObject spark = Prefab("spark");
		spark.AddComponent<tk2dSprite>();
		Make<sparkScript>(spark);
		GameObject fur = Prefab("fur");
		fur.AddComponent<tk2dSprite>();
		Make<tk2dSpriteAnimator>(fur);
		Make<furScript>(fur);
		GameObject kiss = Prefab("kissObj");
		// The "destroy" event fires at the clip's end, 0.5 s in.
		Anim(kiss, Clip("kiss", 0.5f, false, (0.5f, "destroy")));
		Make<removeOnAnimComplete>(kiss);
		GameObject button = Prefab("button");
		// The text meshes are children of the button, limited to 40 and 80 characters, and the
		// description wraps at 30.
		Make<moreGamesButScript>(button, ("titleText", Make<tk2dTextMesh>(Child(button, "titleText"), ("maxChars", 40))),
			("descriptionText", Make<tk2dTextMesh>(Child(button, "descriptionText"), ("maxChars", 80), ("wordWrapWidth", 30))));
		// The prefabs go to Engine.Prefab only once every part and script is on them.
		foreach (GameObject p in prefabs.Values) Engine.Prefab(p);
	}

	// The screens whose tasks need more than the general rule: places, drag items, areas, clips.
	Component MakeScreen(GameObject s, string name, Type type)
	{
		// Named cases return the finished screen; "mainMenu" only makes its children and then
		// breaks to the general rule below, as any unnamed screen does.
		switch (name)
		{
			case "mainMenu":
				Make<seaScript>(Child(s, "sea"));
				Make<moveToPointsScript>(Child(s, "cloud"), ("targets", new[] { new Vector2(-1, 3), new Vector2(1, 3) }), ("timer", 2f), ("waitTimer", 1f));
				Make<animTimeRandomizer>(Anim(Child(s, "fish"), Clip("swim", 2, true)).gameObject, ("clipName", "swim"));
				Make<eyesRandomizerScript>(Make<tk2dSpriteAnimator>(Child(s, "eyes")).gameObject);
				GameObject notes = Anim(Child(s, "notes"), Clip("sing", 3, true, (1, "noteStarted"))).gameObject;
				Make<notesHandler>(Make<tk2dSprite>(notes).gameObject);
				break;
			case "paintScene":
				GameObject egg = Child(s, "eggBase", 0, -0.5f);
				var given = new List<(string, object)> { ("eggBase", egg) };
				// Four patterns of three pieces each, at y 0, 0.3 and 0.6; patternN receives the
				// group object and patternGroupN receives the array of its three sprites.
				for (int p = 1; p <= 4; p++)
				{
					GameObject pattern = Child(egg, "pattern" + p);
					var pieces = new tk2dSprite[3];
					for (int i = 0; i < 3; i++)
					{
						pieces[i] = Make<tk2dSprite>(Child(pattern, "piece" + i, 0, i * 0.3f));
						Make<patternScript>(pieces[i].gameObject);
					}
					given.Add(("pattern" + p, pattern));
					given.Add(("patternGroup" + p, pieces));
				}
				return Make<paintScreen>(s, given.ToArray());
			case "nestScene":
				return Make<prepareNestScript>(s, ("nest", Child(s, "nest", 0, -1.5f)),
					("grass", Enumerable.Range(0, 3).Select(i => Drag(Child(s, "grass" + i, 1 + i * 0.5f, 1.5f))).ToArray()));
			case "incubateScene":
				GameObject incubateEgg = Drag(Child(s, "egg", 1.5f, 1));
				// The egg carries a drag item and a BoxCollider, and the script is given both its
				// sprite and its dragger.
				incubateEgg.AddComponent<BoxCollider>();
				return Make<incubateScript>(s, ("egg", Make<tk2dSprite>(incubateEgg)), ("dragger", incubateEgg.GetComponent<tk2dUIDragItem>()));
			case "hatchScene":
				Animation chick = Anim(Child(s, "chick"), Clip("chickHatch", 1, false));
				// The hatch clip is kept from starting by itself.
				chick.playAutomatically = false;
				return Make<hatchScript>(s, ("chick", chick.gameObject));
			case "removeShellScene":
				return Make<removeEggShellsScript>(s, ("collision", Area(s, "collision", -1, -2)),
					("shells", Enumerable.Range(0, 3).Select(i => Drag(Child(s, "shells" + i, 1 + i * 0.4f, 1.5f))).ToArray()));
			case "preenScene":
				return Make<preenScript>(s, ("feathers", Enumerable.Range(0, 4).Select(i =>
					Make<featherScript>(Make<tk2dSprite>(Child(s, "feathers" + i, i * 0.4f - 0.6f, 0.5f)).gameObject, ("parent", s))).ToArray()));
			case "feedScene":
				return Make<eatScript>(s, ("main_char", Pet(s, "main_char")),
					("food", Make<draggerUtil>(Child(s, "food", 1.5f, -2.5f), ("testArea", Area(s, "testArea", 0, 0.5f)))));
			case "waterScene":
				tk2dSpriteAnimator jar = Make<tk2dSpriteAnimator>(Drag(Child(s, "jarAnim", 1.5f, 1)));
				// These two clips go in after Make, whose Clips has already added a 40-frame clip
				// named "jarAnim" as the default, so idle and pour are the second and third.
				jar.clips.Add(FrameClip("idle", 1, true));
				jar.clips.Add(FrameClip("pour", 4, true));
				return Make<waterScript>(s, ("mainChar", Pet(s, "mainChar")), ("container", Child(s, "container", 0, -2)), ("jarAnim", jar));
			case "playScene":
				return Make<playScript>(s, ("anchor", new[] { new Vector3(-0.5f, 1), new Vector3(0, 1), new Vector3(0.5f, 1) }),
					("eggList", Enumerable.Range(0, 3).Select(i =>
					{
						// Eggs at x -1, 0 and 1, each with a BoxCollider.
						GameObject e = Child(s, "eggList" + i, i - 1, -2.5f);
						e.AddComponent<BoxCollider>();
						return Make<eggScript>(Make<tk2dSprite>(e).gameObject);
					}).ToArray()));
			case "buffScene":
				return Make<buffScript>(s, ("towel", Make<draggerUtil>(Child(s, "towel", 0, -2.5f),
					("testArea", Area(s, "testArea", 0, 0, new Vector2(-1, 0), new Vector2(1, 0), new Vector2(0, 1.5f), new Vector2(0, -1.5f))))));
			case "sickScene":
				return Make<sickScript>(s, ("needle", Make<draggerUtil>(Child(s, "needle", 1.5f, 2), ("testArea", Area(s, "testArea", -0.5f, -1)))));
			case "decorateScene":
				return Make<decorateScript>(s, Enumerable.Range(1, 4).Select(i => ("decorate" + i,
					(object)Make<decorateObj>(Drag(Child(s, "decorate" + i, i - 2.5f, 2)), ("id", i)).dragger)).ToArray());
			case "resultScreen":
				return Make<resultScreenScript>(s, Enumerable.Range(1, 3).Select(i =>
				{
					GameObject ad = Child(s, "advert" + i);
					ad.AddComponent<BoxCollider>();
					// Slots "result1" to "result3", placed at relative y 0.35, 0.2 and 0.05.
					return ("advert" + i, (object)Make<advertScript>(ad, ("slotName", "result" + i), ("relative_position", new Vector2(0.5f, 0.5f - 0.15f * i))));
				}).ToArray());
			case "parentalPanel":
				GameObject area = Child(s, "scroll_area");
				GameObject content = Child(area, "contentContainer");
				// The text lives inside the content container, so it moves with the scrolling.
				return Make<parentalScript>(s, ("scroll_area", Make<tk2dUIScrollableArea>(area, ("contentContainer", content))),
					("parentalText", Make<tk2dTextMesh>(Child(content, "parentalText"), ("maxChars", 8000), ("wordWrapWidth", 40))),
					("parentalTitleText", Make<tk2dTextMesh>(Child(s, "parentalTitleText"), ("maxChars", 30))));
			case "moreGamesScreen":
				GameObject list = Child(s, "content");
				// The same object serves as the script's content and as the scroll area's
				// container.
				return Make<moreGamesScript>(s, ("content", list), ("packageName", "com.example.chickcare"),
					("scroll", Make<tk2dUIScrollableArea>(Child(s, "scroll"), ("contentContainer", list))));
			case "ratePanel":
				var panels = new List<(string, object)>();
				foreach (string panel in new[] { "ratePanel", "emailPanel" })
				{
					GameObject p = Child(s, panel);
					// Both panels get an enter clip and an out clip; the out clip ends with
					// "closeAdvEvent", and only emailPanel is set to close.
					Anim(p, Clip("anim_rate_enter", 0.5f, false), Clip("anim_rate_out", 0.5f, false, (0.5f, "closeAdvEvent")));
					Make<popUpEvent>(p, ("mainPopup", s), ("shouldClose", panel == "emailPanel"));
					panels.Add((panel, p));
				}
				return Make<popupScript>(s, panels.ToArray());
		}
		// The general rule: every field is found or made by Make.
		return Make(s, type, new Dictionary<string, object>());
	}

	T Make<T>(GameObject obj, params (string, object)[] given) where T : Component
	{
		// Given names go into a dictionary, so giving the same name twice throws
		// ArgumentException.
		return (T)Make(obj, typeof(T), given.ToDictionary(g => g.Item1, g => g.Item2));
	}

	// Adds the script after making what its unset reference fields need (a draggerUtil's testArea, which
	// limits where its drag counts, only where a screen names one).
	Component Make(GameObject obj, Type type, Dictionary<string, object> given)
	{
		// Prepare runs first, since it can add entries to given.
		Prepare(obj, type, given);
		building.Push(type);
		// A throwaway instance, used only to read each field's initial value: reference fields
		// that already have a value are left alone, and an array's initial length sets how many
		// elements are made.
		object template = Activator.CreateInstance(type);
		var values = new Dictionary<FieldInfo, object>();
		var later = new List<FieldInfo>();
		foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			object value;
			// A given value always wins over the rules below.
			if (given.TryGetValue(f.Name, out value)) values[f] = value;
			else if (f.FieldType.IsArray && IsReference(f.FieldType.GetElementType()) && f.GetValue(template) is Array array && array.Length > 0)
			{
				Array filled = Array.CreateInstance(f.FieldType.GetElementType(), array.Length);
				// Elements are named after the field plus their index, e.g. a three-element field
				// "points" gives points0, points1 and points2.
				for (int i = 0; i < array.Length; i++) filled.SetValue(Resolve(obj, f.Name + i, f.FieldType.GetElementType()), i);
				values[f] = filled;
			}
			else if (IsReference(f.FieldType) && f.GetValue(template) == null && !(type == typeof(draggerUtil) && f.Name == "testArea"))
			{
				value = Resolve(obj, f.Name, f.FieldType);
				// A null here means the target does not exist yet, so the field waits in pending.
				if (value == null) later.Add(f); else values[f] = value;
			}
		}
		// Every child and its script is made above, before this AddComponent, which is why
		// children's scripts start first.
		building.Pop();
		Component c = obj.AddComponent(type);
		foreach (var v in values) v.Key.SetValue(c, v.Value);
		foreach (FieldInfo f in later) pending.Add((c, f));
		// Every sprite shares the one collection, whichever path made it.
		if (c is tk2dSprite sprite) sprite.Collection = sprites;
		if (c is tk2dSpriteAnimator anim) Clips(anim);
		// An animator on an object named "progressBar" also gets a barScript.
		if (type == typeof(tk2dSpriteAnimator) && obj.name == "progressBar") Make<barScript>(obj);
		return c;
	}

	// The parts a script's object carries beside it.
	void Prepare(GameObject obj, Type type, Dictionary<string, object> given)
	{
		if (type == typeof(draggerUtil))
		{
			// A drag item is added only if the object has none, so Drag called earlier does not
			// give it a second one.
			if (obj.GetComponent<tk2dUIDragItem>() == null) Drag(obj);
			Anim(obj, Clip("hint", 1, true));
		}
		if (type == typeof(interfaceLayout))
		{
			// These are given, so the general rule never makes bare children named mute and
			// moreGames; the ad names match sprites in the collection.
			given["mute"] = Make<muteHandler>(Child(obj, "mute")).gameObject;
			given["moreGames"] = Make<moreGamesCyclingButton>(Child(obj, "moreGames"), ("adNames", new[] { "ad_puppy", "ad_pony", "ad_kitten" }),
				("url", "market://search?q=pub:Example"), ("timeBetweenAds", 3f)).gameObject;
		}
	}

	// The field's object: a prefab of that name, the one an ancestor holds, Main or the camera (found
	// once the scene stands: null now), or a new child named after the field.
	object Resolve(GameObject obj, string name, Type type)
	{
		GameObject prefab;
		// A prefab is used only when the names match and the field is a GameObject or the prefab
		// holds that type; otherwise the search goes on.
		if (prefabs.TryGetValue(name, out prefab) && (type == typeof(GameObject) || prefab.GetComponent(type) != null))
			return type == typeof(GameObject) ? (object)prefab : prefab.GetComponent(type);
		if (type != typeof(GameObject))
		{
			Component held = Held(obj, type);
			if (held != null) return held;
			// Types still being built and the shared types give null, which the caller defers.
			if (building.Any(b => type.IsAssignableFrom(b)) || shared.Contains(type)) return null;
		}
		GameObject child = Child(obj, name);
		// A GameObject field gets a bare child; a component field gets a child made through Make,
		// which can recurse further.
		return type == typeof(GameObject) ? (object)child : Make(child, type, new Dictionary<string, object>());
	}

	// The component of that type on the object or its nearest ancestor holding one.
	static Component Held(GameObject obj, Type type)
	{
		// The search starts at the object itself and climbs through its parents.
		for (Transform t = obj.transform; t != null; t = t.parent)
			if (t.gameObject.GetComponent(type) != null) return t.gameObject.GetComponent(type);
		return null;
	}

	static bool IsReference(Type t) { return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t); }

	GameObject Root(string name)
	{
		// Any earlier root of the same name is replaced.
		return roots[name] = new GameObject(name);
	}

	GameObject Prefab(string name)
	{
		return prefabs[name] = new GameObject(name);
	}

	static GameObject Child(GameObject parent, string name, float x = 0, float y = 0)
	{
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		// Positions are local, so x and y are measured from the parent.
		child.transform.localPosition = new Vector3(x, y);
		return child;
	}

	static GameObject Drag(GameObject obj)
	{
		obj.AddComponent<tk2dUIDragItem>();
		return obj;
	}

	// A pet: its animations with their sound and end events, and its charHandler.
	GameObject Pet(GameObject screen, string name)
	{
		GameObject pet = Child(screen, name);
		// The first three idle clips fire their sound event halfway through; eat and drink fire
		// their end event at the clip's end.
		Anim(pet, Clip("chickIdle0", 3, true, (1.5f, "playCharSound")), Clip("chickIdle1", 3, true, (1.5f, "playWingSound")),
			Clip("chickIdle2", 3, true, (1.5f, "playDirtSound")), Clip("chickIdle3", 3, true),
			Clip("chickEat", 0.5f, false, (0.5f, "endEatAnim")), Clip("chickDrink", 0.5f, false, (0.5f, "endDrinkAnim")));
		Make<charHandler>(pet);
		return pet;
	}

	// A collisionArea at x,y with its four points (by default close around its centre).
	collisionArea Area(GameObject screen, string name, float x, float y, params Vector2[] points)
	{
		GameObject area = Child(screen, name, x, y);
		// The default points sit 0.1 units from the centre on each axis.
		if (points.Length == 0) points = new[] { new Vector2(-0.1f, -0.1f), new Vector2(0.1f, -0.1f), new Vector2(-0.1f, 0.1f), new Vector2(0.1f, 0.1f) };
		// The points become children point1 to point4; any points past four are ignored, and a
		// list of one to three throws IndexOutOfRangeException.
		return Make<collisionArea>(area, Enumerable.Range(0, 4).Select(i => ("point" + (i + 1), (object)Child(area, "point" + (i + 1), points[i].x, points[i].y))).ToArray());
	}

	static Animation Anim(GameObject obj, params AnimationClip[] clips)
	{
		Animation anim = obj.AddComponent<Animation>();
		foreach (AnimationClip clip in clips) anim.AddClip(clip, clip.name);
		return anim;
	}

	static AnimationClip Clip(string name, float length, bool loop, params (float time, string function)[] events)
	{
		// A looping clip repeats; any other clip plays once.
		var clip = new AnimationClip { name = name, length = length, wrapMode = loop ? WrapMode.Loop : WrapMode.Once };
		foreach (var e in events) clip.AddEvent(new AnimationEvent { time = e.time, functionName = e.function });
		return clip;
	}

	// Sprite clips: eyes1-4 for eyes, else one clip of the frames the object's name asks for (40 for a bar).
	static void Clips(tk2dSpriteAnimator anim)
	{
		string name = anim.gameObject.name;
		// "eyes" gets four 4-frame clips; any other name gets a single clip, and the first clip
		// becomes the default.
		if (name == "eyes")
			for (int i = 1; i <= 4; i++) anim.clips.Add(FrameClip("eyes" + i, 4, false));
		else
			anim.clips.Add(FrameClip(name, frameCounts.TryGetValue(name, out int count) ? count : 40, false));
		anim.DefaultClip = anim.clips[0];
	}

	static tk2dSpriteAnimationClip FrameClip(string name, int frames, bool loop)
	{
		// Every frame clip runs at 20 fps, so eggCrack's 18 frames last 0.9 s.
		return new tk2dSpriteAnimationClip { name = name, fps = 20, wrapMode = loop ? tk2dSpriteAnimationClip.WrapMode.Loop : tk2dSpriteAnimationClip.WrapMode.Once,
			frames = Enumerable.Range(0, frames).Select(i => new tk2dSpriteAnimationFrame()).ToArray() };
	}
}
