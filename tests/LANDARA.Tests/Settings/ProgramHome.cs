using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;

/// <summary>
/// The test runner has no entry assembly; the program's classes keep their files next to it. Running an empty
/// program once gives the runner one, in a folder of its own.
/// </summary>
public static class ProgramHome
{
    private static readonly Lazy<string> Folder = new Lazy<string>(() =>
    {
        var folder = Path.Combine(Path.GetTempPath(), "LANDARA.Tests." + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        var assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("ProgramHome"), AssemblyBuilderAccess.Save, folder);
        var type = assembly.DefineDynamicModule("ProgramHome", "ProgramHome.exe").DefineType("Start", TypeAttributes.Public);
        var main = type.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), Type.EmptyTypes);
        main.GetILGenerator().Emit(OpCodes.Ret);
        type.CreateType();
        assembly.SetEntryPoint(main);
        assembly.Save("ProgramHome.exe");
        AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(folder, "ProgramHome.exe"));
        return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
    });

    public static string Directory_ => Folder.Value;
}
