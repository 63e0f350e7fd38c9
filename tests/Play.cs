using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh start of the game through the host, with its own data folder and device language.</summary>
public sealed class Play : IDisposable
{
    public readonly string data = Path.Combine(Path.GetTempPath(), "iqtest-" + Guid.NewGuid());
    public readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    public string screen;

    public Play(string culture = "en-US", bool paid = false, Action before = null)
    {
        Environment.SetEnvironmentVariable("IQ_DATA_PATH", data);
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        foreach (string field in new[] { "m_StoreController", "m_StoreExtensionProvider" })
            typeof(Purchaser).GetField(field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        StandardPurchasingModule.SetPaidForTest(paid);
        before?.Invoke();
        Console.SetOut(output);
        Player.Load("Main");
        screen = Player.Screen();
    }

    /// <summary>Runs the commands and keeps the screen after the last one.</summary>
    public string Do(params string[] commands)
    {
        foreach (string c in commands) screen = Player.Command(c);
        return screen;
    }

    /// <summary>Fills the profile form and reaches the main menu.</summary>
    public string Profile(string name = "Alice") => Do("tap start", "type myname " + name, "tap Avatar1", "tap validate");

    /// <summary>Index of the right answer of question n in a question set.</summary>
    public static int Good(string set, int n) => System.Array.FindIndex(QuizAppContainer.Load(set).Quizes[n].Answer, a => a.Correct);

    public static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    public void Dispose()
    {
        Console.SetOut(console);
        StandardPurchasingModule.SetPaidForTest(false);
        Assert.Empty(PlayerLoop.errors);
        if (Directory.Exists(data)) Directory.Delete(data, true);
    }
}
