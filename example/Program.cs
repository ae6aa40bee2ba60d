/*
 * Builds the scene named by the first argument, then plays it from standard input, one command a
 * line, until input ends. Komut turns each line into one of three things: Engine input (click,
 * tap, key, wait), a reflective set or get of a public member, or a PlayerPrefs write. Only the
 * input commands then print the screen through Ekran. Argument and parse errors print after a "?"
 * and the loop goes on, and after each command a changed Application.loadedLevelName is rebuilt.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds the scene named on the command line and plays it from typed commands, one a line
/// (see README.md). After each click, tap, key and wait it prints the screen.
/// </summary>
public static class Program {
	public static int Main(string[] args) {
		string sahne = args.Length > 0 ? args[0] : "Realm1";
		if (!Scenes.Build(sahne)) {
			// Skip(1) leaves out MainMenu, which Build refuses.
			Console.WriteLine("no such scene: " + sahne + " (scenes: " + string.Join(", ", Scenes.Levels.Skip(1)) + ")");
			return 1;
		}
		// One frame runs Start and a first Update before the first screen.
		Engine.Frame();
		Ekran();
		string satir;
		while ((satir = Console.ReadLine()) != null) {
			// At most three parts, so the last keeps its spaces; a blank line gives none and is
			// skipped.
			string[] w = satir.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) {
				continue;
			}
			// A missing word throws IndexOutOfRangeException and a bad number FormatException;
			// only the filtered types are printed, and other exceptions end the program.
			try {
				Komut(w);
			} catch (Exception e) when (e is ArgumentException || e is FormatException || e is InvalidCastException || e is OverflowException || e is IndexOutOfRangeException) {
				Console.WriteLine("? " + e.Message);
			}
			// Application.LoadLevel empties the scene and sets only the name, so it is rebuilt
			// here; a name Build refuses ends the run.
			if (Application.loadedLevelName != sahne) {
				sahne = Application.loadedLevelName;
				if (!Scenes.Build(sahne)) {
					return 0;
				}
			}
		}
		return 0;
	}

	static void Komut(string[] w) {
		switch (w[0]) {
			case "click": Engine.Click(Sayi(w[1]), Sayi(w[2])); break;
			case "tap": Engine.Tap(w[1]); break;
			case "key": Engine.Key(Enum.Parse<KeyCode>(w[1])); break;
			case "wait": Engine.Wait(Sayi(w[1])); break;
			case "set": Uye(w[1], out object hedef, out MemberInfo uye); Yaz(hedef, uye, Deger(Tur(uye), w[2])); return;
			case "get": Uye(w[1], out hedef, out uye); Console.WriteLine(Goster(Oku(hedef, uye))); return;
			case "pref":
				// "3" is stored as int, "3.5" as float and "abc" as string.
				if (int.TryParse(w[2], out int i)) PlayerPrefs.SetInt(w[1], i);
				else if (float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) PlayerPrefs.SetFloat(w[1], f);
				else PlayerPrefs.SetString(w[1], w[2]);
				return;
			default: throw new ArgumentException("unknown command: " + w[0]);
		}
		Ekran();
	}

	/// <summary>Each enabled Text on an active object, each model's playing clip, and what the engine reported.</summary>
	static void Ekran() {
		foreach (GameObject o in Engine.Objects().Where(o => o.activeInHierarchy)) {
			Text metin = o.GetComponent<Text>();
			if (metin != null && metin.enabled) {
				Console.WriteLine(o.name + ": " + metin.text);
			}
			Animation animasyon = o.GetComponent<Animation>();
			// In the model scene each Animation sits on a Mesh child, so the parent names the
			// model.
			if (animasyon != null && animasyon.playing != null) {
				Console.WriteLine(o.transform.parent.gameObject.name + " plays " + animasyon.playing);
			}
		}
		Engine.reports.ForEach(Console.WriteLine);
		Engine.reports.Clear();
		Console.WriteLine();
	}

	static GameObject Nesne(string ad) {
		return Engine.Objects().FirstOrDefault(o => o.name == ad) ?? throw new ArgumentException("no such object: " + ad);
	}

	/// <summary>OBJECT.MEMBER: a public field or property of the object, its transform or one of its components.</summary>
	static void Uye(string yol, out object hedef, out MemberInfo uye) {
		// The last dot splits: "A.B.text" is object "A.B" with member "text".
		int nokta = yol.LastIndexOf('.');
		if (nokta < 0) {
			throw new ArgumentException("write OBJECT.MEMBER");
		}
		GameObject o = Nesne(yol.Substring(0, nokta));
		string ad = yol.Substring(nokta + 1);
		// Tried in order: the GameObject, its Transform, then each component; the first with a
		// public field, else property, of that name wins.
		foreach (object h in new object[] { o, o.transform }.Concat(o.GetComponents<Component>())) {
			uye = (MemberInfo)h.GetType().GetField(ad) ?? h.GetType().GetProperty(ad);
			if (uye != null) {
				hedef = h;
				return;
			}
		}
		throw new ArgumentException("no such member: " + yol);
	}

	static Type Tur(MemberInfo uye) { return uye is FieldInfo f ? f.FieldType : ((PropertyInfo)uye).PropertyType; }
	static object Oku(object hedef, MemberInfo uye) { return uye is FieldInfo f ? f.GetValue(hedef) : ((PropertyInfo)uye).GetValue(hedef); }

	static void Yaz(object hedef, MemberInfo uye, object deger) {
		if (uye is FieldInfo f) f.SetValue(hedef, deger); else ((PropertyInfo)uye).SetValue(hedef, deger);
	}

	static object Deger(Type tur, string metin) {
		// "none" gives null for any type; a component missing on the named object also gives null.
		if (metin == "none") return null;
		if (tur == typeof(GameObject)) return Nesne(metin);
		if (typeof(Component).IsAssignableFrom(tur)) return Nesne(metin).GetComponent(tur);
		if (tur == typeof(float)) return Sayi(metin);
		return Convert.ChangeType(metin, tur, CultureInfo.InvariantCulture);
	}

	static string Goster(object deger) {
		if (deger == null) return "none";
		if (deger is UnityEngine.Object o) return o.name;
		return Convert.ToString(deger, CultureInfo.InvariantCulture);
	}

	static float Sayi(string metin) { return float.Parse(metin, CultureInfo.InvariantCulture); }
}
