/*
 * Shared base for tests that drive engine components: each test object starts from a reset scene
 * and prefs. Helpers create a named object carrying one component, text labels and hidden objects,
 * and capture console output. LevelScene uses these helpers to build a level manager with its
 * labels, particles and borders, plus one child object per score it is given.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's static state: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty scene with empty prefs, as the engine host would.
public abstract class Scene
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this reset runs before each one and no scene
    /// objects or prefs carry over from the previous test.
    /// </summary>
    protected Scene()
    {
        Application.LoadLevel("Empty");
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// A null parent leaves the new object at the scene root. The object is named so tests and
    /// scripts can find it by that name.
    /// </summary>
    protected static T Add<T>(string name, Transform parent = null) where T : Component, new()
    {
        var gameObject = new GameObject(name);
        gameObject.transform.parent = parent;
        return gameObject.AddComponent<T>();
    }

    protected static Text Label(string name, string text)
    {
        var label = Add<Text>(name);
        label.text = text;
        return label;
    }

    protected static GameObject Hidden(string name)
    {
        return Program.Hidden(name);
    }

    /// <summary>
    /// Console output goes to a StringWriter while the action runs. The finally restores the old
    /// writer even if the action throws, so later tests do not write into this buffer.
    /// </summary>
    protected static string Printed(Action action)
    {
        var before = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(before);
        }
        return printed.ToString();
    }
}

// A level scene as the engine host builds it: the root "Objects" with the hidden objects as its children.
public abstract class LevelScene : Scene
{
    /// <summary>
    /// The manager sits on the root "Objects", and every hidden object is created as its child.
    /// </summary>
    protected readonly ObjectsManager Level;
    /// <summary>
    /// Holds one entry per score, in the order the scores were given.
    /// </summary>
    protected readonly GameObject[] Objects;

    protected LevelScene(params int[] scores)
    {
        Application.loadedLevel = 13;
        Add<Camera>("Main Camera");
        Level = Add<ObjectsManager>("Objects");
        Level.Score = Label("Score", "0");
        Level.HelpText = Label("HelpText", "3");
        Level.CanvasTime = Label("Time", "");
        Level.Stars = Hidden("Stars");
        Level.StarLeft = new GameObject("StarLeft");
        Level.StarRight = new GameObject("StarRight");
        Level.TryIsNeeded = Hidden("TryIsNeeded");
        Level.WinParticle = Add<ParticleSystem>("WinParticle").gameObject;
        // The win particle starts inactive.
        Level.WinParticle.SetActive(false);
        Level.MoveParticle = Add<ParticleSystem>("MoveParticle").gameObject;
        Level.HelpParticle = Add<ParticleSystem>("HelpParticle").transform;
        // This particle is created as a child of the help particle's transform.
        Add<ParticleSystem>("CFXM4 Stars", Level.HelpParticle);
        Level.BlueBorderTop = new GameObject("BlueBorderTop").transform;
        Level.BlueBorderBottom = new GameObject("BlueBorderBottom").transform;
        // Example: scores {3, 5} give "Object 0" tagged "3" with palette 1 at (0,1,0), and "Object
        // 1" tagged "5" with palette 2 at (1,1,0).
        Objects = new GameObject[scores.Length];
        for (int i = 0; i < scores.Length; i++)
        {
            var hidden = Add<ObjectSelection>("Object " + i, Level.transform);
            // Palette numbers count from 1, while the loop index counts from 0.
            hidden.PalletteNumber = i + 1;
            hidden.AddingToList = true;
            hidden.gameObject.tag = scores[i].ToString();
            hidden.transform.position = new Vector3(i, 1, 0);
            Objects[i] = hidden.gameObject;
        }
    }
}
