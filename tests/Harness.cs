using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the program as `dotnet run --project example` does, with the engine stand-in's
/// and the scripts' static state fresh, and drives it with the example's commands.</summary>
public abstract class Harness
{
    protected StringWriter output = new StringWriter();

    static (FieldInfo, object)[] initial = (from assembly in new[] { typeof(Engine).Assembly, typeof(Scenes).Assembly }
                                            from type in assembly.GetTypes()
                                            where !type.ContainsGenericParameters
                                            from field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                                            where !field.IsLiteral && !field.IsInitOnly
                                            select (field, field.GetValue(null) is Array array ? array.Clone() : field.GetValue(null))).ToArray();

    protected Harness()
    {
        // Every static field takes its first value back; lists and tables start empty again.
        foreach (var (field, value) in initial)
            field.SetValue(null, value is Array ? ((Array)value).Clone()
                : value == null || value is string || value.GetType().IsValueType || value is Delegate ? value
                : Activator.CreateInstance(value.GetType()));
        Console.SetOut(output);
    }

    protected void Start() { Scenes.Start(); }

    protected void Play(string commands)
    {
        foreach (string line in commands.Split('\n')) Commands.Run(line.Trim());
    }

    protected void StartRun() { Start(); Play("click HomeSceneManager.JumpToGame\nwait 0.05"); }

    protected static GameObject Obj(string name) { return Engine.Objects.Last(go => go.name == name); }
    protected static GameObject[] All(string name) { return Engine.Objects.Where(go => go.name == name).ToArray(); }
    protected static bool Active(string name) { return All(name).Any(go => go.activeInHierarchy); }
    protected static string Text(string name) { return Obj(name).GetComponent<Text>().text; }
    protected static GameObject[] ActiveCars() { return Engine.Objects.Where(go => go.name.StartsWith("car") && go.activeInHierarchy).ToArray(); }
    protected static GameObject ActiveCar() { return ActiveCars().First(); }
    protected static Transform Player { get { return Obj("Player").transform; } }
    protected string Said { get { return output.ToString(); } }

    /// <summary>Shows a power-up as PowerUps would, where the test needs a given one.</summary>
    protected static void Show(string name) { All(name).First().SetActive(true); }
}
