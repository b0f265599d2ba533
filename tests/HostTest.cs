using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean host: no objects, time at zero, its own data folder (prefs and save
/// file), and the scripts' static fields as a new run of the game has them. A test fails if a
/// script threw while it ran.
/// </summary>
public abstract class HostTest : IDisposable
{
    protected readonly string DataFolder = Path.Combine(Path.GetTempPath(), "archery-tests", Guid.NewGuid().ToString("N"));

    protected HostTest()
    {
        Host.Reset(DataFolder);
        foreach (var f in typeof(RangeGameManager).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
            if (!f.IsLiteral && !f.IsInitOnly)
                f.SetValue(null, f.FieldType.IsValueType || f.FieldType.IsGenericType ? Activator.CreateInstance(f.FieldType) : null);
    }

    public void Dispose()
    {
        var thrown = Host.Logs.Where(l => l != null && l.Contains("Exception")).ToList();
        Host.Reset();
        if (Directory.Exists(DataFolder)) Directory.Delete(DataFolder, true);
        Assert.Empty(thrown);
    }

    /// <summary>Sets a field the Inspector would set, public or [SerializeField].</summary>
    protected static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    protected static T Get<T>(object target, string field) =>
        (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
}
