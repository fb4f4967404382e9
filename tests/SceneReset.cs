using System.Reflection;

/// <summary>Each launch is a fresh start of the program: the scripts' static fields go back to their defaults.</summary>
public static class SceneReset
{
    public static void Statics()
    {
        foreach (var type in typeof(GameManager).Assembly.GetTypes())
            foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly && !type.IsGenericTypeDefinition) f.SetValue(null, null);
    }
}
