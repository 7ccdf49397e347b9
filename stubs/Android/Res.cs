// Stand-in for Android's resource table and APK contents: ids, layouts, drawables and raw files looked up in the app's
// Resource class (found by [assembly: ResourceDesigner], as Xamarin does) and in Resources/ and Assets/ beside the program.
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Android.Content.Res
{
    public static class Resources
    {
        static Type designer;

        internal static Type Designer => designer ??= AppDomain.CurrentDomain.GetAssemblies()
            .Select(a => a.GetCustomAttribute<Runtime.ResourceDesignerAttribute>() is { } r ? a.GetType(r.FullName) : null)
            .First(t => t != null);

        // The name of resource id in the kind's class (Id, Layout, Drawable, Raw).
        public static string Name(string kind, int id) =>
            Designer.GetNestedType(kind).GetFields().FirstOrDefault(f => f.IsLiteral && (int)f.GetRawConstantValue() == id)?.Name
            ?? throw new NotFoundException($"{kind} resource ID #0x{id:x}");

        // As getIdentifier: 0 where there is no such name.
        public static int Identifier(string name, string kind) =>
            Designer.GetNestedType(kind).GetField(name)?.GetRawConstantValue() as int? ?? 0;

        public static string File(string kind, int id)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", kind.ToLowerInvariant()), name = Name(kind, id);
            // Only the first file with the id's name is used, whatever its extension.
            return (Directory.Exists(dir) ? Directory.GetFiles(dir, name + ".*").FirstOrDefault() : null)
                ?? throw new NotFoundException($"{kind.ToLowerInvariant()}/{name}");
        }

        public class NotFoundException : Exception
        {
            public NotFoundException(string name) : base("Resource not found: " + name) { }
        }
    }

    public class AssetManager
    {
        public Stream Open(string fileName) => System.IO.File.OpenRead(Path.Combine(AppContext.BaseDirectory, "Assets", fileName));
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName) => FullName = fullName;

        public string FullName { get; }
        public bool IsApplication { get; set; }
    }

    public static class ResourceIdManager
    {
        static bool updated;

        // Hands the app's ids to the libraries' Resource classes, once, through the app's Resource.UpdateIdValues.
        public static void UpdateIdValues()
        {
            if (updated)
                return;
            updated = true;
            Content.Res.Resources.Designer.GetMethod("UpdateIdValues")?.Invoke(null, null);
        }
    }
}
