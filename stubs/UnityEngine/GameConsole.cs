// Stand-in for Unity's player screen and touch input (no rendering): a line console over the UI, part of the UnityEngine stand-in.
// Commands: click <path> | type <path> <text> | drag <path> <dx> <dy> <seconds> | wait <seconds> | show [path] | quit.
// A path is hierarchy names joined by '/' from a root, e.g. Canvas/UpdatePanel/Bg/EnterBtn; among siblings of the same
// name, "Name#2" is the third (show prints that form). Looking up a path never creates objects. One frame runs after each command.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class GameConsole
    {
        /// <summary>Reads commands a line at a time until end of input or `quit`.</summary>
        public static void Run(TextReader input, TextWriter output)
        {
            string line;
            while ((line = input.ReadLine()) != null)
                if (!Execute(line, output)) break;
        }

        /// <summary>Runs one command and then one frame; false for `quit`.</summary>
        public static bool Execute(string line, TextWriter output)
        {
            var a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (a.Length == 0) return true;
            if (a[0] == "quit") return false;
            // A path may hold spaces ("Scroll View"): it is the rest of the line for click/show, the part before the
            // numbers for drag, and the longest prefix that names an object for type.
            string rest = string.Join(" ", a.Skip(1));
            float[] n = a.Skip(a[0] == "drag" ? Math.Max(2, a.Length - 3) : 1).Select(x => float.TryParse(x, NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : float.NaN).ToArray();
            string usage = a[0] switch
            {
                "click" when a.Length < 2 => "click <path>",
                "type" when a.Length < 2 => "type <path> <text>",
                "drag" when a.Length < 5 || n.Any(float.IsNaN) => "drag <path> <dx> <dy> <seconds>",
                "wait" when a.Length != 2 || float.IsNaN(n[0]) => "wait <seconds>",
                _ => null
            };
            if (usage != null) output.WriteLine("usage: " + usage);
            else try { Command(a[0], rest, a, n, output); }
                catch (Exception e) { Engine.Errors.Add(e); output.WriteLine("error: " + e.Message); }
            Engine.Step();
            return true;
        }

        static void Command(string cmd, string rest, string[] a, float[] n, TextWriter output)
        {
            switch (cmd)
            {
                case "wait": Engine.Run(n[0]); return;
                case "show":
                    if (rest.Length == 0) { foreach (var r in Engine.roots.ToArray()) Show(r, Seg(r), output); return; }
                    var st = Target(rest, output);
                    if (st != null) Show(st.transform, rest, output);
                    return;
                case "click":
                    var bt = Target(rest, output);
                    if (bt == null) return;
                    var b = bt.GetComponents<Button>().FirstOrDefault();
                    if (b == null) output.WriteLine("no button at " + rest);
                    else if (!b.enabled) output.WriteLine("button disabled: " + rest);
                    else b.onClick.Invoke();
                    return;
                case "type":
                    int k = a.Length - 1;
                    while (k > 1 && Lookup(string.Join(" ", a.Skip(1).Take(k))) == null) k--;
                    string path = string.Join(" ", a.Skip(1).Take(k)), text = string.Join(" ", a.Skip(1 + k));
                    var it = Target(path, output);
                    if (it == null) return;
                    var f = it.GetComponents<InputField>().FirstOrDefault();
                    if (f == null) { output.WriteLine("no input field at " + path); return; }
                    f.text = text;
                    return;
                case "drag":
                    string dp = string.Join(" ", a.Skip(1).Take(a.Length - 4));
                    var dt = Target(dp, output);
                    if (dt == null) return;
                    Vector2 p = dt.transform.position, d = new Vector2(n[0], n[1]);
                    var e = new PointerEventData { position = p };
                    foreach (var h in dt.GetComponents<IPointerDownHandler>()) h.OnPointerDown(e);
                    e.position = p + d;
                    foreach (var h in dt.GetComponents<IDragHandler>()) h.OnDrag(e);
                    Engine.Run(n[2]);
                    foreach (var h in dt.GetComponents<IPointerUpHandler>()) h.OnPointerUp(e);
                    return;
                default: output.WriteLine("unknown command: " + cmd); return;
            }
        }

        /// <summary>The active object at the path, or null after printing why not.</summary>
        static GameObject Target(string path, TextWriter output)
        {
            var t = Lookup(path);
            if (t == null) output.WriteLine("not found: " + path);
            else if (!t.gameObject.activeInHierarchy) output.WriteLine("inactive: " + path);
            else return t.gameObject;
            return null;
        }

        /// <summary>Never creates: null when a step is missing.</summary>
        static Transform Lookup(string path)
        {
            Transform t = null;
            foreach (var part in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                var list = t == null ? Engine.roots : t.children;
                int hash = part.LastIndexOf('#');
                string name = part;
                int index = -1;
                if (hash > 0 && int.TryParse(part.Substring(hash + 1), out index)) name = part.Substring(0, hash); else index = -1;
                var same = list.Where(c => c.name == name).ToList();
                t = index >= 0 ? same.ElementAtOrDefault(index) : same.FirstOrDefault(c => c.gameObject.activeSelf) ?? same.FirstOrDefault();
                if (t == null) return null;
            }
            return t;
        }

        static string Seg(Transform t)
        {
            var list = t.parentT is null ? Engine.roots : t.parentT.children;
            var same = list.Where(c => c.name == t.name).ToList();
            return same.Count > 1 ? t.name + "#" + same.IndexOf(t) : t.name;
        }

        /// <summary>Each active, non-empty Text as `path: text` and each active enabled Button as `[button] path`.</summary>
        static void Show(Transform t, string path, TextWriter output)
        {
            var g = t.gameObject;
            if (!g.activeInHierarchy) return;
            foreach (var b in g.GetComponents<Button>()) if (b.enabled) output.WriteLine("[button] " + path);
            foreach (var x in g.GetComponents<Text>()) if (x.enabled && x.text.Length > 0) output.WriteLine(path + ": " + x.text.Replace("\n", "\\n"));
            foreach (var c in t.children.ToArray()) Show(c, path + "/" + Seg(c), output);
        }
    }
}
